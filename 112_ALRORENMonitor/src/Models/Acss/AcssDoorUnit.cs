/*
 * Models a door point whose raw controller State is turned by OnStateChanged into separate magnet,
 * lock, broken and open-timeout states. Each state setter ignores unchanged values. On a change it
 * stamps a time, and for magnet and broken states it may enqueue a notice on DoorUnitNotifyWork.
 * It then raises the state's own event followed by CompositeStateChanged tagged with a StateType,
 * so listeners can follow one event or all of them. Whether a break-in is reported as its own
 * magnet state comes from the monitor configuration section.
 */
using System;
using System.Configuration;
using ALROREN.AM.Unity.Configurations;
using ALROREN.AM.Entity;
using ALROREN.Monitor.Models.Notify;
using ALROREN.AM.Unity;
using TordeNia.CardSystem.Server.Communicate.SK;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.SK;

namespace ALROREN.Monitor.Models.Acss
{
    public class AcssDoorUnit : Unit
    {
        /// <summary>
        /// Reads BreakDoorEnable once per process from the "monitor" config section, which must be
        /// present and of type MonitorSection.
        /// </summary>
        static AcssDoorUnit()
        {
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _breakDoorEnable = section.BreakDoorEnable;
        }
        private static bool _breakDoorEnable;
        /// <summary>
        /// -1 starts these states as unknown, so the first real value, including 0, always counts
        /// as a change.
        /// </summary>
        private int _magnetState = -1;
        private int _brokenState = -1;
        private int _openedTimeoutState = -1;

        public AcssDoorUnit()
        {
            this.GroupState = 2;
        }

        public virtual int MagnetState
        {
            get
            {
                return _magnetState;
            }
            set
            {
                int newState = value;

                // Clearing the open timeout happens before the equality check, so it runs on every
                // close report, even when the door was already closed.
                if (newState == 0)
                {
                    var controller = this.Peripheral.Controller;

                    // 门关闭后解除超时未关门状态
                    Logger.Debug(string.Format("AcssDoorUnit: 控制器[{0},{1}]门号{2}关闭，解除超时未关门状态。",
                        this.ControllerNo, controller.Name, this.DoorNo));
                    this.OpenedTimeoutState = 0;
                }

                // With break-in reporting disabled, a broken door (2) is stored and reported as
                // open (1).
                if (!_breakDoorEnable && value == 2) newState = 1;

                if (_magnetState != newState)
                {
                    var oldState = _magnetState;
                    _magnetState = newState;
                    MagnetStateChangeTime = DateTime.Now;
                    Logger.Debug(string.Format("门磁状态变化:ControllerNo={0},DoorNo={1},DoorName={2},旧状态={3},新状态={4}。", ControllerNo, DoorNo, Name, oldState, _magnetState));

                    // 发送门状态
                    if (DoorUnitNotifyWork.EnableNotifyDoorStatus)
                    {
                        LastTimeOfMagnetStateSendingOut = DateTime.Now;
                        // The notice carries the raw State when it is 10, and the new magnet state
                        // otherwise. It is queued before the change events are raised.
                        DoorUnitNotifyWork.Enqueue(new NoticePackage<AcssDoorUnit>(Peripheral.Controller, Notify.NoticeType.DoorStatus, LastTimeOfMagnetStateSendingOut, State == 10 ? State : MagnetState, this));
                    }

                    this.OnMagnetStateChanged(oldState, _magnetState);
                    this.OnCompositeStateChanged(StateType.Open, oldState, _magnetState);
                }
            }
        }

        public virtual DateTime MagnetStateChangeTime { get; private set; }
        public virtual DateTime LastTimeOfMagnetStateSendingOut { get; private set; }
        public virtual DateTime LastTimeOfBrokenStateSendingOut { get; private set; }

        public event StateChangedEventHandler MagnetStateChanged;
        protected virtual void OnMagnetStateChanged(int oldState, int newState)
        {
            // A closed door (0) also resets the lock to 0, which can raise the lock change through
            // the LockState setter.
            if (this.MagnetState == 0) this.LockState = 0;
            if (this.MagnetStateChanged != null)
            {
                this.MagnetStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        private int _lockState;
        public virtual int LockState
        {
            get
            {
                return this._lockState;
            }
            set
            {
                // Only a real change updates LockStateChangeTime and calls OnLockStateChanged.
                if (_lockState != value)
                {
                    this._lockState = value;
                    this.LockStateChangeTime = System.DateTime.Now;
                    this.OnLockStateChanged();
                }
            }
        }

        public virtual DateTime LockStateChangeTime { get; private set; }

        protected virtual void OnLockStateChanged()
        {
        }

        /// <summary>
        /// 门点破坏状态，-10：正常
        /// </summary>
        public virtual int BrokenState
        {
            get { return this._brokenState; }
            set
            {
                if (value == this._brokenState) return;
                var oldState = this._brokenState;
                this._brokenState = value;
                // A move to -10 is stored, but no timestamp, notice or events follow. The next
                // fault value after -10 is then reported as a change.
                if (_brokenState == -10)
                {
                    return;
                }

                this.BrokenStateChangeTime = System.DateTime.Now;
                // A fault notice is queued only when door-fault notification is enabled.
                if (DoorUnitNotifyWork.EnableNotifyDoorFault)
                {
                    LastTimeOfBrokenStateSendingOut = DateTime.Now;
                    DoorUnitNotifyWork.Enqueue(new NoticePackage<AcssDoorUnit>(Peripheral.Controller, Notify.NoticeType.DoorFault, LastTimeOfBrokenStateSendingOut, _brokenState, this));
                }
                this.OnBrokenStateChanged(oldState, _brokenState);
                this.OnCompositeStateChanged(StateType.Break, oldState, _brokenState);
            }

        }

        /// <summary>
        /// 开门超时（值为1表示开门超时）
        /// </summary>
        public int OpenedTimeoutState
        {
            get { return this._openedTimeoutState; }
            set
            {
                // Unlike the magnet and broken states, a timeout change queues no notice here;
                // OnStateChanged sends that notice.
                if (value == this._openedTimeoutState)
                {
                    return;
                }
                int oldState = this._openedTimeoutState;
                this._openedTimeoutState = value;

                this.OpenedTimeoutChangeTime = System.DateTime.Now;
                this.OnOpenedTimeoutStateChanged(oldState, _openedTimeoutState);
                this.OnCompositeStateChanged(StateType.OpenTimeout, oldState, _openedTimeoutState);

            }

        }

        public DateTime OpenedTimeoutChangeTime { get; set; }

        public event StateChangedEventHandler OpenedTimeoutStateChanged;

        protected virtual void OnOpenedTimeoutStateChanged(int oldState, int newState)
        {
            if (this.OpenedTimeoutStateChanged != null)
            {
                this.OpenedTimeoutStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        public virtual DateTime BrokenStateChangeTime { get; private set; }

        public event StateChangedEventHandler BrokenStateChanged;

        protected virtual void OnBrokenStateChanged(int oldState, int newState)
        {
            if (this.BrokenStateChanged != null)
            {
                this.BrokenStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        /// <summary>
        /// 一体机出入标识
        /// </summary>
        public virtual int IOFlag { get; set; }

        public event CompositeStateChangedEventHandler CompositeStateChanged;

        /// <summary>
        /// Every specific state change, and every connection change, also passes through here, so a
        /// CompositeStateChanged handler sees all of them in order.
        /// </summary>
        protected virtual void OnCompositeStateChanged(StateType type, int oldState, int newState)
        {
            if (this.CompositeStateChanged != null)
            {
                this.CompositeStateChanged(this, new CompositeStateChangedEventArgs(type, oldState, newState));
            }
        }

        protected override void OnConnectStateChanged(int oldState, int newState)
        {
            var controller = this.Peripheral.Controller;
            Logger.Debug(string.Format("AcssDoorUnit: 控制器[{0},{1}]门号{2}连接状态发生改变，新状态为：{3}。",
                        this.ControllerNo, controller.Name, this.DoorNo, newState == 0 ? "掉线" : "连接"));
            base.OnConnectStateChanged(oldState, newState);
            this.OnCompositeStateChanged(StateType.Connect, oldState, newState);
        }

        protected override void OnStateChanged(int oldState, int newState)
        {
            // Only the low four bits pick the lock and timeout cases. For example, 0x23 gives 3,
            // which falls in 1 to 6 and marks the door unlocked.
            var lowState = newState & 0x0F;

            if (lowState > 0 && lowState < 7)
            {
                // 解锁
                this.LockState = 1;
            }

            // The magnet mapping checks the unit's full State value rather than the low bits.
            // States 9 and 46 give broken, 12 and 30 give open, and 14 gives closed.
            if (this.State == 9 || this.State == 46)
            {
                // 破门
                this.MagnetState = 2;
            }
            else if (this.State == 12 || this.State == 30)
            {
                // 开门
                this.MagnetState = 1;
            }
            else if (this.State == 14)
            {
                // 关门
                this.MagnetState = 0;
            }

            // State 12 also has a low nibble of 12, so it marks the door both open and timed out.
            // State 28 (0x1C) marks only the timeout.
            if (lowState == 12)
            {
                // 开门超时
                this.OpenedTimeoutState = 1;
                if (DoorUnitNotifyWork.EnableNotifyDoorStatus)
                {
                    LastTimeOfMagnetStateSendingOut = DateTime.Now;
                    DoorUnitNotifyWork.Enqueue(new NoticePackage<AcssDoorUnit>(Peripheral.Controller, Notify.NoticeType.DoorStatus, LastTimeOfMagnetStateSendingOut, 12, this));
                }
            }
            // The base handler runs after the derived states have been updated.
            base.OnStateChanged(oldState, newState);
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo { get; set; }

        /// <summary>
        /// 门号
        /// </summary>
        public int DoorNo { get; set; }

        /// <summary>
        /// 房间ID
        /// </summary>
        public int RoomID { get; set; }

        /// <summary>
        /// 关联人脸识别设备编号
        /// </summary>
        public string FaceSerialNo { get; set; }

        /// <summary>
        /// 关联人脸识别设备厂家
        /// </summary>
        public string FaceVendor { get; set; }

        /// <summary>
        /// 关联人脸识别控制器编号
        /// </summary>
        public string FaceControllerNo { get; set; }
    }
}
