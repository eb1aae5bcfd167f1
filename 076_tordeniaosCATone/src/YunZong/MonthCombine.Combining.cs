/*
 * Runs a background check that, on the 2nd of each month, merges the transaction CSV files
 * prefixed 云纵 into one monthly CSV in the log folder. The static constructor sets the folders and
 * the _isCombine flag, which MonthCombineLog uses to avoid repeating the merge on the same day.
 * CombineData reads each source through OpenCsv and appends rows through WriteCvs to the path from
 * MonthFilePath.
 */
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
    public  partial class MonthCombine
    {
        private static Thread _monthThread = null;
        static MonthCombine()
        {
            Host = new MonthCombine();
            // Both folders sit under the application base directory, and SelectPath is the same
            // log folder that MonthFilePath writes into.
            ReportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            SelectPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            _isCombine = false;
        }

        /// <summary>
        /// 定时检测日期，每月2号合并云纵交易统计文件
        /// </summary>
        static void MonthCombineLog()
        {
            // This loop never returns, so it must run on its own thread; each pass waits 5 seconds
            // before checking the date.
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
                            // Each file is matched on the first two characters of the FileInfo's
                            // string form. The monthly output name begins with year digits, not
                            // 云纵.
                            if ((fInfo.ToString().Substring(0, 2) == "云纵"))
                            {
                                fileList.Add(fInfo.FullName);
                                Logger.GetRoot().Info("以云纵为开头的文件路径：" + fInfo.FullName);
                            }
                        }
                        // The merge rebuilds the monthly file from the source logs, so an earlier
                        // output for this month is removed first.
                        var monthFile = MonthFilePath();
                        if (File.Exists(monthFile))
                            File.Delete(monthFile);
                        CombineData(fileList);
                        // CombineData logs its own exceptions without rethrowing, so this flag is
                        // set even after a failed merge. Only errors while listing or deleting
                        // leave it false, and those retry every 5 seconds on the 2nd.
                        _isCombine = true;
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().ErrorFormat("合并交易统计文件发生异常:{0}",e.StackTrace);
                    }
                }
                else if (day != 2)
                {
                    // Clearing the flag on any other day lets the next month's 2nd merge again.
                    _isCombine = false;
                }
            }
        }
        /// <summary>
        /// The merged file of the current month, which CombineData writes and the merge deletes
        /// first.
        /// </summary>
        private static string MonthFilePath()
        {
            // Year and month are appended unpadded, so month 3 gives the year digits followed by
            // 3月云纵.csv.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"log\") + DateTime.Now.Year.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Month.ToString(System.Globalization.CultureInfo.InvariantCulture) + "月云纵.csv";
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
                    if (dataTable == null)
                        continue;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        // A row lacking one of these five columns throws, which ends the whole
                        // merge at the catch below, so files not yet read stay out of the month
                        // file.
                        var licensePlate = row["LicensePlate"].ToString();
                        var orderNo = row["OrderNo"].ToString();
                        var amount = row["Amount"].ToString();
                        var tradeTime = row["TradeTime"].ToString();
                        var tradeResult = row["TradeResult"].ToString();
                        // WriteCvs is called once per row with the same path, so rows accumulate
                        // in file-list order, then row order.
                        WriteCvs(MonthFilePath(), licensePlate,
                            orderNo, amount, tradeTime, tradeResult);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("云纵合并交易统计文件失败的原因：" + e);
            }
        }
    }
}
