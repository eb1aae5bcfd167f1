/*
 * Handles packets from one parking controller. Process first lets the base class record the
 * heartbeat and connection, then hands the packet to three handlers. Each handler returns at once
 * unless the command code matches, so at most one of them acts. The handlers update door, tamper
 * and fire state on the peripherals and send replies through ContollerManager.Comm. Connection
 * changes are copied to every peripheral.
 */
using ALROREN.AM.Unity;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using System;
using System.Linq;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 停车控制
    /// </summary>
    public class AcssController : Controller
    {
        #region Fields

        private int _fireState;
        /// <summary>
        /// 火灾状态
        /// </summary>
        public virtual int FireState
        {
            set
            {
                // The setter body runs only when the value changes. OnFire then resets the field
                // to 0, so the next 1 counts as a change again and every fire report triggers
                // OnFire.
                if (value != _fireState)
                {
                    _fireState = value;
                    if (_fireState == 1)
                        OnFire();
                }
            }
        }

        /// <summary>
        /// 报警区索引
        /// </summary>
        public int[] FireAlarmAreaIds { get; set; }


        /// <summary>
        /// 区域
        /// </summary>
        public int AreaId { get; set; }

        /// <summary>
        /// 区域编号
        /// </summary>
        public string AreaNo { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// 发生火灾
        /// </summary>
        protected virtual void OnFire()
        {
            _fireState = 0;
        }
        /// <summary>
        /// 构造器
        /// </summary>
        public AcssController()
        {
            // Starts as an empty array so readers do not meet null before areas are assigned.
            FireAlarmAreaIds = new int[0];
        }
        public override void Process(Package p)
        {
            base.Process(p);
            ProcessX2282(p);
            ProcessX2082(p);
            ProcessX2281(p);
        }

        /// <summary>
        /// 处理X2282响应
        /// </summary>
        /// <param name="p"></param>
        protected virtual void ProcessX2282(Package p)
        {
            if (p.Command != 0x2282) return;

            //正常处理
            if (p.Command == 0x2282 && p.DataLength == 18)
            {
                var package = p.Create<X2282ResPackage>();
                // The full package is accepted where the short type is expected, and the ACK is
                // sent before the door state is handled.
                ProcessX2282Lite(package);
                ProcessX2282Normal(package);
            }
            else if (p.Command == 0x2282 && p.DataLength == 3)
            {
                //仅停车场模块使用的精简指令
                var package = p.Create<X2282LiteResPackage>();
                ProcessX2282Lite(package);
            }

        }

        /// <summary>
        /// 处理X2282仅停车场模块使用的精简指令
        /// </summary>
        /// <param name="package"></param>
        private void ProcessX2282Lite(X2282LiteResPackage package)
        {
            var comm = this.ContollerManager.Comm;
            //发送ACK
            var req = new SimpleReqPackage(0x2082, new byte[0]);
            req.DestAddr = package.SrcAddr;
            comm.Send(req);
        }

        /// <summary>
        /// 处理X2282指令(不是所有版本的停车模块都可用)
        /// </summary>
        /// <param name="package"></param>
        private void ProcessX2282Normal(X2282ResPackage package)
        {
            //更新门状态
            var channelNum = package.ChannelNo;
            // Peripherals are matched by Addr against the channel number. With no match, the
            // method returns before the card reply below is sent.
            var peripheral = this.Peripherals.FirstOrDefault(i => i.Addr == package.ChannelNo);
            if (peripheral == null)
                return;
            var acPeripheral = peripheral as AcssPeripheral;
            // Only the low four bits select the case, while State keeps the whole byte; for
            // example, DoorType 0x3A gives 0x0A and raises the fire state.
            var actual = package.DoorType & 0x0F;
            peripheral.State = package.DoorType;
            if (actual == 0x0A)
                this.FireState = 1;
            //撬设备状态
            if (actual == 0x0D)
            {
                var doorUnit = acPeripheral.Unit as AcssDoorUnit;
                if (doorUnit != null)
                {
                    // For AlarmState 0x08, the shift and mask give (8 >> 3) & 1 = 1. Any value
                    // other than 0x08 or 0x00 leaves BrokenState unchanged.
                    if (package.AlarmState == 0x08)
                    {
                        doorUnit.BrokenState = package.AlarmState >> 3 & 0x01;
                    }
                    else if (package.AlarmState == 0x00)
                    {
                        doorUnit.BrokenState = -10;
                        doorUnit.BrokenState = 0;
                    }
                }
            }

            //发送ACK，会把卡状态发送给控制器，出入口控制器调用此指令查询是否要继续打开照明灯或警灯，而且要求所有语音提示已经播放结束(否则会导致中断播放)。
            var response = new X2282ReqPackage();
            response.DestAddr = package.SrcAddr;
            response.CardID = package.CardID;
            response.CardMaterial = package.CardMaterial;
            this.ContollerManager.Comm.Send(response);
        }



        /// <summary>
        /// 处理X2082响应
        /// </summary>
        /// <param name="p"></param>
        protected virtual void ProcessX2082(Package p)
        {
            if (p.Command != 0x2082) return;
            // An empty payload is accepted without any state change.
            if (p.DataLength == 0)
            {
                //老版本
                return;
            }
            else
            {
                //新版本
                try
                {
                    var package = p.Create<X2082ResPackageV2>();
                    foreach (AcssPeripheral peripheral in this.Peripherals.OfType<AcssPeripheral>())
                    {
                        //门磁
                        var doorUnit = peripheral.Unit as AcssDoorUnit;
                        if (doorUnit != null)
                        {
                            // Both arrays are indexed by peripheral address. An address outside
                            // them throws, the catch logs the packet, and peripherals after the
                            // failing one are not updated.
                            int doorState = package.DoorStates[peripheral.Addr];
                            int breakState = package.BreakStates[peripheral.Addr];
                            doorUnit.BrokenState = breakState;
                            doorUnit.MagnetState = doorState;
                        }
                    }
                }
                catch (Exception)
                {
                    Logger.Error(string.Format("X2082处理门磁状态和撬设备状态时出现错误:Command={0},SrcAddr={1},State={2}。", p.Command, p.SrcAddr, p.ToString()));
                }

            }
        }

        /// <summary>
        /// 更新卡验证状态
        /// </summary>
        /// <param name="p"></param>
        protected virtual void ProcessX2281(Package p)
        {
            if (p.Command != 0x2281) return;

            // The reply carries only the destination, so its card fields keep their defaults.
            var response = new X2282ReqPackage() { DestAddr = p.SrcAddr };
            this.ContollerManager.Comm.Send(response);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {

        }

        /// <summary>
        /// 处理连接状态改变
        /// </summary>
        protected override void OnConnectStateChange()
        {
            foreach (var item in Peripherals)
            {
                // Every peripheral is cast to AcssPeripheral and takes the controller's current
                // Connected value.
                var p = item as AcssPeripheral;
                p.Connected = Connected;
            }
        }

        #endregion
    }
}
