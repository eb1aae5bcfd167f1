/*
 * Drives an arrow guide LED. On first use, SetDisplayCore resolves the controller node to fill
 * SubAddress, Addr and Address. It then builds a temporary-info command from SubAddress, arrow
 * direction, arrow offset and the left and right text. It sends that command either over 485,
 * through the vendor handler named by the DeviceType setting, or as an X500EReqPackage to Address,
 * recording that send's outcome in DownLoadFlag.
 */
using System;
using System.Configuration;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Services;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class ComArrowLed : ArrowLed
    {
        private ushort _addr;
        private ushort _address;
        private bool _downLoadFlag;
        /// <summary>
        /// Cached controller node; while it stays null, SetDisplayCore repeats the lookup on every
        /// call.
        /// </summary>
        private Entity.PLS_NodeInfo _node;

        public ushort Addr
        {
            get { return _addr; }
            set { _addr = value; }
        }
        public ushort Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public bool DownLoadFlag
        {
            get { return _downLoadFlag; }
            set { _downLoadFlag = value; }
        }

        /// <summary>
        /// 获取指示器所属的节点信息。
        /// </summary>
        private Entity.PLS_NodeInfo Node
        {
            get { return _node; }
            set { _node = value; }
        }

        private string _leftShow;
        /// <summary>
        /// 箭头左侧显示信息
        /// </summary>
        public string LeftShow
        {
            get { return _leftShow; }
            set { _leftShow = value; }
        }

        private string _rightShow;
        /// <summary>
        /// 箭头右侧显示信息
        /// </summary>
        public string RightShow
        {
            get { return _rightShow; }
            set { _rightShow = value; }
        }

        private string _ledNo;
        /// <summary>
        /// Led编号
        /// </summary>
        public string LedNo
        {
            get { return _ledNo; }
            set { _ledNo = value; }
        }

        private string _ledName;
        /// <summary>
        /// Led名称
        /// </summary>
        public string LedName
        {
            get { return _ledName; }
            set { _ledName = value; }
        }

        private int _arrowToLeft;
        /// <summary>
        /// 箭头距离左侧位置
        /// </summary>
        public int ArrowToLeft
        {
            get { return _arrowToLeft; }
            set { _arrowToLeft = value; }
        }

        private byte _transparentMethod;
        /// <summary>
        /// 透传方式
        /// </summary>
        public byte TransparentMethod
        {
            get { return _transparentMethod; }
            set { _transparentMethod = value; }
        }

        protected override bool SetDisplayCore()
        {
            Log.Debug(string.Format("准备刷新:引导屏名称:{0}，引导屏编号:{1},箭头方向控制：{2},箭头距离左侧位置:{3},箭头左侧信息:{4},箭头右侧信息:{5}", LedName, LedNo, ArrowDirection, ArrowToLeft, LeftShow, RightShow));
            #region 兼容Led与箭头在同一控制器的控制
            if (Node == null)
            {
                // SubAddress becomes the addr byte of the command, so it has to be resolved before
                // GetLedTmpShowInfoBytes runs.
                SubAddress=DAL.PLS_LedInfo.GetNodePlaceByLedNoOrLedName(LedName, LedNo);
                Node = BLL.PLS_NodeInfo.Instance().GetModel(ControllerNo);
                if (Node != null)
                {
                    // The cast keeps only the low 8 bits of the converted node IP.
                    Addr = (byte)DataCreateService.ToIPAddress(Node.NodeIP);
                    Entity.PLS_SwitchInfo switchinfo = BLL.PLS_SwitchInfo.Instance().GetModelByNodeNo(Node.NodeNo);
                    if (switchinfo != null && switchinfo.SwitchName != "0")
                    {
                        byte switchIP = (byte)DataCreateService.ToIPAddress(switchinfo.SwitchIP);
                        // The switch IP's low byte fills bits 0 to 7 and the node's low nibble
                        // fills bits 12 to 15; for example, switch 0x05 and Addr 0x23 give 0x05 +
                        // (0x3 << 12) = 0x3005.
                        var b = (switchIP & 0xFF) + ((Addr & 0x0F)<< 12);
                        Address = (ushort)b;
                    }
                    else
                    {
                        // Without a usable switch, the address is just the node byte, for example
                        // 0x23.
                        Address = (ushort)(Addr & 0xFF);
                    }
                }                
            }
            #endregion
            var data = GetLedTmpShowInfoBytes();
            // A direct LED connection or ConnectDevType 1 routes the bytes over 485; the
            // DeviceType app setting must exist, and a value other than 0 to 3 sends nothing.
            if (Settings.IsLedConnect() || ConnectDevType == 1)
            {
                if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "0")
                {
                    Video485.dh.Video485strapper.SetPlay(ControllerNo, data);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "1")
                {
                    Video485.hk.Video485strapper.SetPlay(ControllerNo, data);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "2")
                {
                    Video485.hx.Video485strapper.SetPlay(ControllerNo, data, 0);
                }
                else if (ConfigurationManager.AppSettings["DeviceType"].ToString() == "3")
                {
                    ZhenShiParkingHanddler.Instance().SendBy485(ControllerNo, data);
                }
            }
            else
            {
                // Otherwise the bytes go to Address, which keeps its previous value, 0 by default,
                // if no node was ever found.
                var p = new X500EReqPackage();
                p.ComData = data;
                p.DestAddr = Address;
                var res = p.SyncSend();

                // Decoded only so the log line can show the payload as text.
                var s = System.Text.Encoding.UTF8.GetString(data);

                if (res != null)
                {
                    Log.Info(string.Format("数据{0}下发成功", s));
                    DownLoadFlag = true;
                }
                else
                {
                    Log.Error(string.Format("数据{0}下发失败", s));
                    DownLoadFlag = false;
                }
            }
            // Reports true whatever the send did; only the package path records its result, in
            // DownLoadFlag.
            return true;
        }

        private byte[] GetLedTmpShowInfoBytes()
        {
            // Convert.ToByte throws OverflowException for numeric values below 0 or above 255 in
            // SubAddress, ArrowDirection or ArrowToLeft.
            var commands = new ArrowLedCommands
                   {
                       addr = Convert.ToByte(SubAddress),
                       arrowDirection = Convert.ToByte(ArrowDirection),
                       arrowToLeft = Convert.ToByte(ArrowToLeft),
                       leftInfo = LeftShow,
                       rightInfo = RightShow,
                       transparentMethod = 1
                   };

            return commands.GetCommand_DownloadTempInfo();
        }
    }
}
