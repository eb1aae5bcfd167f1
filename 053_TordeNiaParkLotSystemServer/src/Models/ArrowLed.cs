/*
 * Drives a parking-guidance arrow LED: SetDisplayCore, the LedBase override, sends the inherited
 * Remain count with a direction code, colour and blink/steady action to the physical sign. It
 * takes one of two routes. The 485 route builds a pass-through ASCII frame and hands it to a
 * handler picked by DetectionDevName and the DeviceType app setting. The LAN route sends an X5003
 * request package synchronously through the assigned Controller. The other properties hold the
 * sign's placement on a map. Address and Map are read through the Controller, so it must be
 * assigned before they are used.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using System.Configuration;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class ArrowLed : LedBase, IPartDevice, IDisplay
    {
        private int _ArrowColor;
        private int _ArrowDirection;
        private int _ArrowAction;
        private int _SubAddress;
        private double _Angle;
        private int _Width;
        private int _Height;
        private int _X;
        private int _Y;
        private bool _IsHidden;
        /// <summary>
        /// Used as the target identifier passed to every 485 handler; the log line labels it as an
        /// IP.
        /// </summary>
        private string _ControllerNo;
        private Controller _controller;
        /// <summary>
        /// LED显示颜色
        ///255:红色常亮
        ///254:绿色常亮
        ///253:黄色常亮 
        /// 252:蓝色常亮
        ///齐齐哈尔显示单元:目前仅提供红色，其他颜色无效后续可能会支持其它颜色
        /// </summary>
        public int ArrowColor
        {
            get { return _ArrowColor; }
            set { _ArrowColor = value; }
        }
        /// <summary>
        /// 方向
        /// 0:前进 1:停止 2:终点 3；退出 4:左转 5:右转 6:向上 7:降下 8:不通行
        /// </summary>
        public int ArrowDirection
        {
            get { return _ArrowDirection; }
            set { _ArrowDirection = value; }
        }
        /// <summary>
        /// LED显示动作
        /// 0表示闪烁
        /// 1表示常亮
        /// </summary>
        public int ArrowAction
        {
            get { return _ArrowAction; }
            set { _ArrowAction = value; }
        }
        /// <summary>
        /// LED子地址
        /// </summary>
        public int SubAddress
        {
            get { return _SubAddress; }
            set { _SubAddress = value; }
        }
        /// <summary>
        /// 角度
        /// </summary>
        public double Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        /// <summary>
        /// 相对地图的横坐标
        /// </summary>
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        /// <summary>
        /// 相对地图的纵坐标
        /// </summary>
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool IsHidden
        {
            get { return _IsHidden; }
            set { _IsHidden = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual UInt16 Address
        {
            // Has no null check, unlike Map, so reading it before Controller is set throws
            // NullReferenceException.
            get { return this.Controller.Address; }
        }
        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo
        {
            get { return _ControllerNo; }
            set { _ControllerNo = value; }
        }

        /// <summary>
        /// 控制器
        /// </summary>
        public virtual Controller Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }

        public Map Map
        {
            get
            {
                if (Controller == null)
                    return null;

                return this.Controller.Map;
            }
        }
        /// <summary>
        ///  LED显示动作
        /// </summary>
        /// <returns></returns>
        protected override bool SetDisplayCore()
        {
            Log.Debug(string.Format("准备刷新LED编号:{0},Remain:{1}", No, this.Remain));
            // The 485 route is taken if either the global LED setting or this device's own
            // connection type asks for it; otherwise the LAN route runs.
            if (Settings.IsLedConnect() || ConnectDevType == (int)Enum.ConnectDevType.String485) //使用485连接
            {
                #region 透传指令  有一个停车诱导器内有设备地址相同的情况
                // Remain is zero-padded to at least three digits; for example 7 gives
                // "/P0151007>". PadLeft never truncates, so 1000 makes the frame one byte longer.
                string tmp = Remain.ToString().PadLeft(3, '0');
                tmp = "/P0151" + tmp + ">";
                

                byte[] Text = new byte[tmp.Length];

                int index = 0;
                foreach (char ch in tmp)
                {
                    Text[index] = Convert.ToByte(ch);
                    index++;
                }
                //异步发送数据
                string subAddress = Convert.ToString(this.SubAddress, 16).ToUpper();//子地址转16进制
                subAddress = subAddress.PadLeft(2, '0');
                byte[] subAddBytes = Encoding.ASCII.GetBytes(subAddress);
                // Bytes 2 and 3 (the "01" of the template) are replaced by SubAddress as two
                // uppercase hex digits; for example 10 gives "0A". For values above 255 only the
                // first two hex digits are kept, so 256 gives "10".
                Text[2] = subAddBytes[0];
                Text[3] = subAddBytes[1];
                // Byte 5 holds ArrowColor offset by 48 (ASCII '0'), with ArrowAction in bit 7. For
                // example colour 0 with action 1 gives 48|128 = 176; the cast keeps only the low 8
                // bits.
                Text[5] = (byte)((ArrowColor + 48) | (ArrowAction << 7));//显示动作
                byte[] Dis = Encoding.Default.GetBytes(ArrowDirection.ToString()); //方向
                // Byte 4 gets only the first character of ArrowDirection, so single-digit codes 0
                // to 8 map to '0' to '8'. With Remain 7, SubAddress 10, direction 4, colour 0 and
                // action 1, the frame is "/P", '0', 'A', '4', 176, "007>".
                if (Dis != null && Dis.Length > 0)
                    Text[4] = Dis[0];
                // The DeviceType setting must exist, because this log line calls ToString on it
                // even when the ZS path follows.
                Log.Debug("485透传:IP=" + ControllerNo + ",DetectionDevName=" + DetectionDevName + ",DeviceType=" + ConfigurationManager.AppSettings["DeviceType"].ToString());
                // "ZS" takes precedence over DeviceType. A DeviceType other than "0" to "3" sends
                // nothing, yet the method still returns true.
                if (DetectionDevName == "ZS")
                {
                    ZhenShiHanddler.Instance().SendBy485(ControllerNo, Text);
                }
                else
                    if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")
                {
                    Video485.dh.Video485strapper.SetPlay(ControllerNo, Text);
                }
                else
                        if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")
                {
                    Video485.hk.Video485strapper.SetPlay(ControllerNo, Text);
                }
                else
                            if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")
                {
                    Video485.hx.Video485strapper.SetPlay(ControllerNo, Text, 0);
                }
                else
                                if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")
                {
                    ZhenShiParkingHanddler.Instance().SendBy485(ControllerNo, Text);
                }

                #endregion

            }
            else//使用LAN连接
            {
                #region LAN
                //发送数据包
                if (this.Controller == null)
                    return true;
                // The package uses the same colour/action byte as the 485 frame. It carries the
                // whole direction string and pads Remain to Settings.LEDWidth; for example width 4
                // with Remain 7 gives "0007".
                X5003ReqPackage pack = new X5003ReqPackage();
                pack.NodePlace = this.SubAddress;
                pack.DestAddr = this.Address;
                pack.Color = (byte)((ArrowColor + 48) | (ArrowAction << 7));//最高位1表示常量0表示闪烁
                pack.PosAndDirect = this.ArrowDirection.ToString(); ;
                pack.DisplayText = this.Remain.ToString().PadLeft(Settings.LEDWidth, '0');

                if (this.Controller != null)
                {
                    TordeNia.CardSystem.Server.Packages.Package BackPackage = Controller.SyncSend(pack);
                    // Success depends only on whether SyncSend returned a reply package.
                    return (BackPackage != null) ? true : false; ;
                }
                #endregion
            }

            // Reached after any 485 send, whose outcome is not checked.
            return true;
        }
    }
}
