/*
 * Shows self-service log records in a window and reprints a receipt for the record whose image is
 * clicked. Records with InOut 0 get a coin receipt built from the coin counts stored in the
 * record. All other records get their stored JSON print text replayed line by line. Both paths
 * look up the device for the configured terminal number before printing, write a timestamped log
 * entry, and then print only when the printer reports Normal.
 */
using TordeNia.Common.Log;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.Models;
using TordeNia.Touch.UI.UserControls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// MakeUp.xaml 的交互逻辑
    /// </summary>
    public partial class MakeUp : Window
    {
        public MakeUp(IEnumerable<Model_Park_SelfServiceLog> parkLog)
        {
            InitializeComponent();
            // Bound newest first by OpDateTime.
            this.DataContext = parkLog.OrderByDescending(t => t.OpDateTime);
        }
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Refreshed on every click before printing; the coin receipt reads its WorkName for the
        /// footer line.
        /// </summary>
        private Model_SelfServiceDevice _modelDevice;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            if (img == null)
                return;
            // The record comes from the clicked image's Tag; a null Tag goes to the else branch
            // and returns there after the device lookup.
            Model_Park_SelfServiceLog log = img.Tag as Model_Park_SelfServiceLog;
            if (log != null && log.InOut == 0)
            {
                string wsNo = ConfigurationManager.AppSettings["wsNo"];
                _modelDevice = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                int strYuan = Convert.ToInt32(log.Coin_Out_1);
                // Each _2 field is treated as the count after the operation, so the difference is
                // the number added: Coin_Out_1 = 10 and Coin_Out_1_2 = 25 give strYuan 10 and
                // strYuanQu 15.
                int strYuanQu = Convert.ToInt32(log.Coin_Out_1_2) - strYuan;
                int strJiao = Convert.ToInt32(log.Coin_Out_05);
                int strJiaoQu = Convert.ToInt32(log.Coin_Out_05_2) - strJiao;
                this.SetPrint(strYuan, strYuanQu, strJiao, strJiaoQu, log.OpDateTime);
            }
            else
            {
                string wsNo = ConfigurationManager.AppSettings["wsNo"];
                _modelDevice = new ServiceFactory().CreateDataService().FindSelfDevice(wsNo);
                if (log == null)
                    return;
                this.SetPrint(log.PrintStr);
            }
        }

        private void SetPrint(string printStr)
        {
            // Null or empty print text shows a message box and prints nothing.
            if (string.IsNullOrEmpty(printStr))
            {
                ShowMessageBox("没有打印数据！");
                return;
            }
            // The text is logged before the printer check, so it is recorded even when nothing
            // gets printed.
            Log(printStr);
            var stat = CeShiCommControl.CheckPrinterState();
            //打印机状态：
            //0-设备未连接；
            //1-连接中，但不是打印机，
            //2-正常
            //3-打印机脱机(前提必须是：打印机)
            //-1-打印机缺纸脱机(前提必须是：打印机)
            if (stat != CeShiCommControl.StateCode.Normal)
            {
                // A printer that is not Normal ends the reprint silently, with no message to the
                // user.
                return;
            }
            // The stored text must be a JSON array of PrintModel; each entry is written with its
            // own Text and Position.
            List<PrintModel> list = JsonConvert.DeserializeObject<List<PrintModel>>(printStr);
            foreach (PrintModel printModel in list)
            {
                CeShiCommControl.WriteLine(printModel.Text, printModel.Position);
            }
            // Five blank rows are fed before the cut.
            CeShiCommControl.NewRow(5);
            CeShiCommControl.CutPaper();
        }

        private void SetPrint(int strYuan, int strYuanQu, int strJiao, int strJiaoQu, string strTime)
        {
            Log("存钱维护操作：1元  原有：" + strYuan + "枚,存入：" + strYuanQu + "枚,现有：" + (strYuan + strYuanQu) + "枚,5角  原有：" + strJiao + "枚,存入：" + strJiaoQu + "枚,现有：" + (strJiao + strJiaoQu) + "枚");
            var stat = CeShiCommControl.CheckPrinterState();
            //打印机状态：
            //0-设备未连接；
            //1-连接中，但不是打印机，
            //2-正常
            //3-打印机脱机(前提必须是：打印机)
            //-1-打印机缺纸脱机(前提必须是：打印机)
            if (stat != CeShiCommControl.StateCode.Normal)
            {
                return;
            }
            var ads = new ServiceFactory().CreateDataService();
            var title = ads.GetTouchAppSetting("ParkTitle");
            CeShiCommControl.WriteLine(title, CeShiCommControl.HorPos.Center);
            CeShiCommControl.WriteLine("硬币找零箱：", CeShiCommControl.HorPos.Center);
            CeShiCommControl.WriteLine("1元  原有：" + strYuan + "枚,存入：" + strYuanQu + "枚,现有：" + (strYuan + strYuanQu) + "枚");
            CeShiCommControl.WriteLine("5角  原有：" + strJiao + "枚,存入：" + strJiaoQu + "枚,现有：" + (strJiao + strJiaoQu) + "枚");
            // Half-yuan coins count 0.5 each: 10 one-yuan and 4 half-yuan coins give 12 yuan
            // originally, and adding 15 and 6 gives 18 more, for a total of 30.
            CeShiCommControl.WriteLine("金额 原有：" + (strYuan + strJiao * 0.5) + "元,存入：" + (strYuanQu + strJiaoQu * 0.5) + "元,现有：" + (strYuan + strJiao * 0.5 + (strYuanQu + strJiaoQu * 0.5)) + "元");
            CeShiCommControl.PrintLine();
            CeShiCommControl.WriteLine("操作时间：" + strTime);
            CeShiCommControl.PrintLine();
            // Uses the device fetched in the click handler.
            CeShiCommControl.WriteLine("收款自助机名称：" + _modelDevice.WorkName, CeShiCommControl.HorPos.Center);
            CeShiCommControl.NewRow(5);
            CeShiCommControl.CutPaper();
        }

        private static void Log(string arg)
        {
            // The timestamp, with milliseconds, comes first with no separator before the message,
            // and the line ends with CRLF.
            string log = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The local string named log hides the static field here, so the field is reached
            // through the class name.
            MakeUp.log.Write(log);
        }

        private void ShowMessageBox(string content)
        {
            // Dispatcher.Invoke runs the dialog on the UI thread and blocks until it returns.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ShowText mb = new ShowText(content);
                HwndSource source = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (source != null)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(mb);
                    // Giving the dialog this window's HWND as owner keeps the modal box above this
                    // window; when no HwndSource is found, it opens without an owner.
                    helper.Owner = source.Handle;
                }
                mb.ShowDialog();
            }));

        }
    }
}
