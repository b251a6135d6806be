/*
 * Menu screen with an exit button and a clickable picture whose image the user can replace. The
 * chosen file path is saved in application settings as imagefile and loaded again whenever the
 * picture's visibility changes.
 */
namespace FelicaPointManagerLite
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// メニュー画面を制御するクラスです。
    /// </summary>
    public class panelMenu : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMenuText;
        private System.Windows.Forms.PictureBox pictureBoxMenu;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.ToolTip toolTipImage;

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public panelMenu()
        {
            this.InitializeComponent();
        }

        #endregion

        #region コントロールのイベント

        /// <summary>
        /// 終了ボタンが押された時発生するイベントです。
        /// アプリケーションを終了します。
        /// </summary>
        private void buttonEnd_Click(object sender, System.EventArgs e)
        {
            // Ends the whole application, not just this panel.
            Application.Exit();
        }

        private void setImage()
        {
            // An empty setting or a missing file keeps the current image, which is the designer
            // image on first use. This check runs on every visibility change of the picture box,
            // and the image it replaces is disposed.
            if (Properties.Settings.Default.imagefile.Length > 0 && System.IO.File.Exists(Properties.Settings.Default.imagefile))
            {
                System.Drawing.Image oldImage = pictureBoxMenu.Image;
                pictureBoxMenu.Image = System.Drawing.Image.FromFile(Properties.Settings.Default.imagefile);
                if (oldImage != null) oldImage.Dispose();
            }
        }

        /// <summary>
        /// 可視状態が変更された時発生するイベントです。
        /// </summary>
        private void pictureBoxMenu_VisibleChanged(object sender, EventArgs e)
        {
            setImage();
        }

        private void pictureBoxMenu_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofDlg = new OpenFileDialog();
            // Joined with semicolons, the filter reads "*.bmp;*.jpeg;*.jpg;*.gif;*.png". It is
            // used both in the visible label and as the pattern in the "label|pattern" Filter
            // format.
            string[] supportExtentions = { "*.bmp", "*.jpeg", "*.jpg", "*.gif", "*.png" };
            string filter = String.Join(";", supportExtentions);

            // The dialog opens in the user's Personal (Documents) folder.
            ofDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofDlg.Filter = "画像ファイル(" + filter + ")|" + filter;
            ofDlg.Title = "画像ファイルを選択して下さい";

            // Cancelling the dialog leaves both the picture and the saved setting untouched.
            if (ofDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The path is saved to settings only after the image has loaded. If FromFile
                // throws, the stored setting is unchanged. The replaced image is disposed.
                System.Drawing.Image oldImage = pictureBoxMenu.Image;
                pictureBoxMenu.Image = System.Drawing.Image.FromFile(ofDlg.FileName);
                if (oldImage != null) oldImage.Dispose();
                Properties.Settings.Default.imagefile = ofDlg.FileName;
                Properties.Settings.Default.Save();
            }
            ofDlg.Dispose();
        }


        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the balloon tooltip, so disposing it here releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tooltip is created through the components container, and the
        /// picture's VisibleChanged and Click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(panelMenu));
            this.labelMenuText = new System.Windows.Forms.Label();
            this.pictureBoxMenu = new System.Windows.Forms.PictureBox();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.toolTipImage = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMenuText
            // 
            this.labelMenuText.AutoSize = true;
            this.labelMenuText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMenuText.ForeColor = System.Drawing.Color.Black;
            this.labelMenuText.Location = new System.Drawing.Point(3, 0);
            this.labelMenuText.Name = "labelMenuText";
            this.labelMenuText.Size = new System.Drawing.Size(319, 19);
            this.labelMenuText.TabIndex = 0;
            this.labelMenuText.Text = "左のボタンから機能を選んで下さい。";
            // 
            // pictureBoxMenu
            // 
            this.pictureBoxMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMenu.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMenu.Image")));
            this.pictureBoxMenu.Location = new System.Drawing.Point(22, 46);
            this.pictureBoxMenu.Name = "pictureBoxMenu";
            this.pictureBoxMenu.Size = new System.Drawing.Size(426, 230);
            this.pictureBoxMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMenu.TabIndex = 1;
            this.pictureBoxMenu.TabStop = false;
            this.toolTipImage.SetToolTip(this.pictureBoxMenu, "ここをクリックするとイメージ画像を変更することができます。");
            this.pictureBoxMenu.VisibleChanged += new System.EventHandler(this.pictureBoxMenu_VisibleChanged);
            this.pictureBoxMenu.Click += new System.EventHandler(this.pictureBoxMenu_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonEnd.Location = new System.Drawing.Point(175, 299);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(120, 35);
            this.buttonEnd.TabIndex = 0;
            this.buttonEnd.Text = "終了する";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // toolTipImage
            // 
            this.toolTipImage.IsBalloon = true;
            // 
            // panelMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.pictureBoxMenu);
            this.Controls.Add(this.labelMenuText);
            this.Name = "panelMenu";
            this.Size = new System.Drawing.Size(470, 345);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
