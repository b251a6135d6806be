/*
 * Keeps customers and their point history in two comma-separated files in the program's folder.
 * Each public method reads a whole file through readCsv, works on the rows in memory, and returns
 * 0, 1 or -1 instead of throwing. A card's IDm is added with RegistrationCustomerId, looked up
 * with ReadCustomerId, changed by WritePoint, and its rows are read back with ReadHistory.
 * WritePoint rewrites the customer file and then appends one history row.
 */
namespace FPMIOLIBCSV
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// お客様IDとポイント履歴をCSVファイルに読み書きするクラスです。
    /// ファイルはプログラムのフォルダに置き、最初に書き込む時に作ります。
    /// </summary>
    public class IOLIBCSV
    {
        #region 定数

        /// <summary>
        /// Return codes used by every public method: 0 for success or found, 1 for not found or no
        /// rows, and -1 for any exception caught inside the method.
        /// </summary>
        const short RETCODE0 = 0;
        const short RETCODE1 = 1;
        const short RETERRCD = -1;

        /// <summary>
        /// お客様IDファイル（IDm,お客様ID,ポイント）です。
        /// </summary>
        private static readonly string customerIdFile =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomerId.csv");

        /// <summary>
        /// 履歴ファイル（お客様ID,日時,取引コード,付加ポイント,使用ポイント,累計ポイント）です。
        /// </summary>
        private static readonly string historyFile =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History.csv");

        #endregion

        /// <summary>
        /// 履歴の1行です。
        /// </summary>
        public struct userHistSet
        {
            /// <summary>
            /// Holds columns 1 to 5 of a History.csv row; column 0, the customer ID, is used only
            /// to filter rows and is not kept.
            /// </summary>
            public string nowDateT;     // 日時（yyyyMMddHHmmss）
            public string actCode;      // 取引コード（1:追加 2:使用）
            public int addPoint;        // 付加ポイント
            public int usePoint;        // 使用ポイント
            public int ttlPoint;        // 累計ポイント
        }

        /// <summary>
        /// CSVファイルを読み込みます。ファイルがなければ0行です。
        /// </summary>
        private static List<string[]> readCsv(string fileNm)
        {
            // Split treats every comma as a separator and does no quoting. A blank line becomes a
            // one-field array.
            List<string[]> records = new List<string[]>();
            if (File.Exists(fileNm))
            {
                foreach (string line in File.ReadAllLines(fileNm))
                {
                    records.Add(line.Split(','));
                }
            }
            return records;
        }

        /// <summary>
        /// IDmからお客様IDとポイントを取得します。
        /// </summary>
        /// <param name="times">登録されているお客様の件数</param>
        /// <returns>0:該当あり 1:該当なし -1:エラー</returns>
        public static short ReadCustomerId(string idm, ref string customerId, ref int point, ref int times)
        {
            try
            {
                List<string[]> records = readCsv(customerIdFile);
                // times is set before the search, so on a miss it still holds the row count. If
                // the file read itself throws, times keeps the caller's value.
                times = records.Count;
                foreach (string[] record in records)
                {
                    // The first row with this IDm wins. A row with fewer than three fields, or a
                    // point that is not a number, throws and ends as -1.
                    if (record[0] == idm)
                    {
                        customerId = record[1];
                        point = Convert.ToInt32(record[2]);
                        return RETCODE0;
                    }
                }
                return RETCODE1;
            }
            catch (Exception)
            {
                return RETERRCD;
            }
        }

        /// <summary>
        /// IDmを次のお客様ID（件数+1の8桁）、0ポイントで登録します。
        /// </summary>
        /// <returns>0:正常 -1:エラー</returns>
        public static short RegistrationCustomerId(string idm)
        {
            try
            {
                // The new ID is the row count plus one, padded to eight digits: with three rows it
                // is 00000004, and the first customer, in a missing file, gets 00000001. This
                // method does not check whether the IDm already has a row.
                string customerId = (readCsv(customerIdFile).Count + 1).ToString("00000000");
                File.AppendAllText(customerIdFile, idm + "," + customerId + ",0" + Environment.NewLine);
                return RETCODE0;
            }
            catch (Exception)
            {
                return RETERRCD;
            }
        }

        /// <summary>
        /// お客様のポイントを書き換えて、履歴を1行追加します。
        /// </summary>
        /// <param name="kbn">0:追加 1:使用</param>
        /// <returns>0:正常 1:お客様IDなし -1:エラー</returns>
        public static short WritePoint(string customerId, int point, int kbn)
        {
            try
            {
                List<string[]> records = readCsv(customerIdFile);
                foreach (string[] record in records)
                {
                    // Rows are matched on column 1, the customer ID, not on the IDm, and only the
                    // first match is updated.
                    if (record[1] != customerId)
                    {
                        continue;
                    }

                    // kbn 0 adds, and any other value counts as use. For example, a stored total
                    // of 10 with kbn 1 and point 4 gives addPoint 0, usePoint 4 and ttlPoint 6.
                    int addPoint = (kbn == 0) ? point : 0;
                    int usePoint = (kbn == 0) ? 0 : point;
                    int ttlPoint = Convert.ToInt32(record[2]) + addPoint - usePoint;
                    record[2] = ttlPoint.ToString();

                    List<string> lines = new List<string>();
                    foreach (string[] rec in records)
                    {
                        lines.Add(String.Join(",", rec));
                    }
                    // The customer file is rewritten before the history row is appended. If the
                    // append throws, the new total is already saved and the call still returns -1.
                    File.WriteAllLines(customerIdFile, lines);

                    // The history row holds the ID, the local time as yyyyMMddHHmmss, action code
                    // 1 for add or 2 for use, the points added, the points used and the new total.
                    // For the example above it ends ",2,0,4,6".
                    File.AppendAllText(historyFile,
                        customerId + "," + DateTime.Now.ToString("yyyyMMddHHmmss") + "," +
                        ((kbn == 0) ? "1" : "2") + "," + addPoint + "," + usePoint + "," + ttlPoint +
                        Environment.NewLine);
                    return RETCODE0;
                }
                return RETCODE1;
            }
            catch (Exception)
            {
                return RETERRCD;
            }
        }

        /// <summary>
        /// お客様の履歴をファイルの順に取得します。
        /// </summary>
        /// <returns>0:履歴あり 1:履歴なし -1:エラー</returns>
        public static short ReadHistory(string customerId, ref userHistSet[] userHistSets)
        {
            try
            {
                List<userHistSet> hists = new List<userHistSet>();
                foreach (string[] record in readCsv(historyFile))
                {
                    if (record[0] != customerId)
                    {
                        continue;
                    }

                    userHistSet hist = new userHistSet();
                    hist.nowDateT = record[1];
                    hist.actCode = record[2];
                    hist.addPoint = Convert.ToInt32(record[3]);
                    hist.usePoint = Convert.ToInt32(record[4]);
                    hist.ttlPoint = Convert.ToInt32(record[5]);
                    hists.Add(hist);
                }
                // The array is assigned only after the whole file has been parsed, so on -1 the
                // caller's array is unchanged. With no matching rows it becomes an empty array and
                // 1 is returned.
                userHistSets = hists.ToArray();
                return (hists.Count > 0) ? RETCODE0 : RETCODE1;
            }
            catch (Exception)
            {
                return RETERRCD;
            }
        }
    }
}
