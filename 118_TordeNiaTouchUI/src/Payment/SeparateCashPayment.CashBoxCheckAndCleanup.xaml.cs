/*
 * Decides whether the self-service machine's cash box may take cash for a separate cash payment,
 * and resets the page when it is cleaned up. FaZhi reads the machine number from app settings,
 * loads that device's record through the data service, and checks coin and note counts first
 * against hard limits and then against alert thresholds. When a check trips, it writes a notice
 * row to Pub_MonNotice, and for alert thresholds also an event record. SqlQuote escapes the values
 * placed inside those SQL literals. PageCleanup runs PayDispe, logs, then Init.
 */
using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch;
using TordeNia.Touch.Common;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Common.Log;
 
namespace TordeNia.Touch.UI.Payment
{
    /// <summary>
    /// SeparateCashPayment.xaml 的交互逻辑
    /// </summary>
    public partial class SeparateCashPayment : Page
    {
        /// <summary>
        /// One log instance is created when the class is first used and is shared by every page
        /// instance.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();

        /// <summary>
        /// Returns an empty string for null, and otherwise doubles each apostrophe so the value
        /// stays inside a single-quoted SQL literal; for example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlQuote(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 检查钱箱：返回0代表钱币不足，1代表钱币已满，3代表可收现金或自助机编号配置错误
        /// </summary>
        private int FaZhi()
        {
            string wsNo = ConfigurationManager.AppSettings["wsNo"];
            // A null result means no device record matches the configured wsNo, which is reported
            // as a configuration error.
            var Model_Device = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
            if (Model_Device == null)
            {
                ShowMessageBox("自助机编号配置错误");
                return 3;
            }
            // The shortage check runs before the full check, so a box that is short on one coin
            // and over the limit on another returns 0 and writes only the shortage notice.
            if ((Model_Device.Coin_Out_1 < Model_Device.Coin_Out_L_1) || (Model_Device.Coin_Out_05 < Model_Device.Coin_Out_L_05))
            {
                string strNotic = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，钱币不足,不能收现金','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
                bool d_Device = new ServiceFactory().CreateDataService().ExcuteSqlTxt(strNotic);
                return 0;
            }
            // The three note counts are summed and cast to short before comparing with Cash_In_U;
            // for example, 3 + 4 + 5 = 12 notes against a limit of 10 returns 1.
            if ((Model_Device.Coin_Out_1 > Model_Device.Coin_Out_U_1) || (Model_Device.Coin_Out_05 > Model_Device.Coin_Out_U_05) || ((short)(Model_Device.Cash_In_20 + Model_Device.Cash_In_10 + Model_Device.Cash_In_5) > Model_Device.Cash_In_U))
            {
                string strNotic = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，钱币已满，不能收现金','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
                bool d_Device = new ServiceFactory().CreateDataService().ExcuteSqlTxt(strNotic);
                return 1;
            }
            // This point is reached only when every count is within its hard limits, so the alert
            // checks below record events but still end in a return of 3.
            Model_Park_SelfServiceEvent ppse = new Model_Park_SelfServiceEvent();
            ppse.Source = "钱箱";
            ppse.WorkStationNo = ConfigurationManager.AppSettings["wsNo"];
            ppse.Type1 = 2;
            ppse.Type2 = 19;
            ppse.CDateTime = DateTime.Now;
            bool boolEvent = false;
            string strEvent = "";
            // The four alert checks are independent, and each one overwrites Description and
            // strEvent. When several thresholds are crossed, only the last match is stored, so the
            // five-jiao checks win over the one-yuan ones.
            if (Model_Device.Coin_Out_1 < Model_Device.MinAlertValue_1)
            {
                ppse.Description = "编号：" + Model_Device.WorkStationNo + "，名称：" + Model_Device.WorkName + "自助机，一元硬币找零箱低于警戒值";
                boolEvent = true;
                strEvent = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，一元硬币找零箱低于警戒值','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
            }
            if (Model_Device.Coin_Out_1 > Model_Device.MaxAlertValue_1)
            {
                ppse.Description = "编号：" + Model_Device.WorkStationNo + "，名称：" + Model_Device.WorkName + "自助机，一元硬币找零箱超过警戒值";
                boolEvent = true;
                strEvent = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，一元硬币找零箱超过警戒值','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
            }
            if (Model_Device.Coin_Out_05 < Model_Device.MinAlertValue_05)
            {
                ppse.Description = "编号：" + Model_Device.WorkStationNo + " 名称：" + Model_Device.WorkName + "自助机，5角硬币找零箱低于警戒值";
                boolEvent = true;
                strEvent = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，5角硬币找零箱低于警戒值','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
            }
            if (Model_Device.Coin_Out_05 > Model_Device.MaxAlertValue_05)
            {
                ppse.Description = "编号：" + Model_Device.WorkStationNo + " 名称：" + Model_Device.WorkName + "自助机，5角硬币找零箱超过警戒值";
                boolEvent = true;
                strEvent = "Insert Into Pub_MonNotice(DevNo, Type, Description, Flag, CDateTime)values('13_" + SqlQuote(Model_Device.DeviceID) + "','1','" + "编号：" + SqlQuote(Model_Device.WorkStationNo) + "，名称：" + SqlQuote(Model_Device.WorkName) + "自助机，5角硬币找零箱超过警戒值','0','" + SqlQuote(System.DateTime.Now.ToString()) + "')";
            }
            if (boolEvent)
            {
                // The event record is inserted before the notice row, and neither result changes
                // the return value.
                bool ev = new ServiceFactory().CreateDataService().insertPark_Event(ppse);
                if (!string.IsNullOrEmpty(strEvent))
                {
                    bool d_Device_Event = new ServiceFactory().CreateDataService().ExcuteSqlTxt(strEvent);
                }
            }
            // 3 means cash can be taken, and it is the same value returned when the device record
            // is missing.
            return 3;
        }
 
        /// <summary>
        /// The steps run in a fixed order: PayDispe first, then the log line, with Init running
        /// last.
        /// </summary>
        private void PageCleanup(object sender, RoutedEventArgs e)
        {
            PayDispe();
            Log("现金页面清理");
            Init();
        }
    }
}
