/*
 * Drives a two-row booking LED. SetDisplayCore picks the two text rows from the fixed and live
 * properties, packs them into an X3000ReqPackage addressed to SubAddress, and sends the bytes one
 * of two ways: through a camera's RS485 passthrough, or through the owning Controller.
 * ConnectDevType, DetectionDevName and the DeviceType app setting decide which path is used. The
 * method returns true only when the chosen send reports success.
 */
using System;
using TordeNia.ParkLotSystem.DAL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Packages;
using TordeNia.ParkLotSystem.Server.SDK.HX;
using TordeNia.ParkLotSystem.Server.Services;
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;
using TordeNia.CardSystem.Server.Packages.ParkLot;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 预约LED（继承箭头显示屏）
    /// </summary>
    public class BookingLed : ArrowLed
    {
        /// <summary>
        /// 首行固定显示
        /// </summary>
        public virtual string FirstRowFixShow { get; set; }

        /// <summary>
        /// 两行固定显示（若有第二行固定显示内容，则始终显示；否则显示第二行）
        /// </summary>
        public virtual string SecondRowFixShow { get; set; }

        /// <summary>
        /// 显示信息（若存在第二行固定显示内容，则通过该属性设置预约车位），最多显示8位
        /// </summary>
        public virtual string ShowInfo { get; set; }

        /// <summary>
        /// 首行显示
        /// </summary>
        public virtual string FirstRowText { get; set; }

        /// <summary>
        /// 第二行显示（若存在第二行固定显示内容，则通过该属性设置预约车位），最多显示8位
        /// </summary>
        public virtual string SecondRowText { get; set; }

        /// <summary>
        /// Returns false in three cases: no transport branch matches, Controller is null on the
        /// controller path, or every attempt fails.
        /// </summary>
        protected override bool SetDisplayCore()
        {
            bool isOk = false;
            string firstRow = null;
            string secondRow = null;

            // Live text replaces fixed text only when FirstRowText is set. For example,
            // FirstRowText "A区" with an empty SecondRowText and ShowInfo "B012" shows "A区" over
            // "B012". An empty FirstRowText shows FirstRowFixShow over SecondRowFixShow, whatever
            // the live rows hold.
            if (string.IsNullOrEmpty(FirstRowText))
            {
                firstRow = FirstRowFixShow;
                secondRow = SecondRowFixShow;
            }
            else
            {
                firstRow = FirstRowText;
                if (!string.IsNullOrEmpty(SecondRowText))
                    secondRow = SecondRowText;
                else
                    secondRow = ShowInfo;
            }

            X3000ReqPackage pkg = new X3000ReqPackage(firstRow, secondRow);
            // Convert.ToUInt16 throws OverflowException if the value does not fit in 0 to 65535.
            pkg.DestAddr = Convert.ToUInt16(SubAddress);
            byte[] messageByte = pkg.GetPackageBytes(true);
            // Hex text of the frame, used only in the controller-path log lines.
            string messageStr = BitConverter.ToString(messageByte);
            Log.Debug(string.Format("准备预约信息五字双行屏RS485透传：ControllerNo={0},Name={1}.SubAddress={2},FirstRow={3},SecondRow={4}......", ControllerNo, this.Name, this.SubAddress, firstRow, secondRow));

            // ConnectDevType 1 sends the frame through a camera's RS485 passthrough, keyed by
            // ControllerNo. Any other value wraps the frame for the controller bus.
            if (ConnectDevType == 1)
            {
                // A "ZS" detection device bypasses the DeviceType setting. Otherwise the setting
                // values "0" to "3" pick the camera library, and any other value leaves isOk
                // false.
                if (DetectionDevName == "ZS")
                {
                    isOk = ZhenShiHanddler.Instance().SendBy485(ControllerNo, messageByte);
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")
                {
                    isOk = Video485.dh.Video485strapper.SetPlay(ControllerNo, messageByte);
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")
                {
                    isOk = Video485.hk.Video485strapper.SetPlay(ControllerNo, messageByte);
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")
                {
                    isOk = Video485.hx.Video485strapper.SetPlay(ControllerNo, messageByte, 0);
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")
                {
                    // The result of this send is captured in isOk.
                    isOk = ZhenShiParkingHanddler.Instance().SendBy485(ControllerNo, messageByte);
                }
            }
            else
            {
                // The display frame rides as ComData inside an X500E package. That package is
                // addressed to this device's Address, while SubAddress stays inside the inner
                // frame.
                X500EFixReqPackage sendPackage = new X500EFixReqPackage();
                sendPackage.ComData = messageByte;
                sendPackage.DestAddr = this.Address;
                if (Controller != null)
                {
                    int tryCount = 0;

                    // Makes at most three attempts (tryCount 0, 1, 2). A non-null reply from
                    // SyncSend counts as success. Each miss sleeps TransComInterval, so three
                    // failures add three intervals of waiting.
                    while (!isOk && tryCount <= 2)
                    {
                        var resPkg = Controller.SyncSend(sendPackage);


                        if (resPkg != null)
                        {
                            isOk = true;
                            Log.Info(string.Format("数据下发LED[{0}]成功[尝试={2}]: {1}", this.Name, messageStr, tryCount));
                            break;
                        }
                        else
                        {
                            Log.Error(string.Format("数据下发LED[{0}]失败[尝试={2}]: {1}", this.Name, messageStr, tryCount));
                            System.Threading.Thread.Sleep(TransComInterval);
                            tryCount++;
                        }
                    }
                }
            }
            return isOk;

        }
    }
}
