/*
 * Models a controller that owns parking lots and lights. The constructor registers it for
 * heartbeat checks, and Address derives its bus address from its own Addr and an optional Switch.
 * Each command builds a request package aimed at that address. DownloadParam pushes the lot
 * layout, the fixed-occupied lots and a minute setting in sequence, while QueryLot and
 * SetParkingLightColor go through the base SyncSend so that a missing reply marks the controller
 * disconnected.
 */
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using System.Collections.Generic;
using System.Linq;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 管理器
    /// </summary>
    public class Controller : Device
    {
        public Controller()
        {
            // Registration is what puts the controller in the heartbeat loop that can later mark
            // it disconnected.
            Regist(this);
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 通讯地址
        /// </summary>
        public ushort Addr { get; set; }

        /// <summary>
        /// 地图编号.和Part对应
        /// </summary>
        public string MapNo { get; set; }

        /// <summary>
        /// 地图
        /// </summary>
        public Map Map { get; set; }

        /// <summary>
        /// 交换机编号
        /// </summary>
        public string SwitchNo { get; set; }

        /// <summary>
        /// 交换机
        /// </summary>
        public Switch Switch { get; set; }

        /// <summary>
        /// 所有子权限设备（有车位车位灯）
        /// </summary>
        public IEnumerable<IPartDevice> PartDevices { get; set; }

        /// <summary>
        /// 所有车位
        /// </summary>
        public IEnumerable<ParkLot> Lots
        {
            get
            {
                if (_lots == null)
                {
                    // Built once from PartDevices on first read and then cached, so PartDevices
                    // must be set before that and later changes to it are not reflected here.
                    _lots = PartDevices.OfType<ParkLot>().ToList();
                }
                return _lots;
            }
        }
        IEnumerable<ParkLot> _lots;

        /// <summary>
        /// 终端的地址，当管理器地址在交换机下时需要加上偏移量
        /// </summary>
        public override ushort Address
        {
            get
            {
                // Without a switch only the low byte of Addr is used, so Addr 0x0112 becomes 0x12.
                if (Switch != null)
                {
                    // Takes the low byte of the switch address plus the low four bits of Addr
                    // shifted into the top nibble. For example, switch address 0x0105 and Addr 3
                    // give 0x05 + 0x3000 = 0x3005.
                    int tmpaddress = (Switch.Address & 255) + ((this.Addr & 15) << 12);
                    return (ushort)tmpaddress;
                }
                else
                    return (ushort)(Addr & 255);
            }
        }

        /// <summary>
        /// 同步所有参数，重定义
        /// </summary>
        /// <returns>同步是否成功</returns>
        public bool DownloadParam(byte Minute)
        {
            bool success = true;
            // The && chain stops at the first failing step, so once one package gets no reply the
            // later ones are not sent.
            success = success && this.DownloadLotPosition();
            success = success && this.DownloadLotFix();
            success = success && this.Download5007(Minute);

            return success;
        }

        /// <summary>
        /// 车位检查状态
        /// </summary>
        /// <returns>2081包</returns>
        public X2081ResPackage QueryLot()
        {
            X2081ReqPackage req = new X2081ReqPackage();
            req.DestAddr = this.Address;
            // The result is null when the device is skipped as offline or when no reply arrives.
            var res = this.SyncSend<X2081ResPackage>(req);
            //无联机时，主机必须告诉上位机终端状态
            if (res == null && Settings.EnableDisconnectUnknown)
            {
                // A locally built reply, with SrcAddr set to this controller and marked by
                // SetUnKnown, lets callers handle an unreachable controller like one that
                // answered.
                res = new X2081ResPackage();
                res.SrcAddr = this.Address;
                res.SetUnKnown();
            }
            return res;
        }

        /// <summary>
        /// 手动设置 车位灯颜色
        /// </summary>
        /// <param name="lightAddress">车位灯编号：0-15  采集器只能接16个灯</param>
        /// <param name="lightColor">颜色：2-红 3-绿 4-黄</param>
        /// <returns></returns>
        public bool SetParkingLightColor(int lightAddress, int lightColor)
        {
            X500DReqPackage req = new X500DReqPackage();
            req.DestAddr = this.Address;
            // Both values are truncated to a byte, so out-of-range inputs wrap (256 becomes 0).
            // Success needs a reply whose Status is 0.
            req.LightAddress = (byte)lightAddress;
            req.LightColor = (byte)lightColor;
            var res = this.SyncSend<X500DResPackage>(req);
            return res != null && res.Status == 0;
        }

        protected override void OnDisconnect()
        {
            // Switch can be null here, in which case 0 is logged. The base call then raises the
            // Disconnect event.
            Log.Warn(string.Format("controller[Switch.Addr={0},this.Addr={1}] can not connect.", this.Switch == null ? 0 : this.Switch.Addr, this.Addr));
            base.OnDisconnect();
        }

        protected override void OnRecover()
        {
            Log.Info(string.Format("controller[Switch.Addr={0},this.Addr={1}] connected.", this.Switch == null ? 0 : this.Switch.Addr, this.Addr));
            base.OnRecover();
        }

        /// <summary>
        /// 下传车位位置包
        /// </summary>
        /// <returns></returns>
        private bool DownloadLotPosition()
        {
            X5005ReqPackage req = new X5005ReqPackage();
            req.DestAddr = this.Address;
            var lots = this.PartDevices.OfType<ParkLot>();
            foreach (var lot in lots)
            {
                // Only slots at lot SubAddresses are written, each with the value 1.
                req[lot.SubAddress] = 1;//0无变化 1有 2无
            }
            // Sent through the package's own SyncSend rather than Device.SyncSend, so the offline
            // guard is skipped and a missing reply does not change Connected. Any reply counts as
            // success.
            var res = req.SyncSend();
            return res != null;
        }

        /// <summary>
        /// 岗亭引车位状态固定为占用
        /// </summary>
        /// <returns></returns>
        private bool DownloadLotFix()
        {
            X5006ReqPackage req = new X5006ReqPackage();
            req.DestAddr = this.Address;
            // Only lots flagged IsFix are written, each with the value 1.
            var lots = this.PartDevices.OfType<ParkLot>().Where(i => i.IsFix);
            foreach (var lot in lots)
            {
                req[lot.SubAddress] = 1;//0无固定 1有
            }

            var res = req.SyncSend();
            bool ret = (res != null);
            return ret;
        }

        /// <summary>
        /// 下传模式生效分钟数
        /// </summary>
        /// <returns></returns>
        private bool Download5007(byte Minute)
        {
            X5007ReqPackage req = new X5007ReqPackage();
            req.DestAddr = this.Address;
            req.Minute = Minute;
            // Minute is passed through unchanged, and any reply counts as success.
            var res = req.SyncSend();
            bool ret = (res != null);
            return ret;
        }
    }
}
