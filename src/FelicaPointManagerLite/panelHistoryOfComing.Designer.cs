using System.Windows.Forms;
namespace FelicaPointManagerLite
{
    partial class panelHistoryOfComing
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelReferPointText = new System.Windows.Forms.Label();
            this.labelReadFelicaId = new System.Windows.Forms.Label();
            this.labelHistory = new System.Windows.Forms.Label();
            this.panelDataGrid = new System.Windows.Forms.Panel();
            this.dataGridHistory = new System.Windows.Forms.DataGridView();
            this.panelFelicaIdRead = new panelFelicaIdRead();
            this.panelDataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // labelReferPointText
            // 
            this.labelReferPointText.AutoSize = true;
            this.labelReferPointText.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelReferPointText.Location = new System.Drawing.Point(3, 0);
            this.labelReferPointText.Name = "labelReferPointText";
            this.labelReferPointText.Size = new System.Drawing.Size(351, 19);
            this.labelReferPointText.TabIndex = 0;
            this.labelReferPointText.Text = "累計ポイントとご利用履歴を表示します。";
            // 
            // labelReadFelicaId
            // 
            this.labelReadFelicaId.AutoSize = true;
            this.labelReadFelicaId.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelReadFelicaId.ForeColor = System.Drawing.Color.Red;
            this.labelReadFelicaId.Location = new System.Drawing.Point(5, 25);
            this.labelReadFelicaId.Name = "labelReadFelicaId";
            this.labelReadFelicaId.Size = new System.Drawing.Size(451, 12);
            this.labelReadFelicaId.TabIndex = 4;
            this.labelReadFelicaId.Text = "おサイフケータイ、またはFelica対応カードをかざして、携帯アイコンをクリックして下さい。";
            // 
            // labelHistory
            // 
            this.labelHistory.AutoSize = true;
            this.labelHistory.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelHistory.Location = new System.Drawing.Point(45, 173);
            this.labelHistory.Name = "labelHistory";
            this.labelHistory.Size = new System.Drawing.Size(49, 19);
            this.labelHistory.TabIndex = 11;
            this.labelHistory.Text = "履歴";
            // 
            // panelDataGrid
            // 
            this.panelDataGrid.AutoSize = true;
            this.panelDataGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDataGrid.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDataGrid.Controls.Add(this.dataGridHistory);
            this.panelDataGrid.Location = new System.Drawing.Point(45, 205);
            this.panelDataGrid.Name = "panelDataGrid";
            this.panelDataGrid.Size = new System.Drawing.Size(388, 113);
            this.panelDataGrid.TabIndex = 17;
            // 
            // dataGridHistory
            // 
            this.dataGridHistory.AllowUserToAddRows = false;
            this.dataGridHistory.AllowUserToResizeColumns = false;
            this.dataGridHistory.AllowUserToResizeRows = false;
            this.dataGridHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridHistory.Location = new System.Drawing.Point(3, 3);
            this.dataGridHistory.Name = "dataGridHistory";
            this.dataGridHistory.ReadOnly = true;
            this.dataGridHistory.RowHeadersWidth = 20;
            this.dataGridHistory.RowTemplate.Height = 21;
            this.dataGridHistory.Size = new System.Drawing.Size(380, 105);
            this.dataGridHistory.TabIndex = 17;
            // 
            // panelFelicaIdRead
            // 
            this.panelFelicaIdRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFelicaIdRead.Location = new System.Drawing.Point(138, 50);
            this.panelFelicaIdRead.Name = "panelFelicaIdRead";
            this.panelFelicaIdRead.Size = new System.Drawing.Size(195, 142);
            this.panelFelicaIdRead.TabIndex = 0;
            this.panelFelicaIdRead.CustomerIdChanged += new System.EventHandler(this.panelFelicaIdRead_CustomerIdChanged);
            // 
            // panelHistoryOfComing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelDataGrid);
            this.Controls.Add(this.labelHistory);
            this.Controls.Add(this.panelFelicaIdRead);
            this.Controls.Add(this.labelReadFelicaId);
            this.Controls.Add(this.labelReferPointText);
            this.Name = "panelHistoryOfComing";
            this.Size = new System.Drawing.Size(470, 345);
            this.VisibleChanged += new System.EventHandler(this.panelHistoryOfComing_VisibleChanged);
            this.panelDataGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelReferPointText;
        private panelFelicaIdRead panelFelicaIdRead;
        private System.Windows.Forms.Label labelReadFelicaId;
        private System.Windows.Forms.Label labelHistory;
        private System.Windows.Forms.Panel panelDataGrid;
        private System.Windows.Forms.DataGridView dataGridHistory;
    }
}
