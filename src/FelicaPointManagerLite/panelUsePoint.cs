/*
 * Point-spending screen built around an embedded panelFelicaIdRead. After a card read fills the
 * embedded customer ID and balance labels, the user enters the points to use. The panel checks the
 * balance, asks for Yes/No confirmation, calls IOLIBCSV.WritePoint and reports the result. It then
 * clears the labels, so the next spend needs a fresh read. Each visibility change resets the input
 * to 1 and clears the labels.
 */
namespace FelicaPointManagerLite
{
    using System;
    using System.Windows.Forms;

    using FPMIOLIBCSV;

    /// <summary>
    /// ポイント利用パネルクラスです。
    /// </summary>
    public class panelUsePoint : UserControl
    {
        #region 定数

        /// <summary>
        /// メッセージ表示用のパネル名です。
        /// </summary>
        private const string panelName = "ポイントを使う";

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelUsePointText;
        private System.Windows.Forms.Button buttonUsePoint;
        private System.Windows.Forms.Label labelPointText;
        private System.Windows.Forms.Label labelUsePoint;
        private panelFelicaIdRead panelFelicaIdRead;
        private System.Windows.Forms.Label labelReadFelicaId;
        private NumericTextBox numericTextBoxUsePoint;

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public panelUsePoint()
        {
            this.InitializeComponent();
        }

        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 画面が表示された時発生するイベントです。
        /// </summary>
        private void panelUsePoint_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged fires both when the panel is shown and when it is hidden, so the
            // reset happens in both directions.
            this.numericTextBoxUsePoint.Text = "1";
            this.panelFelicaIdRead.labelCustomerId.Text = "";
            this.panelFelicaIdRead.labelPoint.Text = "";
        }

        /// <summary>
        /// ポイントを使うボタンが押された時発生するイベントです。
        /// </summary>
        private void buttonUsePoint_Click(object sender, System.EventArgs e)
        {
            string message = "";

            string CustomerId = this.panelFelicaIdRead.labelCustomerId.Text;

            // An empty ID means no card has been read since the labels were last cleared.
            if (CustomerId != "")
            {
                // The balance text is whatever the read panel wrote with point.ToString().
                int NowPoint = System.Convert.ToInt32(this.panelFelicaIdRead.labelPoint.Text);

                int DefaultUsePoint = 1;
                int UsePoint = 0;

                try
                {
                    // Text that does not parse, such as an empty box, falls back to 1 and writes 1
                    // back to the box. A value beyond the int range shows a message and aborts
                    // with nothing written.
                    UsePoint = Convert.ToInt32(this.numericTextBoxUsePoint.Text);
                }
                catch (System.FormatException)
                {
                    this.numericTextBoxUsePoint.Text = DefaultUsePoint.ToString();
                    UsePoint = DefaultUsePoint;
                }
                catch (System.OverflowException)
                {
                    message = "今回使用ポイントが大きすぎます。";

                    MessageBox.Show(message, panelName
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Exclamation);

                    return;
                }

                // For example, a balance of 5 and a request of 8 report a shortfall of 3 and
                // return without writing.
                if (NowPoint < UsePoint)
                {
                    message = "お客様のポイントが不足しています。" +
                                "\r" +
                                "不足ポイント：" + (UsePoint - NowPoint);

                    MessageBox.Show(message, panelName
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Exclamation);

                    return;
                }

                message = "お客様ID " + CustomerId + " から" + UsePoint + "ポイントを使用します。よろしいですか？";

                // Button2 (No) is the default, so pressing Enter cancels instead of spending.
                DialogResult ret = MessageBox.Show(message, panelName
                                    , MessageBoxButtons.YesNo
                                    , MessageBoxIcon.Question
                                    , MessageBoxDefaultButton.Button2);

                if (ret == DialogResult.Yes)
                {
                    // The third argument is passed as 1, and a return value of 0 is treated as
                    // success.
                    short iret = IOLIBCSV.WritePoint(CustomerId, UsePoint, 1);

                    // The remaining balance shown is computed locally as NowPoint - UsePoint, for
                    // example 5 - 3 gives 2; it is not read back from the file.
                    if (iret == 0)
                    {
                        //残ポイント


                        message = "お客様ID " + CustomerId + " から" + UsePoint + "ポイントを使用しました。" +
                                 "\r" +
                                 "現在のポイントは" + (NowPoint - UsePoint) + "ポイントです。";

                        MessageBox.Show(message, panelName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        message = "ポイント使用処理にて予期せぬエラーが発生しました。";

                        MessageBox.Show(message, panelName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Exclamation);
                    }

                    // Cleared after both success and failure so the next spend needs a new card
                    // read. Answering No skips this block and keeps the labels, so the user can
                    // adjust the amount and retry.
                    this.panelFelicaIdRead.labelCustomerId.Text = "";
                    this.panelFelicaIdRead.labelPoint.Text = "";

                    return;
                }
            }
            else
            {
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
        /// Designer layout: it embeds panelFelicaIdRead and wires the use button's Click handler
        /// and this panel's VisibleChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUsePointText = new System.Windows.Forms.Label();
            this.buttonUsePoint = new System.Windows.Forms.Button();
            this.labelPointText = new System.Windows.Forms.Label();
            this.labelUsePoint = new System.Windows.Forms.Label();
            this.labelReadFelicaId = new System.Windows.Forms.Label();
            this.numericTextBoxUsePoint = new NumericTextBox();
            this.panelFelicaIdRead = new panelFelicaIdRead();
            this.SuspendLayout();
            // 
            // labelUsePointText
            // 
            this.labelUsePointText.AutoSize = true;
            this.labelUsePointText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelUsePointText.Location = new System.Drawing.Point(3, 0);
            this.labelUsePointText.Name = "labelUsePointText";
            this.labelUsePointText.Size = new System.Drawing.Size(197, 19);
            this.labelUsePointText.TabIndex = 0;
            this.labelUsePointText.Text = "ポイントを使用します。";
            // 
            // buttonUsePoint
            // 
            this.buttonUsePoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUsePoint.Location = new System.Drawing.Point(175, 269);
            this.buttonUsePoint.Name = "buttonUsePoint";
            this.buttonUsePoint.Size = new System.Drawing.Size(120, 35);
            this.buttonUsePoint.TabIndex = 2;
            this.buttonUsePoint.Text = "使用する";
            this.buttonUsePoint.UseVisualStyleBackColor = true;
            this.buttonUsePoint.Click += new System.EventHandler(this.buttonUsePoint_Click);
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
            // labelUsePoint
            // 
            this.labelUsePoint.AutoSize = true;
            this.labelUsePoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelUsePoint.Location = new System.Drawing.Point(63, 226);
            this.labelUsePoint.Name = "labelUsePoint";
            this.labelUsePoint.Size = new System.Drawing.Size(154, 19);
            this.labelUsePoint.TabIndex = 13;
            this.labelUsePoint.Text = "今回使用ポイント";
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
            // numericTextBoxUsePoint
            // 
            this.numericTextBoxUsePoint.AllowSpace = false;
            this.numericTextBoxUsePoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericTextBoxUsePoint.Location = new System.Drawing.Point(227, 223);
            this.numericTextBoxUsePoint.Name = "numericTextBoxUsePoint";
            this.numericTextBoxUsePoint.Size = new System.Drawing.Size(100, 26);
            this.numericTextBoxUsePoint.TabIndex = 1;
            this.numericTextBoxUsePoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panelFelicaIdRead
            // 
            this.panelFelicaIdRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFelicaIdRead.Location = new System.Drawing.Point(138, 50);
            this.panelFelicaIdRead.Name = "panelFelicaIdRead";
            this.panelFelicaIdRead.Size = new System.Drawing.Size(195, 142);
            this.panelFelicaIdRead.TabIndex = 0;
            // 
            // panelUsePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.numericTextBoxUsePoint);
            this.Controls.Add(this.buttonUsePoint);
            this.Controls.Add(this.labelPointText);
            this.Controls.Add(this.labelUsePoint);
            this.Controls.Add(this.panelFelicaIdRead);
            this.Controls.Add(this.labelReadFelicaId);
            this.Controls.Add(this.labelUsePointText);
            this.Name = "panelUsePoint";
            this.Size = new System.Drawing.Size(470, 345);
            this.VisibleChanged += new System.EventHandler(this.panelUsePoint_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
