/*
 * User control for the point inquiry screen. An embedded card-reader control raises
 * CustomerIdChanged after it reads a customer ID. The handler then loads that customer's history
 * through IOLIBCSV.ReadHistory and fills a read-only grid with one row per record, in reverse
 * array order. Each row's stored date and transaction code are converted to display text. Showing
 * or hiding this control clears the reader control's ID and point labels.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using FelicaLib;
using FPMIOLIBCSV;

namespace FelicaPointManagerLite
{
    public partial class panelHistoryOfComing : UserControl
    {
        const string panelName = "ポイントの照会";

        public panelHistoryOfComing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 入力情報クリア
        /// </summary>
        private void panelHistoryOfComing_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide, so returning to this screen never displays the previous
            // customer's ID or points.
            panelFelicaIdRead.labelCustomerId.Text = "";
            panelFelicaIdRead.labelPoint.Text = "";
        }

        /// <summary>
        /// カスタマーIDが読み取れたときの処理
        /// </summary>
        private void panelFelicaIdRead_CustomerIdChanged(object sender, EventArgs e)
        {
            string errMsg = "";

            // 履歴一覧作成
            DataSet ds = new DataSet();
            // A new DataSet is built on every read, so the grid never keeps rows from an earlier
            // customer.
            ds.Tables.Add("HistorySet");
            ds.Tables["HistorySet"].Columns.Add("ご利用日");
            ds.Tables["HistorySet"].Columns.Add("取引");
            ds.Tables["HistorySet"].Columns.Add("付加ポイント");
            ds.Tables["HistorySet"].Columns.Add("使用ポイント");
            ds.Tables["HistorySet"].Columns.Add("累計ポイント");

            dataGridHistory.DataSource = ds;
            dataGridHistory.DataMember = "HistorySet";

            dataGridHistory.ColumnHeadersDefaultCellStyle.Font = new Font("ＭＳ Ｐゴシック", 9);
            dataGridHistory.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Columns exist only after DataSource and DataMember are set, and their indices follow
            // the Add order above. The widths total 360 pixels inside the 380-pixel grid.
            dataGridHistory.Columns[0].Width = 80;
            dataGridHistory.Columns[1].Width = 40;
            dataGridHistory.Columns[2].Width = 80;
            dataGridHistory.Columns[3].Width = 80;
            dataGridHistory.Columns[4].Width = 80;
            dataGridHistory.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridHistory.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridHistory.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridHistory.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridHistory.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            foreach (DataGridViewColumn col in dataGridHistory.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridHistory.RowHeadersVisible = false;
            IOLIBCSV.userHistSet[] userHistSets = null;

            // 表示情報クリア
            string customerId = panelFelicaIdRead.labelCustomerId.Text;
            ds.Tables["HistorySet"].Rows.Clear();

            // 必須項目チェック
            if (customerId.Equals(""))
            {
                // An empty ID leaves the grid bound to the empty table, showing headers only.
                return;
            }

            DataRow row = null;
            // ReadHistory returns 0 with userHistSets filled, 1 when the customer has no history,
            // and any other value on error.
            switch (IOLIBCSV.ReadHistory(customerId, ref userHistSets))
            {
                case 0:
                    for (int i = 0; i < userHistSets.Length; i++)
                    {

                        row = ds.Tables["HistorySet"].NewRow();
                        // Indexing from Length - i - 1 walks the array backwards: with 3 records,
                        // rows come from indices 2, 1 and 0.
                        row[0] = ConvComeDate(userHistSets[userHistSets.Length - i - 1].nowDateT);
                        row[1] = ConvDealings(userHistSets[userHistSets.Length - i - 1].actCode);
                        // The format adds thousands separators and keeps at least one digit:
                        // 1234567 becomes "1,234,567" and 0 becomes "0".
                        row[2] = userHistSets[userHistSets.Length - i - 1].addPoint.ToString("###,###,##0");
                        row[3] = userHistSets[userHistSets.Length - i - 1].usePoint.ToString("###,###,##0");
                        row[4] = userHistSets[userHistSets.Length - i - 1].ttlPoint.ToString("###,###,##0");
                        ds.Tables["HistorySet"].Rows.Add(row);
                    }
                    break;

                // 該当せず
                case 1:
                    errMsg = "履歴が登録されていません。";
                    MessageBox.Show(errMsg,
                        panelName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;

                // ERR
                default:
                    errMsg = "予期せぬエラーが発生しました。";
                    MessageBox.Show(errMsg,
                        panelName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
            }
        }

        /// <summary>
        /// 来訪日時を年月日に変換する
        /// </summary>
        /// <param name="nowDateT"></param>
        ///  <returns>年月日</returns>
        private string ConvComeDate(string nowDateT)
        {
            // Needs at least 8 characters, otherwise Substring throws. The slash goes in at 6
            // before 4, because inserting at 4 first would shift the later position: "12345678"
            // becomes "123456/78", then "1234/56/78".
            string strDate = nowDateT.Substring(0, 8);
            strDate = strDate.Insert(6, "/");
            strDate = strDate.Insert(4, "/");
            return strDate;
        }

        /// <summary>
        /// 取引を[追加] [使用] [合算]に変換する
        /// </summary>
        /// <param name="actCode"></param>
        ///  <returns>[追加] [使用] [合算]</returns>
        private string ConvDealings(string actCode)
        {
            string strPntSvc;

            switch (actCode)
            {
                case "1":
                    strPntSvc = "追加";
                    break;
                case "2":
                    strPntSvc = "使用";
                    break;
                case "3":
                    strPntSvc = "合算";
                    break;
                // Any code other than "1", "2" or "3" shows as an empty cell.
                default:
                    strPntSvc = "";
                    break;
            }
            return strPntSvc;
        }
    }
}
