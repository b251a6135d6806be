/*
 * A user control that, when the mouse is released over its phone picture, opens a Felica reader,
 * polls for a card, reads its IDm and looks up the customer record through IOLIBCSV. It then shows
 * the customer ID and point balance in two public labels. If the IDm is not on file, it registers
 * the IDm and reads the record again, unless the lookup reported times of 10 or more, in which
 * case it shows a limit message. A new Felica object is created on each click and disposed before
 * the handler returns normally. Any change to the customer ID label raises CustomerIdChanged, and
 * host panels such as panelUsePoint read and clear the same labels directly.
 */
namespace FelicaPointManagerLite
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// FelicaカードからIDを読み取るためのパネルクラスです。
    /// </summary>
    public class panelFelicaIdRead : UserControl
    {
        #region 定数

        /// <summary>
        /// メッセージ表示用のパネル名です。
        /// </summary>
        private const string panelName = "お客様ID登録";

        #endregion

        /// <summary>
        /// FelicaLibクラスのインスタンスです。
        /// </summary>
        private FelicaLib.Felica felica = null;

        /// <summary>
        /// Felicaカード認証用の変数です。
        /// </summary>
        private short polling = 0;

        /// <summary>
        /// イベント　ハンドラ　キー
        /// </summary>
        private EventHandler _customerIdChanged;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelPointText;
        private System.Windows.Forms.Label labelCustomerIdText;
        private System.Windows.Forms.PictureBox pictureBoxMobile;
        /// <summary>
        /// These labels are public so host panels can read the customer ID and balance after a card
        /// read, and reset them to empty.
        /// </summary>
        public System.Windows.Forms.Label labelReadId;
        public System.Windows.Forms.Label labelCustomerId;
        public System.Windows.Forms.Label labelPoint;

        /// <summary>
        /// イベント　ハンドラ　キー　プロパティ
        /// </summary>
        public event EventHandler CustomerIdChanged
        {
            // Subscribes without a lock: it builds the combined delegate from the value it read,
            // and CompareExchange stores it only if the field still holds that value; otherwise it
            // retries with the newer list, so a concurrent subscription is not lost.
            add
            {
                EventHandler current = this._customerIdChanged;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)System.Delegate.Combine(expected, value);
                    // CompareExchange returns the value it found, so equality with expected means
                    // the swap took effect and the loop can end.
                    current = Interlocked.CompareExchange<EventHandler>(ref this._customerIdChanged, updated, expected);
                }
                while (current != expected);
            }
            // Same retry loop as add. Delegate.Remove returns the list unchanged when the handler
            // is not in it, so that case also ends after one pass.
            remove
            {
                EventHandler current = this._customerIdChanged;
                EventHandler expected;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)System.Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this._customerIdChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public panelFelicaIdRead()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// マウスのボタンが押された時発生するイベントです。
        /// マウスのボタンが押されている最中は、パネルの囲み線色を変更します。
        /// </summary>
        private void pictureBoxMobile_MouseDown(object sender,
                                                System.Windows.Forms.MouseEventArgs e)
        {
            // Gives the picture a pressed look while the button is held; MouseUp and MouseLeave
            // restore FixedSingle.
            this.pictureBoxMobile.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// マウスのボタンが放された時発生するイベントです。
        /// </summary>
        private void pictureBoxMobile_MouseUp(object sender,
                                              System.Windows.Forms.MouseEventArgs e)
        {
            // The border is restored before the read starts, so the picture looks released even if
            // the reader code below throws.
            this.pictureBoxMobile.BorderStyle = BorderStyle.FixedSingle;


            try
            {
                // Each click gets a fresh reader; any failure in construction is rethrown as
                // FelimsException, so the caller sees one exception type.
                felica = new FelicaLib.Felica();
            }
            catch (FelimsException)
            {
                if (this.felica != null)
                {
                    this.felica.Dispose();
                }
                throw new FelimsException("panelFelicaIdRead pictureBoxMobile_MouseUp 初期化");
            }
            catch (System.Exception)
            {
                if (this.felica != null)
                {
                    this.felica.Dispose();
                }
                Console.WriteLine("");
                throw new FelimsException("panelFelicaIdRead pictureBoxMobile_MouseUp 初期化");
            }
            try
            {
                // A result of 0 means a card answered and the IDm can be read; any other value
                // leads to the card guidance message.
                polling = this.felica.polling();
            }
            catch (System.Exception)
            {
                this.felica.Dispose();
                throw new FelimsException("panelFelicaIdRead pictureBoxMobile_MouseUp polling()");
            }

            string idm = "";
            string customerId = "";
            int point = 0;
            int times = 0;

            if (polling == 0)
            {
                // ID読み取り

                short result =
                    this.felica.getIDm(out idm);

                // A nonzero getIDm result skips the lookup and leaves the labels as they were; the
                // reader is still disposed at the end.
                if (result == 0)
                {
                    /*** 顧客IDファイルからレコードを取得 ***/
                    short iret = FPMIOLIBCSV.IOLIBCSV.ReadCustomerId(
                        idm,
                        ref customerId,
                        ref point,
                        ref times);

                    // 0 means a record was found and 1 means it was not; any other code falls out
                    // of the switch and leaves the labels unchanged.
                    switch (iret)
                    {
                        // Writing labelCustomerId.Text fires labelCustomerId_TextChanged, which
                        // raises CustomerIdChanged for subscribers.
                        case 0:
                            // 出力

                            this.labelCustomerId.Text = customerId;
                            this.labelPoint.Text = point.ToString();

                            break;

                        case 1:
                            // times comes from the lookup that missed. For example, times 10 shows
                            // the limit message and returns without registering, while times 9
                            // goes on to register the IDm.
                            if (times >= 10)
                            {
                                /*** お客様IDファイルから指定IDFのお客様が見つからなかった場合 
                                 * お客様IDが上限値を超えていないか確認
                                 * 上限を超えていたらメッセージ表示して終了
                                 * ***/
                                string message = "登録されているお客様IDが10件を超えました。" +
                                    "\r" +
                                    "継続してご使用される場合は製品版のご購入をお願いいたします。";

                                MessageBox.Show(message, panelName
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Asterisk);
                                this.felica.Dispose();
                                // This early return skips the Dispose at the end of the method, so
                                // the reader is disposed just before it.
                                return;
                            }

                            /*** 上限を超えていなかったらお客様ＩＤファイルに新規登録 ***/
                            short regresult =
                                FPMIOLIBCSV.IOLIBCSV.RegistrationCustomerId(idm);

                            // If registration returns nonzero, nothing is shown and the switch
                            // ends with the labels unchanged.
                            if (regresult == 0)
                            {
                                /*** お客様IDに登録できたら、顧客IDファイルから改めてレコードを取得 ***/
                                short iret2 = FPMIOLIBCSV.IOLIBCSV.ReadCustomerId(
                                    idm,
                                    ref customerId,
                                    ref point,
                                    ref times);

                                // The second lookup fetches the customer ID and points created by
                                // registration, so the new customer is shown at once.
                                if (iret2 == 0)
                                {
                                    // 出力

                                    this.labelCustomerId.Text = customerId;
                                    this.labelPoint.Text = point.ToString();
                                }
                            }

                            break;



                    }
                }
            }
            else
            {
                // Shown when polling found no usable card, for example a phone with its IC service
                // locked or a card that is not Felica.
                string message = "おサイフケータイ、またはFelica対応カードをかざしていますか？" +
                                    "\r" +
                                    "\r" +
                                    "おサイフケータイの場合はICサービスロックされていないか、" +
                                    "\r" +
                                    "カードの場合はFelica対応かどうかをご確認ください。";

                MessageBox.Show(message, panelName
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Asterisk);
            }

            this.felica.Dispose();
        }

        /// <summary>
        /// マウスカーソルがコントロールから離れた時発生するイベントです。
        /// パネルの囲み線色を変更します。
        /// </summary>
        private void pictureBoxMobile_MouseLeave(object sender, System.EventArgs e)
        {
            this.pictureBoxMobile.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// お客様ＩＤ欄　値変更イベント
        /// </summary>
        private void labelCustomerId_TextChanged(object sender, EventArgs e)
        {
            // Raised on every text change of the ID label, including when a host panel clears it
            // to an empty string.
            if (_customerIdChanged != null)
            {
                _customerIdChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when called from Dispose(); base.Dispose then
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the placeholder texts 99999999 and 99999 show until a read or a host
        /// panel overwrites them. It also wires the picture's mouse events and the ID label's
        /// TextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(panelFelicaIdRead));
            this.labelPointText = new System.Windows.Forms.Label();
            this.labelReadId = new System.Windows.Forms.Label();
            this.labelCustomerIdText = new System.Windows.Forms.Label();
            this.labelCustomerId = new System.Windows.Forms.Label();
            this.pictureBoxMobile = new System.Windows.Forms.PictureBox();
            this.labelPoint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMobile)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPointText
            // 
            this.labelPointText.AutoSize = true;
            this.labelPointText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPointText.Location = new System.Drawing.Point(103, 108);
            this.labelPointText.Name = "labelPointText";
            this.labelPointText.Size = new System.Drawing.Size(74, 19);
            this.labelPointText.TabIndex = 1;
            this.labelPointText.Text = "ポイント";
            // 
            // labelReadId
            // 
            this.labelReadId.AutoSize = true;
            this.labelReadId.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelReadId.Location = new System.Drawing.Point(4, 4);
            this.labelReadId.Name = "labelReadId";
            this.labelReadId.Size = new System.Drawing.Size(103, 19);
            this.labelReadId.TabIndex = 2;
            this.labelReadId.Text = "ID読み取り";
            // 
            // labelCustomerIdText
            // 
            this.labelCustomerIdText.AutoSize = true;
            this.labelCustomerIdText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelCustomerIdText.Location = new System.Drawing.Point(90, 26);
            this.labelCustomerIdText.Name = "labelCustomerIdText";
            this.labelCustomerIdText.Size = new System.Drawing.Size(87, 19);
            this.labelCustomerIdText.TabIndex = 3;
            this.labelCustomerIdText.Text = "お客様ID";
            // 
            // labelCustomerId
            // 
            this.labelCustomerId.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelCustomerId.Location = new System.Drawing.Point(81, 55);
            this.labelCustomerId.Name = "labelCustomerId";
            this.labelCustomerId.Size = new System.Drawing.Size(104, 19);
            this.labelCustomerId.TabIndex = 4;
            this.labelCustomerId.Text = "99999999";
            this.labelCustomerId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelCustomerId.TextChanged += new System.EventHandler(this.labelCustomerId_TextChanged);
            // 
            // pictureBoxMobile
            // 
            this.pictureBoxMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMobile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMobile.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMobile.Image")));
            this.pictureBoxMobile.Location = new System.Drawing.Point(11, 26);
            this.pictureBoxMobile.Name = "pictureBoxMobile";
            this.pictureBoxMobile.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxMobile.TabIndex = 5;
            this.pictureBoxMobile.TabStop = false;
            this.pictureBoxMobile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMobile_MouseDown);
            this.pictureBoxMobile.MouseLeave += new System.EventHandler(this.pictureBoxMobile_MouseLeave);
            this.pictureBoxMobile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMobile_MouseUp);
            // 
            // labelPoint
            // 
            this.labelPoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPoint.Location = new System.Drawing.Point(14, 108);
            this.labelPoint.Name = "labelPoint";
            this.labelPoint.Size = new System.Drawing.Size(83, 19);
            this.labelPoint.TabIndex = 6;
            this.labelPoint.Text = "99999";
            this.labelPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFelicaIdRead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPoint);
            this.Controls.Add(this.pictureBoxMobile);
            this.Controls.Add(this.labelCustomerId);
            this.Controls.Add(this.labelCustomerIdText);
            this.Controls.Add(this.labelReadId);
            this.Controls.Add(this.labelPointText);
            this.Name = "panelFelicaIdRead";
            this.Size = new System.Drawing.Size(195, 142);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMobile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
