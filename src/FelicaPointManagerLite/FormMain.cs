/*
 * Main window that switches between panels shown inside one form. The constructor first opens and
 * immediately disposes a Felica object to confirm a reader is attached. It then adds four panels
 * at the same position, all hidden, and shows only the one named "menu". Each left-hand button
 * hides every named panel except its own and records the shown name in pnlNm, which lets a
 * repeated click return early. The form also opens the help PDF, shows the version dialog, and
 * asks for confirmation before closing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using FelicaLib;

namespace FelicaPointManagerLite
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Name of the panel now shown. It starts as "menu" to match the panel the constructor
        /// makes visible, and each button handler compares against it to skip a redundant switch.
        /// </summary>
        string pnlNm = "menu";

        /// <summary>
        /// Used only as a startup probe for the reader; the instance is disposed before the
        /// constructor ends.
        /// </summary>
        Felica felica;
        public static bool flgAdmnPw = false;     // 管理者モード利用フラグ

        public FormMain()
        {
            InitializeComponent();

            this.Text = "ケータイ e ポイント ２ Lite\u3000［機能限定版］";

            // Construction fails, and the form with it, when no reader can be opened or
            // initialized. Both catch blocks throw new exceptions without the original message, so
            // the caller learns only the exception type.
            try
            {
                felica = new Felica();
            }
            catch (FelimsException)
            {
                throw new FelimsException();
            }
            catch (Exception)
            {
                if (felica != null)
                {
                    felica.Dispose();
                }
                throw new Exception();
            }
            // The probe handle is released at once, so the form holds no open reader handle after
            // construction.
            felica.Dispose();

            // タイトル画面表示
            Control pnlContrl = new panelMenu();
            // All panels share this location to the right of the buttons, so only visibility
            // decides which one the user sees. The Name set next is the key that every
            // Controls.Find call uses.
            pnlContrl.Location = new System.Drawing.Point(170, 60);
            pnlContrl.Name = "menu";
            pnlContrl.Visible = false;
            this.Controls.Add(pnlContrl);

            // {カスタマーID読み取り}画面表示
            pnlContrl = new panelCustomerIdRead();
            pnlContrl.Location = new System.Drawing.Point(170, 60);
            pnlContrl.Name = "customerIdRead";
            pnlContrl.Visible = false;
            this.Controls.Add(pnlContrl);

            // {ポイントの照会}画面表示
            pnlContrl = new panelHistoryOfComing();
            pnlContrl.Location = new System.Drawing.Point(170, 60);
            pnlContrl.Name = "historyOfComing";
            pnlContrl.Visible = false;
            this.Controls.Add(pnlContrl);

            // {ポイントを使う}画面表示
            pnlContrl = new panelUsePoint();
            pnlContrl.Location = new System.Drawing.Point(170, 60);
            pnlContrl.Name = "usePoint";
            pnlContrl.Visible = false;
            this.Controls.Add(pnlContrl);

            // Find with false searches only the form's direct children, which is where the panels
            // were added. The Length == 1 test skips the step when the name is missing or
            // duplicated.
            Control[] pnlRslt = this.Controls.Find("menu", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = true;
            }

        }

        /// <summary>
        /// 機能ボタンクリック
        /// </summary>
        private void buttonMenu_Click(object sender, EventArgs e)
        {
            // 同じ名前のパネルが表示中なら抜ける
            if (this.pnlNm == "menu") return;

            // {トップ}画面表示
            Control[] pnlRslt = this.Controls.Find("menu", false);
            // pnlNm changes only when the target panel is found. If it were missing, the old name
            // would stay and later clicks would run the whole sequence again.
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = true;
                this.pnlNm = "menu";
            }

            // {カスタマーID読み取り}画面非表示
            pnlRslt = this.Controls.Find("customerIdRead", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントの照会}画面非表示
            pnlRslt = this.Controls.Find("historyOfComing", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを使う}画面非表示
            pnlRslt = this.Controls.Find("usePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを移動}画面非表示
            pnlRslt = this.Controls.Find("movePoint", false);
            // The constructor adds no panel named movePoint or configuration, so these lookups
            // come back empty and change nothing unless such panels are added to the form.
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {システム構成}画面非表示
            pnlRslt = this.Controls.Find("configuration", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }
        }

        /// <summary>
        /// Same show-one, hide-the-rest sequence as buttonMenu_Click, with customerIdRead as the
        /// target. Every handler lists every panel name, so a new panel needs a block added to all
        /// of them.
        /// </summary>
        private void buttonCustomerIdRead_Click(object sender, EventArgs e)
        {
            // 同じ名前のパネルが表示中なら抜ける
            if (this.pnlNm == "customerIdRead") return;

            // {トップ}画面非表示
            Control[] pnlRslt = this.Controls.Find("menu", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {カスタマーID読み取り}画面表示
            pnlRslt = this.Controls.Find("customerIdRead", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = true;
                this.pnlNm = "customerIdRead";
            }

            // {ポイントの照会}画面非表示
            pnlRslt = this.Controls.Find("historyOfComing", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを使う}画面非表示
            pnlRslt = this.Controls.Find("usePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを移動}画面非表示
            pnlRslt = this.Controls.Find("movePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {システム構成}画面非表示
            pnlRslt = this.Controls.Find("configuration", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }
        }

        /// <summary>
        /// Same sequence with historyOfComing as the only panel left visible.
        /// </summary>
        private void buttonHistoryOfComing_Click(object sender, EventArgs e)
        {
            // 同じ名前のパネルが表示中なら抜ける
            if (this.pnlNm == "historyOfComing") return;

            // {トップ}画面非表示
            Control[] pnlRslt = this.Controls.Find("menu", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {カスタマーID読み取り}画面非表示
            pnlRslt = this.Controls.Find("customerIdRead", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントの照会}画面表示
            pnlRslt = this.Controls.Find("historyOfComing", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = true;
                this.pnlNm = "historyOfComing";
            }

            // {ポイントを使う}画面非表示
            pnlRslt = this.Controls.Find("usePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを移動}画面非表示
            pnlRslt = this.Controls.Find("movePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {システム構成}画面非表示
            pnlRslt = this.Controls.Find("configuration", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }
        }

        /// <summary>
        /// Same sequence with usePoint as the only panel left visible.
        /// </summary>
        private void buttonUsePoint_Click(object sender, EventArgs e)
        {
            // 同じ名前のパネルが表示中なら抜ける
            if (this.pnlNm == "usePoint") return;

            // {トップ}画面非表示
            Control[] pnlRslt = this.Controls.Find("menu", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {カスタマーID読み取り}画面非表示
            pnlRslt = this.Controls.Find("customerIdRead", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントの照会}画面非表示
            pnlRslt = this.Controls.Find("historyOfComing", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {ポイントを使う}画面表示
            pnlRslt = this.Controls.Find("usePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = true;
                this.pnlNm = "usePoint";
            }

            // {ポイントを移動}画面非表示
            pnlRslt = this.Controls.Find("movePoint", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }

            // {システム構成}画面非表示
            pnlRslt = this.Controls.Find("configuration", false);
            if (pnlRslt.Length == 1)
            {
                pnlRslt[0].Visible = false;
            }
        }



        /// <summary>
        /// ボタン共通設定
        /// </summary>
        /// <param name="panelName"></param>
        private bool dispMenu(string panelName)
        {
            for (int i = 0; i < 10; i++)
            {
                switch (panelName)
                {
                    case "menu":
                        break;

                    case "customerIdRead":
                        break;

                    case "historyOfComing":
                        break;

                    case "usePoint":
                        break;

                    case "movePoint":
                        break;

                    case "configuration":
                        break;
                }
            }

            return true;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            useHelp();
        }

        private void labelVersion_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the version form closes. A form shown modally is not
            // disposed when it closes, hence the explicit Dispose afterwards.
            FormVersion formVersion = new FormVersion();
            formVersion.ShowDialog(this);
            formVersion.Dispose();            
        }

        /// <summary>
        /// Together with MouseLeave, this colors the label blue while the pointer rests on it so it
        /// reads like a link; the hand cursor is set in the designer.
        /// </summary>
        private void labelVersion_MouseHover(object sender, EventArgs e)
        {
            labelVersion.ForeColor = Color.Blue;
        }

        private void labelVersion_MouseLeave(object sender, EventArgs e)
        {
            labelVersion.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// F1 on the form lands here and opens the same PDF as the Help button.
        /// </summary>
        private void FormMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            useHelp();
        }

        private void useHelp()
        {
            // The PDF is expected next to the executable. Process.Start on a file path opens it
            // with the program associated with .pdf.
            string helpFileNm = Path.Combine(Application.StartupPath, "FelicaPointManagerLite.pdf");
            if (File.Exists(helpFileNm))
            {
                System.Diagnostics.Process.Start(helpFileNm);
            }
            else
            {
                MessageBox.Show(
                    "ヘルプを表示できません。",
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks on every close request. No is the default button, so pressing Enter keeps the
            // application open, and answering No sets Cancel to stop the close.
            DialogResult dlgRslt =
                MessageBox.Show(
                    "ケータイ e ポイント ２を終了します。よろしいですか？",
                    "確認",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                );

            if (dlgRslt == System.Windows.Forms.DialogResult.No)
            {
                e.Cancel = true;
            }
        }
    }
}
