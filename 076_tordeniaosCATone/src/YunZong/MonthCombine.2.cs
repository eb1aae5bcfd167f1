using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.CATone.YunZong
{
    /// <summary>
    /// Background job that, on the 2nd of each month, merges every log file whose name starts with
    /// 云纵 into one CSV for the month.
    /// </summary>
    public  class MonthCombine
    {
        private static Thread _monthThread = null;
        static readonly MonthCombine Host;
        
        /// <summary>
        /// 报表生成的目录
        /// </summary>
        public static readonly string ReportDir;
        /// <summary>
        /// 查询的日志文件
        /// </summary>
        private static readonly string SelectPath;
        /// <summary>
        /// Set once the merge has run on the 2nd and cleared on any other day. This keeps the merge
        /// to one run per month, even though the loop wakes every 5 seconds.
        /// </summary>
        private static bool _isCombine;
        static MonthCombine()
        {
            Host = new MonthCombine();
            ReportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            SelectPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            _isCombine = false;
        }
        public static MonthCombine Create()
        {
            return Host;
        }
        /// <summary>
        /// The thread is created only once. Calling Run a second time while it exists calls Start
        /// again, which throws ThreadStateException.
        /// </summary>
        public void Run()
        {
            if (!Directory.Exists(ReportDir))
                Directory.CreateDirectory(ReportDir);
            if (_monthThread == null)
            {
                _monthThread = new Thread(MonthCombineLog);
            }
            _monthThread.IsBackground = true;
            _monthThread.Start();
        }

        /// <summary>
        /// 定时检测日期，每月2号合并云纵交易统计文件
        /// </summary>
        static void MonthCombineLog()
        {
            while (true)
            {
                Thread.Sleep(5 * 1000);
                var day = DateTime.Now.Day;
                //每月2号把云纵的交易记录合并到一个文件里面
                if (day == 2 && !_isCombine)
                {
                    try
                    {
                        Logger.GetRoot().Info("准备合并交易统计文件...");
                        List<string> fileList = new List<string>();
                        DirectoryInfo selectDicInfo = new DirectoryInfo(SelectPath);
                        Logger.GetRoot().Info("云纵合并统计文件的路径：" + SelectPath);
                        foreach (FileInfo fInfo in selectDicInfo.GetFiles())
                        {
                            // Substring(0, 2) throws for a file name shorter than two characters.
                            // The catch below then aborts the whole merge, and _isCombine stays
                            // false, so it retries 5 seconds later.
                            if ((fInfo.ToString().Substring(0, 2) == "云纵"))
                            {
                                fileList.Add(fInfo.FullName);
                                Logger.GetRoot().Info("以云纵为开头的文件路径：" + fInfo.FullName);
                            }
                        }
                        CombineData(fileList);
                        // _isCombine is set only after CombineData returns. CombineData catches
                        // its own errors, though, so a partly failed merge is still marked as
                        // done.
                        _isCombine = true;
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().ErrorFormat("合并交易统计文件发生异常:{0}",e.StackTrace);
                    }
                }
                else if (day != 2)
                {
                    _isCombine = false;
                }
            }
        }
        /// <summary>
        /// 合并csv文件
        /// </summary>
        /// <param name="fileList"></param>

        public static void CombineData(List<string> fileList)
        {
            try
            {
                DataTable dataTable = new DataTable();
                foreach (string fileStr in fileList)
                {
                    //将CSV文件读取为DataTable
                    dataTable = OpenCsv(fileStr);
                    foreach (DataRow row in dataTable.Rows)
                    {
                        var licensePlate = row["LicensePlate"].ToString();
                        var orderNo = row["OrderNo"].ToString();
                        var amount = row["Amount"].ToString();
                        var tradeTime = row["TradeTime"].ToString();
                        var tradeResult = row["TradeResult"].ToString();
                        // The output goes in the same log folder, and its name starts with the
                        // year, not with 云纵, so the scan above does not pick it up again. The
                        // month is not zero padded, so January 2024 gives "20241月云纵.csv".
                        WriteCvs(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"log\") + DateTime.Now.Year.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Month.ToString(System.Globalization.CultureInfo.InvariantCulture) + "月云纵.csv", licensePlate,
                            orderNo, amount, tradeTime, tradeResult);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("云纵合并交易统计文件失败的原因：" + e);
            }
        }

        /// <summary>
        /// Reads a GBK CSV whose first line becomes the column names. It splits on plain commas
        /// with no quote handling, and returns null on any error.
        /// </summary>
        public static DataTable OpenCsv(string filePath)
        {
            try
            {
                FileStream fs = new FileStream(filePath, System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
                //GetEncoding(936)为读取中文，否则会出现乱码
                Encoding encoding = System.Text.Encoding.GetEncoding("GBK");
                DataTable dataSource = new DataTable();
                StreamReader sr = new StreamReader(fs, encoding);

                string strLine = "";
                string[] aryLine = null;
                string[] tableHead = null;
                int columnCount = 0;
                bool IsFirst = true;
                while ((strLine = sr.ReadLine()) != null)
                {
                    if (IsFirst == true)
                    {
                        tableHead = strLine.Split(',');
                        IsFirst = false;
                        columnCount = tableHead.Length;
                        //创建列
                        for (int i = 0; i < columnCount; i++)
                        {
                            DataColumn dc = new DataColumn(tableHead[i]);
                            dataSource.Columns.Add(dc);
                        }
                    }
                    else
                    {
                        aryLine = strLine.Split(',');
                        DataRow dr = dataSource.NewRow();
                        // Only the first columnCount fields are copied, so extra fields are
                        // dropped. A row with fewer fields throws IndexOutOfRange, and the whole
                        // file then yields null.
                        for (int j = 0; j < columnCount; j++)
                        {
                            dr[j] = aryLine[j];
                        }
                        dataSource.Rows.Add(dr);
                    }
                }
                // The sort is set only on DefaultView. CombineData iterates Rows, so the order of
                // the merged rows is the file order.
                if (aryLine != null && aryLine.Length > 0)
                {
                    //默认按第1列时间排序
                    dataSource.DefaultView.Sort = tableHead[0] + " asc";
                }

                sr.Close();
                fs.Close();
                return dataSource;
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("读取csv文件出错\r\n" + e);
                return null;
            }
        }
        /// <summary>
        /// Abort is the only way the endless loop ends. After Stop, Run builds a new thread.
        /// </summary>
        public void Stop()
        {
            if(_monthThread==null) return;
            _monthThread.Abort();
            _monthThread = null;
        }
        /// <summary>
        /// 写入csv
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="licensePlate"></param>
        /// <param name="orderNo"></param>
        /// <param name="amount"></param>
        /// <param name="tradeTime"></param>
        public static void WriteCvs(string fileName, string licensePlate, string orderNo, string amount, string tradeTime,string tradeResult)
        {
            // The header is written only when the file is new. Like every data row, it ends with a
            // trailing comma, which gives an extra empty column.
            if (!File.Exists(fileName))
            {
                FileStream fss = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                StreamWriter sww = new StreamWriter(fss);
                var csvTitleStrB = new StringBuilder();
                csvTitleStrB.Append("LicensePlate").Append(",").
                    Append("OrderNo").Append(",").
                    Append("Amount").Append(",").
                    Append("TradeTime").Append(",").
                    Append("TradeResult").Append(",");
                sww.WriteLine(csvTitleStrB);
                sww.Flush();
                //关闭文件
                sww.Close();
                fss.Close();
            }

            //创建一个文件流    
            StreamWriter sw = new StreamWriter(fileName, true, Encoding.Default);
            var csvStrB = new StringBuilder();
            csvStrB.Append(licensePlate).Append(",").
                    Append(orderNo).Append(",").
                    Append(amount).Append(",").
                    Append(tradeTime).Append(",").
                    Append(tradeResult).Append(",");
            sw.WriteLine(csvStrB);
            sw.Flush();
            sw.Close();
        }
    }
}
