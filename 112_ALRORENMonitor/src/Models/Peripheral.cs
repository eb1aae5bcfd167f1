/*
 * Base class for a device attached to a controller, tracking a numeric state and a connected flag.
 * Assigning either property a different value records the change time and calls an overridable
 * handler that raises the matching event; assigning the same value does nothing. Connection
 * changes are passed as 1 or 0 and logged with the controller's number and name.
 */
using ALROREN.AM.Unity;
using System;

namespace ALROREN.Monitor.Models
{
    /// <summary>
    /// 外围设备.
    /// </summary>
    public abstract class Peripheral
    {
        public event StateChangedEventHandler StateChanged;
        public event StateChangedEventHandler ConnectStateChanged;

        public virtual ushort Addr { get; set; }

        public virtual string Position { get; set; }

        public virtual string Name { get; set; }

        protected Peripheral()
        {
        }

        /// <summary>
        /// -1 marks a state never set, so the first assignment of any other value raises
        /// StateChanged.
        /// </summary>
        private int _state = -1;

        public virtual int State
        {
            get { return _state; }
            set
            {
                if (value != _state)
                {
                    int oldState = _state;
                    _state = value;
                    // The time is stamped before the handler runs, so StateChanged listeners
                    // already see the new change time.
                    StateChangeTime = DateTime.Now;
                    OnStateChanged(oldState, _state);
                }
            }
        }

        /// <summary>
        /// 状态改变时间
        /// </summary>
        public DateTime StateChangeTime { get; private set; }

        protected virtual void OnStateChanged(int oldState, int newState)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        /// <summary>
        /// Devices start as connected, so only a report of false is the first to raise
        /// ConnectStateChanged.
        /// </summary>
        private bool _connected = true;
        public virtual bool Connected
        {
            get { return _connected; }
            set
            {
                if (_connected != value)
                {
                    var oldState = _connected;
                    _connected = value;
                    ConnectStateChangeTime = DateTime.Now;
                    OnConnectStateChanged(oldState ? 1 : 0, _connected ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// 连接状态改变时间
        /// </summary>
        public virtual DateTime ConnectStateChangeTime { get; private set; }

        protected virtual void OnConnectStateChanged(int oldState, int newState)
        {
            // The door number is logged as Addr + 1, so Addr 0 appears as door 1. Controller must
            // be set by then, because its No and Name are read here.
            Logger.Debug(string.Format("子设备: 控制器[{0},{1}]门号{2}连接状态发生改变，新状态为：{3}。", this.Controller.No, this.Controller.Name, Addr + 1, (newState == 0 ? "掉线" : "连接")));
            if (ConnectStateChanged != null)
            {
                ConnectStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        /// <summary>
        /// 设备的规格.
        /// </summary>
        public virtual Unit Unit { get; internal set; }

        /// <summary>
        /// 所属控制器.
        /// </summary>
        internal virtual Controller Controller { get; set; }

        public virtual void Init()
        {

        }
    }
}
