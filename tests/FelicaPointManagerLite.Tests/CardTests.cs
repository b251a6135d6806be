/*
 * xUnit tests that drive the card reader, the reading panel, and the add, inquiry and use screens,
 * then check the dialogs shown and the rows written to the customer and history files. Answer
 * collects the message boxes shown during an action and answers them with the given button, and
 * ClickMobile triggers a card read on a panel. Each test starts from the state ClearStore leaves,
 * and because an empty customer file is used, the first registered card becomes 00000001.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FelicaLib;
using FPMIOLIBCSV;
using Xunit;
using static FelicaPointManagerLite.Tests.TestHelpers;

namespace FelicaPointManagerLite.Tests
{
    /// <summary>
    /// リーダーの stand-in を通したカード読み取り、ポイントの追加・照会・使用のテストです。
    /// </summary>
    public class CardTests
    {
        /// <summary>
        /// The value placed on the reader with PutCard; the IDm read back is expected to be
        /// cardIdm, not this string.
        /// </summary>
        const string card = "0102030405060708";
        const string cardIdm = "0807060504030201";

        public CardTests()
        {
            // xUnit creates a new instance for every test, so this runs before each one.
            ClearStore();
        }

        /// <summary>
        /// Clicks a left-side button and returns the one top-level control with the given name.
        /// Single fails the test if that name is missing or repeated.
        /// </summary>
        static Control screen(FormMain form, string button, string panel)
        {
            // 左のボタンはフォームの直下から探します（ポイントを使う画面にも同じ名前のボタンがあります）
            ((Button)form.Controls[button]).PerformClick();
            return form.Controls.Find(panel, false).Single();
        }

        /// <summary>
        /// A missing file counts as no lines, just as readCsv treats it as no rows.
        /// </summary>
        static string[] lines(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        [Fact]
        public void FelicaReadsCardOnReader()
        {
            using (Felica felica = new Felica())
            {
                string idm;
                // With no card on the reader, both calls return -1 and getIDm gives an empty
                // string.
                Assert.Equal(-1, felica.polling());
                Assert.Equal(-1, felica.getIDm(out idm));
                Assert.Equal("", idm);

                PutCard(card);
                Assert.Equal(0, felica.polling());
                Assert.Equal(0, felica.getIDm(out idm));
                Assert.Equal(cardIdm, idm);
            }
        }

        [Fact]
        public void ReadingCardRegistersNewAndShowsKnown()
        {
            panelFelicaIdRead panel = new panelFelicaIdRead();
            PutCard(card);
            ClickMobile(panel);
            Assert.Equal("00000001", panel.labelCustomerId.Text);
            Assert.Equal("0", panel.labelPoint.Text);

            IOLIBCSV.WritePoint("00000001", 7, 0);
            // Emptying the label returns the panel to its unread state before the second read.
            panel.labelCustomerId.Text = "";
            ClickMobile(panel);
            Assert.Equal("00000001", panel.labelCustomerId.Text);
            Assert.Equal("7", panel.labelPoint.Text);
            Assert.Single(lines(CustomerIdFile));
        }

        [Fact]
        public void ReadingCardStopsAtTrialLimitAndWithoutCard()
        {
            // Ten registrations fill the store. Reading an eleventh card must be refused with a
            // message and must add no row for its IDm.
            for (int i = 0; i < 10; i++)
            {
                IOLIBCSV.RegistrationCustomerId("AA000000000000" + i.ToString("00"));
            }
            panelFelicaIdRead panel = new panelFelicaIdRead();
            PutCard(card);
            var messages = Answer(DialogResult.OK, () => ClickMobile(panel));
            Assert.Contains("10件を超えました", messages.Single());
            Assert.Equal(10, lines(CustomerIdFile).Length);
            Assert.DoesNotContain(lines(CustomerIdFile), line => line.StartsWith(cardIdm));

            // Taking the card away makes the read show a message asking whether the card is held
            // to the reader.
            PutCard(null);
            messages = Answer(DialogResult.OK, () => ClickMobile(panel));
            Assert.Contains("かざしていますか", messages.Single());

            // リーダーがつながっていない時は、新しいパネルの最初のクリックでも読み取りの初期化の例外になります
            Environment.SetEnvironmentVariable("FELICA_NO_READER", "1");
            try
            {
                // The FelimsException arrives wrapped in a TargetInvocationException, the wrapper
                // that reflection invocation adds.
                Exception error = Assert.Throws<TargetInvocationException>(() => ClickMobile(new panelFelicaIdRead()));
                Assert.IsType<FelimsException>(error.InnerException);
            }
            finally
            {
                // Cleared in finally, so later tests see a reader again even if the assertion
                // fails.
                Environment.SetEnvironmentVariable("FELICA_NO_READER", null);
            }
        }

        [Fact]
        public void AddPointsWritesPointsAndHistory()
        {
            // The card is not yet registered, so the read registers it as 00000001 with 0 points.
            // Adding 5 should give the customer row "IDm,00000001,5" and a history row ending with
            // action 1, 5 added, 0 used and a total of 5.
            WithFormMain(form =>
            {
                Control add = screen(form, "buttonCustomerIdRead", "customerIdRead");
                PutCard(card);
                ClickMobile(add);
                Find<NumericTextBox>(add, "numericTextBoxAddPoint").Text = "5";
                var messages = Answer(DialogResult.OK, Find<Button>(add, "buttonAddPoint").PerformClick);

                Assert.Contains("現在のポイントは5ポイントです。", messages.Single());
                Assert.Equal(new[] { cardIdm + ",00000001,5" }, lines(CustomerIdFile));
                Assert.EndsWith(",1,5,0,5", lines(HistoryFile).Single());
                Assert.Equal("", Find<panelFelicaIdRead>(add, "panelFelicaIdRead").labelCustomerId.Text);
            });
        }

        [Fact]
        public void InquiryListsHistoryNewestFirst()
        {
            WithFormMain(form =>
            {
                Control inquiry = screen(form, "buttonHistoryOfComing", "historyOfComing");
                PutCard(card);
                // A card with no history rows gives a single message and no grid rows.
                var messages = Answer(DialogResult.OK, () => ClickMobile(inquiry));
                Assert.Equal(new[] { "履歴が登録されていません。" }, messages);

                // Adding 1200 and then using 200 leaves 1000. The grid lists these rows in the
                // reverse of file order, with thousands separators and the date shown as
                // yyyy/MM/dd.
                IOLIBCSV.WritePoint("00000001", 1200, 0);
                IOLIBCSV.WritePoint("00000001", 200, 1);
                Find<panelFelicaIdRead>(inquiry, "panelFelicaIdRead").labelCustomerId.Text = "";
                ClickMobile(inquiry);

                DataGridViewRow[] rows = Find<DataGridView>(inquiry, "dataGridHistory").Rows.Cast<DataGridViewRow>().ToArray();
                Assert.Equal(2, rows.Length);
                Assert.Equal(new object[] { "使用", "0", "200", "1,000" }, rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                Assert.Equal(new object[] { "追加", "1,200", "0", "1,200" }, rows[1].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
                Assert.Matches(@"^\d{4}/\d{2}/\d{2}$", (string)rows[0].Cells[0].Value);
            });
        }

        /// <summary>
        /// 10 ポイントを持つカードを登録して、ポイントを使う画面を開きます。
        /// </summary>
        static void withUseScreen(System.Action<Control> test)
        {
            // With an empty store, this IDm becomes 00000001 and then holds 10 points.
            IOLIBCSV.RegistrationCustomerId(cardIdm);
            IOLIBCSV.WritePoint("00000001", 10, 0);
            WithFormMain(form => test(screen(form, "buttonUsePoint", "usePoint")));
        }

        [Fact]
        public void UsePointsWritesPointsAndHistory()
        {
            withUseScreen(use =>
            {
                PutCard(card);
                ClickMobile(use);
                Find<NumericTextBox>(use, "numericTextBoxUsePoint").Text = "4";
                // Yes answers the confirmation, so two messages are expected: the confirmation and
                // then the result showing 10 − 4 = 6.
                var messages = Answer(DialogResult.Yes, Find<Button>(use, "buttonUsePoint").PerformClick);

                Assert.Equal(2, messages.Count);
                Assert.Contains("現在のポイントは6ポイントです。", messages[1]);
                Assert.Equal(new[] { cardIdm + ",00000001,6" }, lines(CustomerIdFile));
                Assert.EndsWith(",2,0,4,6", lines(HistoryFile).Last());
            });
        }

        [Fact]
        public void UsePointsRefusesShortfallTooLargeAndNoCard()
        {
            withUseScreen(use =>
            {
                Button button = Find<Button>(use, "buttonUsePoint");
                NumericTextBox usePoint = Find<NumericTextBox>(use, "numericTextBoxUsePoint");

                // Clicking before any card read only shows a message.
                Assert.Contains("携帯アイコンをクリック", Answer(DialogResult.OK, button.PerformClick).Single());

                PutCard(card);
                ClickMobile(use);
                usePoint.Text = "30";
                // Using 30 of 10 points reports a shortfall of 20. The eleven-digit value exceeds
                // int and is refused, and neither file changes: the single history row is the one
                // written by withUseScreen.
                Assert.Contains("不足ポイント：20", Answer(DialogResult.Yes, button.PerformClick).Single());
                usePoint.Text = "99999999999";
                Assert.Equal(new[] { "今回使用ポイントが大きすぎます。" }, Answer(DialogResult.Yes, button.PerformClick));

                Assert.Equal(new[] { cardIdm + ",00000001,10" }, lines(CustomerIdFile));
                Assert.Single(lines(HistoryFile));
            });
        }

        [Fact]
        public void NumericTextBoxTakesDigitsOnly()
        {
            KeyProbe box = new KeyProbe();
            Assert.True(box.Refuses('a'));
            Assert.True(box.Refuses(' '));
            Assert.False(box.Refuses('5'));
            Assert.False(box.Refuses('\b'));
            box.AllowSpace = true;
            Assert.False(box.Refuses(' '));
        }

        /// <summary>
        /// Subclass that reaches the protected OnKeyPress and reports whether the key was refused
        /// through Handled.
        /// </summary>
        class KeyProbe : NumericTextBox
        {
            public bool Refuses(char key)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                this.OnKeyPress(e);
                return e.Handled;
            }
        }
    }
}
