/*
 * Sends the remaining-space count to an LED display that has no arrow. When
 * Settings.IsLedConnect() is true or ConnectDevType is 1, it builds a 12-byte ASCII frame and
 * passes it to a 485 sender chosen by DetectionDevName or by the DeviceType app setting. Otherwise
 * it wraps a LedPackage in an X5002ReqPackage and sends it synchronously through Controller.
 */
using TordeNia.CardSystem.Server.Com;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Text;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;
using System.Configuration;
namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 无箭头显示屏
    /// </summary>
    public class NoArrowLed : ArrowLed
    {
        protected override bool SetDisplayCore()
        {
            if (Settings.IsLedConnect() || ConnectDevType == 1)
            {
                // Remain is padded to five digits; a value above 99999 is not cut, so the frame
                // grows longer.
                string data = Remain.ToString().PadLeft(5, '0');
                // The template bytes at index 2, 3 and 5 are overwritten below with the address
                // and the colour.
                data = "/P0151" + data + ">";
                byte[] bytedata = new byte[data.Length];
                int i = 0;
                foreach (char item in data)
                {
                    bytedata[i] = Convert.ToByte(item);
                    i++;
                }
                // SubAddress becomes two uppercase hex digits in bytes 2 and 3, and the colour an
                // ASCII digit in byte 5: Remain 37, SubAddress 10 and ArrowColor 2 give
                // "/P0A5200037>". A SubAddress above 255 yields three hex digits, of which only
                // the first two are copied.
                string strAddr = Convert.ToString(SubAddress, 16).ToUpper();
                strAddr = strAddr.PadLeft(2, '0');
                byte[] byteAddr = Encoding.ASCII.GetBytes(strAddr);
                bytedata[2] = byteAddr[0];
                bytedata[3] = byteAddr[1];
                bytedata[5] = (byte)(this.ArrowColor + 0x30);//颜色

                if (DetectionDevName == "ZS")
                {
                    ZhenShiHanddler.Instance().SendBy485(ControllerNo, bytedata);
                }
                else
                {
                    // A DeviceType other than 0 to 3 sends nothing, and the method still returns
                    // true.
                    if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")
                    {

                        Video485.dh.Video485strapper.SetPlay(ControllerNo, bytedata);

                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")
                    {

                        Video485.hk.Video485strapper.SetPlay(ControllerNo, bytedata);
                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")
                    {
                        Video485.hx.Video485strapper.SetPlay(ControllerNo, bytedata, 0);
                    }
                    else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")
                    {
                        ZhenShiParkingHanddler.Instance().SendBy485(ControllerNo, bytedata);
                    }
                }
            }
            else
            {
                // Without a controller nothing is sent and true is returned.
                if (Controller == null)
                    return true;
                LedPackage ledPackage = new LedPackage();
                ledPackage.SetAddr(this.SubAddress);
                ledPackage.Color = (byte)ArrowColor;
                ledPackage.Text = Remain.ToString().PadLeft(5, '0');


                X5002ReqPackage package = new X5002ReqPackage();
                package.ComData = ledPackage.Pack();
                package.DestAddr = Address;

                if (Controller != null)
                {
                    var res = Controller.SyncSend(package);
                    // Only this path reports failure, returning false when SyncSend returns null;
                    // the frame path returns true whatever its sender does.
                    return res != null;
                }
            }
            return true;
        }
    }
}
