/*
 * Lets an operator record coins added to the machine's change box. On load, the device record for
 * the configured workstation number fills in the current 1-yuan and 5-jiao counts, and the key and
 * text handlers keep the total boxes current and warn about capacity. The save button checks
 * capacity and input and asks for confirmation. PrintAndSave then writes a log record and the new
 * device counts, appending a line to a text file when either database call fails, and prints a
 * receipt. _modelDevice is loaded once and read by every later step.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch.Models;
using TordeNia.Touch.Serial;
using System.Configuration;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Common.Log;
namespace TordeNia.Touch.UI.Maintain
{
    /// <summary>
    /// SaveMoney.xaml 的交互逻辑
    /// </summary>
    public partial class SaveMoney : Window
    {
        private static readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Device record loaded in Window_Loaded; the capacity checks, the save and the receipt all
        /// read it, and PrintAndSave overwrites its coin counts.
        /// </summary>
        Model_SelfServiceDevice _modelDevice;
        public SaveMoney()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// resYuan and resJiao are the coin counts being deposited, while the current counts are
        /// read again from txtyuan and txt5Jiao. Returns true only when every step finishes, and
        /// the caller closes the window only on true.
        /// </summary>
        private bool PrintAndSave(int resYuan, int resJiao)
        {
            try
            {
                //记录IO记录
                Model_Park_SelfServiceLog modelLog = new Model_Park_SelfServiceLog()
                {
                    Cash_In_20 = _modelDevice.Cash_In_20 ?? 0,
                    Cash_In_20_2 = _modelDevice.Cash_In_20 ?? 0,
                    Cash_In_10 = _modelDevice.Cash_In_10 ?? 0,
                    Cash_In_10_2 = _modelDevice.Cash_In_10 ?? 0,
                    Cash_In_5 = _modelDevice.Cash_In_5 ?? 0,
                    Cash_In_5_2 = _modelDevice.Cash_In_5 ?? 0,
                    Coin_Out_1 = (short)Convert.ToInt32(txtyuan.Text),
                    Coin_Out_05 = (short)Convert.ToInt32(txt5Jiao.Text),
                    Coin_Out_1_2 = (short)(Convert.ToInt32(txtyuan.Text) + resYuan),
                    Coin_Out_05_2 = (short)(Convert.ToInt32(txt5Jiao.Text) + resJiao),
                    InOut = 0
                };
                // The record holds each coin count before the deposit (Coin_Out_1, Coin_Out_05)
                // and after it (the _2 fields). With 30 one-yuan coins held and 10 deposited,
                // Coin_Out_1 is 30 and Coin_Out_1_2 is 40.
                var flag = new ServiceFactory().CreateDataService().insertPark_Log(modelLog);
                // When the insert reports failure, an equivalent SQL insert line is written to
                // UpDate/UDate.txt; the create and append branches write the same text.
                if (flag == false)
                {
                    if (!File.Exists(@"UpDate/UDate.txt"))
                    {
                        //创建文件
                        var fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                        var w = new StreamWriter(fs);
                        w.WriteLine("insert into Park_SelfServiceLog(WorkStationNo,"
   + "OpDateTime ,Coin_Out_1 ,Coin_Out_05,"
   + "Coin_Out_1_2 ,Coin_Out_05_2) values ('"
   + _modelDevice.WorkStationNo + "','"
   + System.DateTime.Now + "','"
   + txtyuan.Text + "','"
   + txt5Jiao.Text + "','"
   + (Convert.ToInt32(txtyuan.Text) + resYuan) + "','"
   + (Convert.ToInt32(txt5Jiao.Text) + resJiao) + "')");
                        w.Close();
                        fs.Close();
                    }
                    else
                    {
                        var fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                        var w = new StreamWriter(fs);
                        w.WriteLine("insert into Park_SelfServiceLog(WorkStationNo,"
                                    + "OpDateTime ,Coin_Out_1 ,Coin_Out_05,"
                                    + "Coin_Out_1_2 ,Coin_Out_05_2) values ('"
                                    + _modelDevice.WorkStationNo + "','"
                                    + System.DateTime.Now + "','"
                                    + txtyuan.Text + "','"
                                    + txt5Jiao.Text + "','"
                                    + (Convert.ToInt32(txtyuan.Text) + resYuan) + "','"
                                    + (Convert.ToInt32(txt5Jiao.Text) + resJiao) + "')");
                        w.Close();
                        fs.Close();
                    }

                }
                //更新设备状态记录
                _modelDevice.Coin_Out_05 = (short)(Convert.ToInt32(txt5Jiao.Text) + resJiao);
                _modelDevice.Coin_Out_1 = (short)(Convert.ToInt32(txtyuan.Text) + resYuan);
                // The in-memory device counts are set before UpdateDevice, so they hold the new
                // totals even when the update fails.
                var fl = new ServiceFactory().CreateDataService().UpdateDevice(_modelDevice);
                // A failed update appends a tag line with the new counts, such as
                // SelfServiceDevice_UpdateDevice_cun,Coin_Out_05=50,Coin_Out_1=40, instead of SQL.
                if (fl == false)
                {
                    if (!File.Exists(@"UpDate/UDate.txt"))
                    {
                        //创建文件
                        var fs = new FileStream(@"UpDate/UDate.txt", FileMode.Create, FileAccess.Write);
                        var w = new StreamWriter(fs);
                        w.WriteLine("SelfServiceDevice_UpdateDevice_cun,Coin_Out_05="
                                    + (short)(Convert.ToInt32(txt5Jiao.Text) + resJiao)
                                    + ",Coin_Out_1="
                                    + (short)(Convert.ToInt32(txtyuan.Text) + resYuan));
                        w.Close();
                        fs.Close();
                    }
                    else
                    {
                        var fs = new FileStream(@"UpDate/UDate.txt", FileMode.Append, FileAccess.Write);
                        var w = new StreamWriter(fs);
                        w.WriteLine("SelfServiceDevice_UpdateDevice_cun,Coin_Out_05="
                                    + (short)(Convert.ToInt32(txt5Jiao.Text) + resJiao)
                                    + ",Coin_Out_1="
                                    + (short)(Convert.ToInt32(txtyuan.Text) + resYuan));
                        w.Close();
                        fs.Close();
                    }
                }
                var vans = ConfigurationManager.AppSettings["wsNo"];
                // The text boxes still show the pre-deposit counts, so the receipt gets the
                // original and the deposited counts separately and SetPrint adds them.
                SetPrint(Convert.ToInt32(txtyuan.Text), 
                    Convert.ToInt32(txtyuanCun.Text),
                    Convert.ToInt32(txt5Jiao.Text),
                    Convert.ToInt32(txt5JiaoCun.Text),
                    vans);
            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing, the data service, the file or the printer,
                // ends here with the same input-format message. Writes made before it are not
                // undone, and the deposit boxes are reset to 0.
                Log(ex.StackTrace);
                ShowMessageBox("输入格式错误！");
                txt5JiaoCun.Text = "0";
                txtyuanCun.Text = "0";
                txtConCun.Text = "0";
                return false;
            }
            return true;
        }

        public void ShowMessageBox(string shTxt)
        {
            // Dispatcher.Invoke runs the dialog on the window's UI thread, so callers on any
            // thread can use this, and it blocks until the dialog closes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                var showText = new ShowText(shTxt);
                // Making this window the owner keeps the message dialog above it.
                if (PresentationSource.FromDependencyObject(this) is System.Windows.Interop.HwndSource hwndSource)
                    new System.Windows.Interop.WindowInteropHelper(showText) { Owner = hwndSource.Handle };
                showText.ShowDialog();
            }));
        }

        private bool ShowConfirmBox(string content)
        {
            var textWindow = new OpinionText(content);
            if (PresentationSource.FromDependencyObject(this) is System.Windows.Interop.HwndSource hwndSource)
                new System.Windows.Interop.WindowInteropHelper(textWindow) { Owner = hwndSource.Handle };
            // ShowDialog returns bool?, and only an explicit false counts as a cancel, so a null
            // result is treated as confirmed.
            if (textWindow.ShowDialog() == false)
            {
                return false;
            }

            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads the workstation number from app settings and loads that device record; any
                // exception is swallowed, leaving the boxes unfilled.
                var ww = ConfigurationManager.AppSettings["wsNo"];
                _modelDevice = new ServiceFactory().CreateDataService().FindSelfDevice(ww);

                // With no device found, _modelDevice stays null and the window stays open with its
                // boxes unfilled.
                if (_modelDevice == null)
                {
                    ShowMessageBox("自助机编号配置错误");
                    return;
                }

                txt5Jiao.Text = _modelDevice.Coin_Out_05.ToString();
                txtyuan.Text = _modelDevice.Coin_Out_1.ToString();
                // Total value in yuan: 40 five-jiao coins and 30 one-yuan coins give 40*0.5+30 =
                // 50.
                txtCon.Text = ((_modelDevice.Coin_Out_05 * 0.5) + _modelDevice.Coin_Out_1).ToString();

            }
            catch
            {
            }


        }

        private void txtyuan_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Recomputes the current total on each key release; when a box is empty or not a
                // whole number, the format message appears instead.
                txtCon.Text = (Convert.ToInt32(txt5Jiao.Text) * 0.5 + Convert.ToInt32(txtyuan.Text)).ToString();
            }
            catch
            {
                ShowMessageBox("输入格式错误！");
            }
        }

        private void txt5Jiao_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Same total as in txtyuan_KeyUp, so editing either count keeps txtCon current.
                txtCon.Text = (Convert.ToInt32(txt5Jiao.Text) * 0.5 + Convert.ToInt32(txtyuan.Text)).ToString();
            }
            catch
            {
                ShowMessageBox("输入格式错误！");
            }
        }

        /// <param name="strYuan">当前钱币量</param>
        /// <param name="strYuanQu">存入钱币量</param>
        private void SetPrint(int strYuan, int strYuanQu, int strJiao, int strJiaoQu,string vans)
        {
            // The log line is written before the printer check, so it is kept even when nothing
            // prints.
            Log("存钱维护操作：1元  原有：" + strYuan + "枚,存入：" + strYuanQu + "枚,现有：" + (strYuan + strYuanQu) + "枚,5角  原有：" + strJiao + "枚,存入：" + strJiaoQu + "枚,现有：" + (strJiao + strJiaoQu) + "枚");
            // Returns without printing unless the printer reports Good, and the caller still
            // treats the save as done.
            if (CeShiCommControl.CheckPrinterState() != CeShiCommControl.StateCode.Good)
            {
                return;
            }
            var dataService = new ServiceFactory().CreateDataService();
            string strTxt = dataService.GetTouchAppSetting("ParkTitle");
            CeShiCommControl.WriteLine(strTxt, CeShiCommControl.HorPos.Middle);
            CeShiCommControl.WriteLine("硬币找零箱：", CeShiCommControl.HorPos.Middle);
            CeShiCommControl.WriteLine("1元  原有：" + strYuan + "枚,存入：" + strYuanQu + "枚,现有：" + (strYuan + strYuanQu) + "枚");
            CeShiCommControl.WriteLine("5角  原有：" + strJiao + "枚,存入：" + strJiaoQu + "枚,现有：" + (strJiao + strJiaoQu) + "枚");
            // Amounts in yuan: holding 30 one-yuan and 40 five-jiao coins and depositing 10 and 20
            // gives original 50, deposited 20, now 70.
            CeShiCommControl.WriteLine("金额 原有：" + (strYuan + strJiao * 0.5) + "元,存入：" + (strYuanQu + strJiaoQu * 0.5) + "元,现有：" + (strYuan + (strJiao * 0.5) + (strYuanQu + strJiaoQu * 0.5)) + "元");

            CeShiCommControl.WriteLine("操作时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            CeShiCommControl.PrintLine();
            CeShiCommControl.WriteLine("收款自助机名称：" + _modelDevice.WorkName, CeShiCommControl.HorPos.Middle);
            CeShiCommControl.NewRow(5);
            CeShiCommControl.CutPaper();
        }
        private void txtyuanCun_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Parse failures are ignored silently here, since the TextChanged handlers reset a
                // bad box.
                txtConCun.Text = (Convert.ToInt32(txt5JiaoCun.Text) * 0.5 + Convert.ToInt32(txtyuanCun.Text)).ToString();
                // Only warns; the save button is what refuses the deposit. The warning shows when
                // current plus deposited coins pass the limit Coin_Out_U_1, as with 90 + 20 > 100.
                if ((Convert.ToInt32(txtyuan.Text) + Convert.ToInt32(txtyuanCun.Text)) > _modelDevice.Coin_Out_U_1)
                {
                    ShowMessageBox("已经超过硬币箱存储容量");
                }
            }
            catch
            {
            }
        }

        private void txt5JiaoCun_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                txtConCun.Text = (Convert.ToInt32(txt5JiaoCun.Text) * 0.5 + Convert.ToInt32(txtyuanCun.Text)).ToString();
                // Same warning for 5-jiao coins, checked against Coin_Out_U_05.
                if ((Convert.ToInt32(txt5JiaoCun.Text) + Convert.ToInt32(txt5Jiao.Text) > _modelDevice.Coin_Out_U_05))
                {
                    ShowMessageBox("已经超过硬币箱存储容量");
                }
            }
            catch
            {
                
            }
        }

        private static void Log(string arg)
        {
            // Places the timestamp, in yyyy-MM-dd HH:mm:ss.fff form, directly before the message
            // with no separator, and ends with a line break.
            string content = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(content);
        }

        private void txtyuanCun_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Recomputes the deposit total: 20 five-jiao and 10 one-yuan coins give 20*0.5+10
                // = 20.
                txtConCun.Text = (Convert.ToInt32(txt5JiaoCun.Text) * 0.5 + Convert.ToInt32(txtyuanCun.Text)).ToString();
            }
            catch
            {
                // Resets only this box to 0, even when the other deposit box is the one that fails
                // to parse.
                txtyuanCun.Text = "0";
            }
        }

        private void txt5JiaoCun_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                txtConCun.Text = (Convert.ToInt32(txt5JiaoCun.Text) * 0.5 + Convert.ToInt32(txtyuanCun.Text)).ToString();
            }
            catch
            {
                // Mirrors txtyuanCun_TextChanged, resetting only the 5-jiao deposit box.
                txt5JiaoCun.Text = "0";
            }
        }

        private void BtnCaseSave_OnClick(object sender, RoutedEventArgs e)
        {
            // The capacity checks come before TryParse, and Convert.ToInt32 throws on text that is
            // not a number. Any such exception is caught here and shown as an input-format error.
            try
            {
                // Each limit applies to current plus deposited coins, and the first limit exceeded
                // stops the save.
                if (Convert.ToInt32(txt5JiaoCun.Text) + Convert.ToInt32(txt5Jiao.Text) > _modelDevice.Coin_Out_U_05)
                {
                    ShowMessageBox("已经超过硬币箱存储容量");
                    return;
                }

                if (Convert.ToInt32(txtyuan.Text) + Convert.ToInt32(txtyuanCun.Text) > _modelDevice.Coin_Out_U_1)
                {
                    ShowMessageBox("已经超过硬币箱存储容量");
                    return;
                }
            }
            catch (Exception ex)
            {
                Log(ex.StackTrace);
                ShowMessageBox("输入格式错误！");
                return;
            }

            // Both deposit boxes hold numbers here, since the checks above refuse any other text.
            int input5Jiao = -1;
            int input1Yuan = 0;
            // Convert.ToInt32 above accepts a leading minus sign, so negative counts get past the
            // capacity checks and are refused here.
            if (int.TryParse(txt5JiaoCun.Text, out input5Jiao) && int.TryParse(txtyuanCun.Text, out input1Yuan))
            {
                if (input5Jiao < 0 || input1Yuan < 0)
                {
                    ShowMessageBox("输入格式错误！");
                    txt5JiaoCun.Text = "0";
                    txtyuanCun.Text = "0";
                    txtConCun.Text = "0";
                    return;
                }
                // A deposit of zero of both coins is refused without resetting the boxes.
                if (input5Jiao == 0 && input1Yuan == 0)
                {
                    ShowMessageBox("请输入存入金额！");
                    return;
                }
            }
            // Total in yuan: 10 one-yuan and 20 five-jiao coins give 10 + 20*0.5 = 20.
            string prompt = string.Format("确定存入{0}枚一元硬币，{1}枚五角硬币，合计{2}元？", input1Yuan, input5Jiao, input1Yuan + input5Jiao * 0.5);
            if (!ShowConfirmBox(prompt))
            {
                return;
            }
            // The argument order matches PrintAndSave's resYuan then resJiao. On failure the
            // window stays open with the deposit boxes reset.
            if (PrintAndSave(input1Yuan,input5Jiao))
            {
                Close();
            }
        }
    }
}
