using System.Windows.Forms;
namespace FelicaPointManagerLite
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.buttonMenu = new System.Windows.Forms.Button();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonCustomerIdRead = new System.Windows.Forms.Button();
            this.buttonHistoryOfComing = new System.Windows.Forms.Button();
            this.buttonUsePoint = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTipVersion = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonMenu
            // 
            this.buttonMenu.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonMenu.Location = new System.Drawing.Point(16, 77);
            this.buttonMenu.Name = "buttonMenu";
            this.buttonMenu.Size = new System.Drawing.Size(145, 43);
            this.buttonMenu.TabIndex = 0;
            this.buttonMenu.Text = "トップ";
            this.buttonMenu.UseVisualStyleBackColor = true;
            this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelVersion.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelVersion.Location = new System.Drawing.Point(481, 421);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(146, 15);
            this.labelVersion.TabIndex = 7;
            this.labelVersion.Text = "ライセンスとバージョン";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelVersion.Click += new System.EventHandler(this.labelVersion_Click);
            this.labelVersion.MouseLeave += new System.EventHandler(this.labelVersion_MouseLeave);
            this.labelVersion.MouseHover += new System.EventHandler(this.labelVersion_MouseHover);
            // 
            // buttonCustomerIdRead
            // 
            this.buttonCustomerIdRead.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonCustomerIdRead.Location = new System.Drawing.Point(16, 128);
            this.buttonCustomerIdRead.Name = "buttonCustomerIdRead";
            this.buttonCustomerIdRead.Size = new System.Drawing.Size(145, 43);
            this.buttonCustomerIdRead.TabIndex = 1;
            this.buttonCustomerIdRead.Text = "ポイントの追加";
            this.buttonCustomerIdRead.UseVisualStyleBackColor = true;
            this.buttonCustomerIdRead.Click += new System.EventHandler(this.buttonCustomerIdRead_Click);
            // 
            // buttonHistoryOfComing
            // 
            this.buttonHistoryOfComing.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonHistoryOfComing.Location = new System.Drawing.Point(16, 179);
            this.buttonHistoryOfComing.Name = "buttonHistoryOfComing";
            this.buttonHistoryOfComing.Size = new System.Drawing.Size(145, 43);
            this.buttonHistoryOfComing.TabIndex = 2;
            this.buttonHistoryOfComing.Text = "ポイントの照会";
            this.buttonHistoryOfComing.UseVisualStyleBackColor = true;
            this.buttonHistoryOfComing.Click += new System.EventHandler(this.buttonHistoryOfComing_Click);
            // 
            // buttonUsePoint
            // 
            this.buttonUsePoint.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUsePoint.Location = new System.Drawing.Point(16, 230);
            this.buttonUsePoint.Name = "buttonUsePoint";
            this.buttonUsePoint.Size = new System.Drawing.Size(145, 43);
            this.buttonUsePoint.TabIndex = 3;
            this.buttonUsePoint.Text = "ポイントを使う";
            this.buttonUsePoint.UseVisualStyleBackColor = true;
            this.buttonUsePoint.Click += new System.EventHandler(this.buttonUsePoint_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonHelp.Location = new System.Drawing.Point(182, 405);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(80, 35);
            this.buttonHelp.TabIndex = 6;
            this.buttonHelp.Text = "ヘルプ";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(16, 403);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(148, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(634, 452);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonUsePoint);
            this.Controls.Add(this.buttonHistoryOfComing);
            this.Controls.Add(this.buttonCustomerIdRead);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ケータイ e ポイント 2 Lite";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormMain_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonMenu;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonCustomerIdRead;
        private System.Windows.Forms.Button buttonHistoryOfComing;
        private System.Windows.Forms.Button buttonUsePoint;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTipVersion;
    }
}
