/*
 * Shared helpers for the form and store tests. They reset the CSV files in the application base
 * directory, simulate a card through a file named by an environment variable, and call private
 * Windows Forms handlers by reflection. Answer and WithFormMain let a test run code that opens
 * modal message boxes without hanging, because a timer closes each box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono の Windows Forms は 1 つのスレッドで使います
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FelicaPointManagerLite.Tests
{
    /// <summary>
    /// テストの共通処理です。
    /// </summary>
    static class TestHelpers
    {
        /// <summary>
        /// These are the paths of the two store files in the application base directory, which the
        /// tests delete, inspect and overwrite directly.
        /// </summary>
        public static readonly string CustomerIdFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomerId.csv");
        public static readonly string HistoryFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History.csv");

        /// <summary>
        /// お客様IDファイルと履歴ファイルを消して、リーダーからカードを外します。
        /// </summary>
        public static void ClearStore()
        {
            // File.Delete does not throw when the file is absent, so this also works on a first
            // run.
            File.Delete(CustomerIdFile);
            File.Delete(HistoryFile);
            PutCard(null);
        }

        /// <summary>
        /// stand-in のリーダーにカードをかざします（null で外します）。
        /// </summary>
        public static void PutCard(string idm)
        {
            string cardFile = Path.Combine(Path.GetTempPath(), "felica-test-card.txt");
            File.Delete(cardFile);
            if (idm != null)
            {
                File.WriteAllText(cardFile, idm + "\n");
            }
            // The variable is set even for null, and it then names a deleted file, which is how a
            // null argument removes the card.
            Environment.SetEnvironmentVariable("FELICA_CARD", cardFile);
        }

        /// <summary>
        /// 非公開のイベントハンドラを呼び出します。
        /// </summary>
        public static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control with this name exists anywhere below
            // parent.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// カード読み取りパネルの携帯アイコンをクリックします。
        /// </summary>
        public static void ClickMobile(Control screen)
        {
            // The screen may itself be the reader panel; otherwise the panel is looked up by name
            // among its children.
            Control reader = screen as panelFelicaIdRead ?? Find<panelFelicaIdRead>(screen, "panelFelicaIdRead");
            // The handler receives a null sender and null event arguments.
            Invoke(reader, "pictureBoxMobile_MouseUp", null, null);
        }

        /// <summary>
        /// action の間に出たメッセージボックスを answer で閉じ、その本文を返します。
        /// Mono のメッセージボックスは Application.OpenForms の Form なので、タイマーで答えます。
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer())
            {
                // A Windows Forms timer ticks on the UI thread's message loop, so these ticks run
                // while a modal box opened inside action is pumping messages.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only message-box forms carry the private msgbox_text field, and
                        // answered.Add keeps each box from being recorded again on later ticks.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null && answered.Add(form))
                        {
                            messages.Add((string)text.GetValue(form));
                            // Setting DialogResult on a modal form closes it and returns answer to
                            // the code that showed it.
                            form.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>
        /// 画面を表示したメインウィンドウを作ります。閉じる時の確認には「はい」で答えます。
        /// </summary>
        public static void WithFormMain(Action<FormMain> test)
        {
            FormMain form = new FormMain();
            try
            {
                form.Show();
                test(form);
            }
            finally
            {
                // Closing may ask for confirmation, so Close runs inside Answer, which accepts it
                // with Yes.
                Answer(DialogResult.Yes, form.Close);
                form.Dispose();
            }
        }
    }
}
