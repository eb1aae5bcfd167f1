/*
 * Holds one shared MonthCombine instance, which Create returns. Run makes sure the Reports folder
 * exists and starts a background thread on MonthCombineLog. Stop aborts that thread and clears the
 * reference so a later Run builds a new one. Two static helpers handle comma-separated files.
 * OpenCsv reads a GBK-encoded file into a DataTable whose columns come from the first line.
 * WriteCvs appends one trade line, writing the header first when the file is new.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using tordenia.os.Common;
using tordenia.os.Util;
using System.Threading;
using System.IO;

namespace tordenia.os.CATone.YunZong
{
    public partial class MonthCombine
    {
        /// <summary>
        /// The folder sits under the application base directory, and Run creates it if it is
        /// missing.
        /// </summary>
        public static readonly string ReportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
        private static readonly string SelectPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
        private static readonly MonthCombine Host = new MonthCombine();
        private static bool _isCombine = false;

        public static MonthCombine Create()
        {
            return Host;
        }

        /// <summary>
        /// 执行全部报表统计数据任务
        /// </summary>
        /// <remarks>每月2号开始合并交易统计文件</remarks>
        public void Run()
        {
            if (!Directory.Exists(ReportDir))
            {
                Directory.CreateDirectory(ReportDir);
            }

            // An existing thread object is reused. A .NET Thread cannot be started twice, so Run
            // must not be called again without a Stop in between; Stop sets the field to null so
            // the next Run makes a fresh thread.
            if (_monthThread == null)
            {
                _monthThread = new Thread(MonthCombineLog);
            }
            // As a background thread it does not keep the process alive on shutdown.
            _monthThread.IsBackground = true;
            _monthThread.Start();
        }

        /// <summary>
        /// 将路径下的csv文件打开并创建bage类数据
        /// </summary>
        /// <returns></returns>
        public static DataTable OpenCsv(string filePath)
        {
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Text.Encoding encoding = Encoding.GetEncoding("GBK");
                DataTable dt = new DataTable();
                System.IO.StreamReader sr = new System.IO.StreamReader(fs, encoding);
                //记录每次读取的一行记录
                string strLine = "";
                //记录每行记录中的各字段内容
                string[] aryLine = null;
                string[] tableHead = null;
                //标示列数
                int columnCount = 0;
                //标示是否是读取的第一行
                bool IsFirst = true;
                //逐行读取CSV中的数据
                while ((strLine = sr.ReadLine()) != null)
                {
                    //如果是第一行，则是列头
                    if (IsFirst == true)
                    {
                        // The first line supplies the column names. Lines are split on every comma
                        // with no quote handling, so a field that contains a comma shifts the
                        // columns.
                        tableHead = strLine.Split(',');
                        IsFirst = false;
                        columnCount = tableHead.Length;
                        //创建列
                        for (int i = 0; i < columnCount; i++)
                        {
                            DataColumn dc = new DataColumn(tableHead[i]);
                            dt.Columns.Add(dc);
                        }
                    }
                    else
                    {
                        aryLine = strLine.Split(',');
                        DataRow dr = dt.NewRow();
                        // Only as many fields as there are headers are copied, and extra fields
                        // are dropped. A line with fewer fields throws, and the catch below then
                        // returns null for the whole file. Every cell is stored as a string.
                        for (int j = 0; j < columnCount; j++)
                        {
                            dr[j] = aryLine[j];
                        }
                        dt.Rows.Add(dr);
                    }
                }
                // The sort is set only when at least one data row was read. It applies to
                // DefaultView only: dt.Rows stay in file order, so callers wanting ascending order
                // by the first column must read DefaultView.
                if (aryLine != null && aryLine.Length > 0)
                {
                    dt.DefaultView.Sort = tableHead[0] + " " + "asc";
                }
                sr.Close();
                fs.Close();
                return dt;

            }
            catch (Exception ex)
            {
                // Any read or parse error is logged, and null is returned instead of a partial
                // table.
                Logger.GetRoot().Error("读取csv文件出错\r\n" + ex);
                return null;
            }
        }

        public void Stop()
        {
            if (_monthThread == null) return;
            _monthThread.Abort();
            _monthThread = null;
        }

        /// <summary>
        /// Each line, header included, ends with a trailing comma, so every line carries an empty
        /// last field after TradeResult.
        /// </summary>
        public static void WriteCvs(string fileName, string licensePlate, string orderNo, string amount, string tradeTime, string tradeResult)
        {
            if (!File.Exists(fileName))
            {
                FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                StreamWriter strmWriter = new StreamWriter(fs);

                StringBuilder strLine1 = new StringBuilder();
                strLine1.Append("LicensePlate").Append(",")
                .Append("OrderNo").Append(",")
                .Append("Amount").Append(",")
                .Append("TradeTime").Append(",")
                .Append("TradeResult").Append(",");
                strmWriter.WriteLine(strLine1);

                strmWriter.Flush();//清空缓存到文件  
                strmWriter.Close();//从内存中释放对象  
                fs.Close();
            }

            // Opened in append mode, and each call opens and closes the file, so records from
            // repeated calls pile up in order.
            StreamWriter sw = new StreamWriter(fileName, true, System.Text.Encoding.Default);
            StringBuilder strLine = new StringBuilder();
            strLine.Append(licensePlate).Append(",")
            .Append(orderNo).Append(",")
            .Append(amount).Append(",")
            .Append(tradeTime).Append(",")
            .Append(tradeResult).Append(",");
            sw.WriteLine(strLine);

            sw.Flush();//清空缓存到文件  
            sw.Close();//从内存中释放对象

        }
    }
}
