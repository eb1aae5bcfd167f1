/*
 * Shows a parking lot's remaining-space count on a two-character RS-485 LED without an arrow, as a
 * zero-padded number with direction and colour settings. Depending on ConnectDevType, the encoded
 * package goes through a camera's 485 passthrough chosen by detection name or configuration.
 * Otherwise it is sent as an X5002 request through the LED's controller, retrying on failure.
 */
using System.Text;
using System.Threading;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Packages;
using System.Configuration;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class NoArrowLed20 : NoArrowLed
    {
        protected override bool SetDisplayCore()
        {
            bool result = false;
            // The width grows with the count: 42 becomes "042" and 1500 becomes "1500"; PadLeft
            // never truncates, so values above 99999 send more than five digits.
            int displen = 3;
            if (this.Remain > 9999)
            {
                displen = 5;
            }
            else if (this.Remain > 999)
            {
                displen = 4;
            }

            Led20RS485ReqPackage ldp = new Led20RS485ReqPackage(displen);
            ldp.NodePlace = SubAddress;
            ldp.PosAndDirect = ArrowDirection.ToString();
            ldp.Color = (byte)ArrowColor;
            ldp.DisplayText = this.Remain.ToString().PadLeft(displen, '0');

            byte[] data = ldp.GetData();
            Log.Debug(string.Format("准备无箭头2字屏RS485透传：ControllerNo={5},Name={0}.SubAddress={1},ArrowDirection={2},ArrowColor={3},Remain={4}......", this.Name, this.SubAddress, this.ArrowDirection, this.ArrowColor, this.Remain, this.ControllerNo));

            // ZS devices are tried first; after that the DeviceType app setting picks the camera
            // path, and any unlisted value leaves result false.
            if (ConnectDevType == 1)//连接摄像机透传
            {
                if (DetectionDevName == "ZS")  //浙视7寸485大屏
                {
                    result = ZhenShiHanddler.Instance().SendBy485(ControllerNo, data);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")//连接大华摄像机透传
                {
                    result = Video485.dh.Video485strapper.SetPlay(ControllerNo, data);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")//连接海康摄像机透传
                {
                    result = Video485.hk.Video485strapper.SetPlay(ControllerNo, data);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")//连接华星摄像机透传
                {
                    result = Video485.hx.Video485strapper.SetPlay(ControllerNo, data, 0);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")//连接宇视摄像机透传
                {
                    result = ZhenShiParkingHanddler.Instance().SendBy485(ControllerNo, data);
                }
            }
            else
            {
                var req = new X5002ReqPackage();
                req.ComData = data;
                req.DestAddr = this.Address;

                // Without a controller nothing is sent and the method returns false.
                if (this.Controller != null)
                {
                    // The data is decoded only to show it in the log messages.
                    string DataData = Encoding.UTF8.GetString(data);
                    int i = 0;

                    // This makes at most three attempts (i = 0, 1, 2) and stops at the first
                    // non-null reply; each failure, including the last, waits TransComInterval.
                    while (!result && i <= 2)
                    {
                        var resPackage = this.Controller.SyncSend(req);
                        if (resPackage != null)
                        {
                            result = true;
                            Log.Info(string.Format("数据{0}下发LED[{1}]成功[尝试={2}]", DataData, this.Name, i));
                        }
                        else
                        {
                            Log.Error(string.Format("数据{0}下发LED[{1}]失败[尝试={2}]", DataData, this.Name, i));
                            Thread.Sleep(this.TransComInterval);
                            i++;
                        }
                    }
                }
            }

            return result;
        }
    }
}
