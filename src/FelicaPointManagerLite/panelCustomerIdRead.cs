/*
 * Screen for adding points to a card. The embedded panelFelicaIdRead fills its customer ID and
 * point labels when a card is read. The add button reads those labels and the amount box, calls
 * IOLIBCSV.WritePoint with kbn 0, shows the result, and empties the labels so the card must be
 * read again. An empty customer ID label therefore means no card has been read.
 */
namespace FelicaPointManagerLite
{
    using System;
    using System.Windows.Forms;

    using FPMIOLIBCSV;

    /// <summary>
    /// ポイント追加パネルクラスです。
    /// </summary>
    public class panelCustomerIdRead : UserControl
    {
        #region 定数

        /// <summary>
        /// メッセージ表示用のパネル名です。
        /// </summary>
        private const string panelName = "ポイントの追加";

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelAddPointText;
        private System.Windows.Forms.Button buttonAddPoint;
        private System.Windows.Forms.Label labelPointText;
        private System.Windows.Forms.Label labelAddPoint;
        private panelFelicaIdRead panelFelicaIdRead;
        private System.Windows.Forms.Label labelReadFelicaId;
        private NumericTextBox numericTextBoxAddPoint;

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public panelCustomerIdRead()
        {
            this.InitializeComponent();
        }

        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 画面が表示された時発生するイベントです。
        /// </summary>
        private void panelCustomerIdRead_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged fires when the screen is both shown and hidden. Resetting here each
            // time keeps an earlier card's data, and a changed amount, from carrying over.
            this.numericTextBoxAddPoint.Text = "1";
            this.panelFelicaIdRead.labelCustomerId.Text = "";
            this.panelFelicaIdRead.labelPoint.Text = "";
        }

        /// <summary>
        /// ポイントを追加ボタンが押された時発生するイベントです。
        /// </summary>
        private void buttonAddPoint_Click(object sender, System.EventArgs e)
        {
            string message = "";

            string CustomerId = this.panelFelicaIdRead.labelCustomerId.Text;

            if (CustomerId != "")
            {
                // The current total is taken from the label only to build the message. The file is
                // not read again.
                int NowPoint = System.Convert.ToInt32(this.panelFelicaIdRead.labelPoint.Text);

                int DefaultAddPoint = 1;
                int AddPoint = 0;

                try
                {
                    // Only digits can be typed, so FormatException means the box is empty; the
                    // amount then falls back to 1. An amount of 0 is passed through as is.
                    // OverflowException covers values above int.MaxValue, such as 99999999999.
                    AddPoint = Convert.ToInt32(this.numericTextBoxAddPoint.Text);
                }
                catch (System.FormatException)
                {
                    this.numericTextBoxAddPoint.Text = DefaultAddPoint.ToString();
                    AddPoint = DefaultAddPoint;
                }
                catch (System.OverflowException)
                {
                    message = "今回追加ポイントが大きすぎます。";

                    MessageBox.Show(message, panelName
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Exclamation);

                    return;
                }

                // Both 1, meaning no matching customer ID, and -1, meaning an error, lead to the
                // same error message.
                short iret = IOLIBCSV.WritePoint(CustomerId, AddPoint, 0);

                if (iret == 0)
                {
                    // The total shown is the label value plus the amount; for example, 0 and 5
                    // give "現在のポイントは5ポイントです。".
                    message = "お客様ID " + CustomerId + " に" + AddPoint + "ポイントを追加しました。" +
                             "\r" +
                             "現在のポイントは" + (NowPoint + AddPoint) + "ポイントです。";

                    MessageBox.Show(message, panelName
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Asterisk);
                }
                else
                {
                    message = "ポイント追加処理にて予期せぬエラーが発生しました。";

                    MessageBox.Show(message, panelName
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Exclamation);
                }

                // 次の追加の前にカードを読み直させます
                this.panelFelicaIdRead.labelCustomerId.Text = "";
                this.panelFelicaIdRead.labelPoint.Text = "";
            }
            else
            {
                // Shown when the customer ID label is empty, meaning no card has been read since
                // the last reset.
                MessageBox.Show("おサイフケータイ、またはFelica対応カードをかざして、\r\n" +
                                "携帯アイコンをクリックしてください。", panelName
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The amount box has tab index 1 and the button 2, so Tab moves from the amount to the
        /// button. The VisibleChanged reset is hooked up at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAddPointText = new System.Windows.Forms.Label();
            this.buttonAddPoint = new System.Windows.Forms.Button();
            this.labelPointText = new System.Windows.Forms.Label();
            this.labelAddPoint = new System.Windows.Forms.Label();
            this.labelReadFelicaId = new System.Windows.Forms.Label();
            this.numericTextBoxAddPoint = new NumericTextBox();
            this.panelFelicaIdRead = new panelFelicaIdRead();
            this.SuspendLayout();
            // 
            // labelAddPointText
            // 
            this.labelAddPointText.AutoSize = true;
            this.labelAddPointText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelAddPointText.Location = new System.Drawing.Point(3, 0);
            this.labelAddPointText.Name = "labelAddPointText";
            this.labelAddPointText.Size = new System.Drawing.Size(197, 19);
            this.labelAddPointText.TabIndex = 0;
            this.labelAddPointText.Text = "ポイントを追加します。";
            // 
            // buttonAddPoint
            // 
            this.buttonAddPoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAddPoint.Location = new System.Drawing.Point(175, 269);
            this.buttonAddPoint.Name = "buttonAddPoint";
            this.buttonAddPoint.Size = new System.Drawing.Size(120, 35);
            this.buttonAddPoint.TabIndex = 2;
            this.buttonAddPoint.Text = "追加する";
            this.buttonAddPoint.UseVisualStyleBackColor = true;
            this.buttonAddPoint.Click += new System.EventHandler(this.buttonAddPoint_Click);
            // 
            // labelPointText
            // 
            this.labelPointText.AutoSize = true;
            this.labelPointText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPointText.Location = new System.Drawing.Point(333, 226);
            this.labelPointText.Name = "labelPointText";
            this.labelPointText.Size = new System.Drawing.Size(74, 19);
            this.labelPointText.TabIndex = 14;
            this.labelPointText.Text = "ポイント";
            // 
            // labelAddPoint
            // 
            this.labelAddPoint.AutoSize = true;
            this.labelAddPoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelAddPoint.Location = new System.Drawing.Point(63, 226);
            this.labelAddPoint.Name = "labelAddPoint";
            this.labelAddPoint.Size = new System.Drawing.Size(154, 19);
            this.labelAddPoint.TabIndex = 13;
            this.labelAddPoint.Text = "今回追加ポイント";
            // 
            // labelReadFelicaId
            // 
            this.labelReadFelicaId.AutoSize = true;
            this.labelReadFelicaId.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelReadFelicaId.ForeColor = System.Drawing.Color.Red;
            this.labelReadFelicaId.Location = new System.Drawing.Point(5, 25);
            this.labelReadFelicaId.Name = "labelReadFelicaId";
            this.labelReadFelicaId.Size = new System.Drawing.Size(451, 12);
            this.labelReadFelicaId.TabIndex = 9;
            this.labelReadFelicaId.Text = "おサイフケータイ、またはFelica対応カードをかざして、携帯アイコンをクリックして下さい。";
            // 
            // numericTextBoxAddPoint
            // 
            this.numericTextBoxAddPoint.AllowSpace = false;
            this.numericTextBoxAddPoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericTextBoxAddPoint.Location = new System.Drawing.Point(227, 223);
            this.numericTextBoxAddPoint.Name = "numericTextBoxAddPoint";
            this.numericTextBoxAddPoint.Size = new System.Drawing.Size(100, 26);
            this.numericTextBoxAddPoint.TabIndex = 1;
            this.numericTextBoxAddPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelFelicaIdRead
            // 
            this.panelFelicaIdRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFelicaIdRead.Location = new System.Drawing.Point(138, 50);
            this.panelFelicaIdRead.Name = "panelFelicaIdRead";
            this.panelFelicaIdRead.Size = new System.Drawing.Size(195, 142);
            this.panelFelicaIdRead.TabIndex = 0;
            // 
            // panelCustomerIdRead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.numericTextBoxAddPoint);
            this.Controls.Add(this.buttonAddPoint);
            this.Controls.Add(this.labelPointText);
            this.Controls.Add(this.labelAddPoint);
            this.Controls.Add(this.panelFelicaIdRead);
            this.Controls.Add(this.labelReadFelicaId);
            this.Controls.Add(this.labelAddPointText);
            this.Name = "panelCustomerIdRead";
            this.Size = new System.Drawing.Size(470, 345);
            this.VisibleChanged += new System.EventHandler(this.panelCustomerIdRead_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
