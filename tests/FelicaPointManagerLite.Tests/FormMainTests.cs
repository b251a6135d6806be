/*
 * xUnit tests for the main window: which named panels are visible after each left button, the top
 * image loaded from settings, the exit confirmation, the help file lookup and the version dialog.
 * Each test runs inside WithFormMain, and finds controls by name or calls private members by name
 * through Invoke.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static FelicaPointManagerLite.Tests.TestHelpers;

namespace FelicaPointManagerLite.Tests
{
    /// <summary>
    /// メインウィンドウの画面切り替え、トップ画面、終了、ヘルプ、バージョンのテストです。
    /// </summary>
    public class FormMainTests
    {
        /// <summary>
        /// The order matches the buttons array in EachLeftButtonShowsItsOwnScreen, so index i pairs
        /// each button with its panel.
        /// </summary>
        static readonly string[] panels = { "menu", "customerIdRead", "historyOfComing", "usePoint" };

        static string[] visiblePanels(FormMain form)
        {
            // Single also checks that each panel exists exactly once at the top level of the form.
            return panels.Where(name => form.Controls.Find(name, false).Single().Visible).ToArray();
        }

        [Fact]
        public void StartShowsTopScreenOnly()
        {
            WithFormMain(form => Assert.Equal(new[] { "menu" }, visiblePanels(form)));
        }

        [Fact]
        public void EachLeftButtonShowsItsOwnScreen()
        {
            WithFormMain(form =>
            {
                string[] buttons = { "buttonMenu", "buttonCustomerIdRead", "buttonHistoryOfComing", "buttonUsePoint" };
                // The sequence returns to the top screen and then opens a screen again, checking
                // that only the clicked panel is visible each time.
                foreach (int i in new[] { 1, 2, 3, 0, 3 })
                {
                    ((Button)form.Controls[buttons[i]]).PerformClick();
                    Assert.Equal(new[] { panels[i] }, visiblePanels(form));
                }
            });
        }

        [Fact]
        public void TopScreenShowsImageKeptInSettings()
        {
            // A 30×20 PNG is written to the temp folder and named in the settings; the setting is
            // reset in finally so other tests do not load it.
            string imageFile = Path.Combine(Path.GetTempPath(), "felica-test-top.png");
            using (Bitmap bitmap = new Bitmap(30, 20))
            {
                bitmap.Save(imageFile, ImageFormat.Png);
            }
            Properties.Settings.Default.imagefile = imageFile;
            try
            {
                WithFormMain(form =>
                    Assert.Equal(new Size(30, 20), Find<PictureBox>(form, "pictureBoxMenu").Image.Size));
            }
            finally
            {
                Properties.Settings.Default.imagefile = "";
            }
        }

        [Fact]
        public void ExitAnsweredNoKeepsWindow()
        {
            WithFormMain(form =>
            {
                // Answering No to the exit button keeps the form open. Closing the form asks the
                // same question once, and No keeps it visible.
                var messages = Answer(DialogResult.No, Find<Button>(form, "buttonEnd").PerformClick);
                Assert.Contains("終了します。よろしいですか？", messages.Single());
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);

                messages = Answer(DialogResult.No, form.Close);
                Assert.Single(messages);
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void HelpFileIsBesideProgramOrErrorShown()
        {
            // プログラムとして起動した時の Application.StartupPath は exe のフォルダです
            string programDir = Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
            // The help file sits beside the program's assembly, but the test host's StartupPath
            // lacks it, so useHelp shows its error message.
            Assert.True(File.Exists(Path.Combine(programDir, "FelicaPointManagerLite.pdf")));

            // テストホストのフォルダにはヘルプファイルがないので、エラーメッセージになります
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "FelicaPointManagerLite.pdf")));
            WithFormMain(form =>
                Assert.Equal(new[] { "ヘルプを表示できません。" },
                             Answer(DialogResult.OK, () => Invoke(form, "useHelp"))));
        }

        [Fact]
        public void VersionLabelOpensDialogWithVersion()
        {
            WithFormMain(form =>
            {
                string shown = null;
                // ShowDialog blocks until the dialog closes, so a WinForms timer that ticks inside
                // the modal loop reads the label and clicks OK. The shown == null guard makes only
                // the first tick that finds the dialog act.
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Tick += delegate
                    {
                        FormVersion dialog = Application.OpenForms.OfType<FormVersion>().FirstOrDefault();
                        if (dialog != null && shown == null)
                        {
                            shown = Find<Label>(dialog, "labelProduct").Text;
                            Find<Button>(dialog, "buttonOk").PerformClick();
                        }
                    };
                    timer.Start();
                    Invoke(form, "labelVersion_Click", null, EventArgs.Empty);
                }
                Assert.Contains("FelicaPointManagerLite", shown);
                Assert.Contains("1.0.0", shown);
                // Clicking OK closed the dialog, so no FormVersion is left open.
                Assert.Empty(Application.OpenForms.OfType<FormVersion>());
            });
        }
    }
}
