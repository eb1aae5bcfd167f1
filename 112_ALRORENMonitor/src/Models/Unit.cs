/*
 * Abstract base for a monitored unit that tracks a state, a connected flag and a group state. Each
 * setter acts only when the value actually changes: it stores the value, stamps the change time,
 * then raises an event carrying the old and new values. BindPeripheral forwards a Peripheral's
 * state and connection events into these setters, so changes flow from the device to the unit and
 * on to the unit's subscribers.
 */
using System;
using System.Threading;
using ALROREN.AM.Unity;

namespace ALROREN.Monitor.Models {
    public abstract class Unit {
        public virtual string Name { get; set; }
        public virtual string Position { get; set; }

        protected Unit() {
        }

        /// <summary>
        /// Starting at -1 makes the first assignment of any real state, 0 included, raise
        /// StateChanged.
        /// </summary>
        private int _state = -1;
        public virtual int State {
            get { return _state; }
            set {
                if (value != _state) {
                    var oldstate = _state;
                    _state = value;

                    StateChangeTime = DateTime.Now;

                    // The event is raised after the field and time are updated, so handlers
                    // reading State see the new value.
                    OnStateChanged(oldstate, _state);
                }
            }
        }
        public DateTime StateChangeTime { get; private set; }
        public event StateChangedEventHandler StateChanged;
        protected virtual void OnStateChanged(int oldState, int newState) {
            if (StateChanged != null) {
                StateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        public virtual Peripheral Peripheral {
            get;
            private set;
        }
        public virtual void BindPeripheral(Peripheral p) {
            // Each call adds new handlers. A repeated bind forwards every change twice, but the
            // second assignment equals the current value and raises nothing.
            p.StateChanged += (sender, e) => {
                State = e.NewState;
            };
            
            p.ConnectStateChanged += (sender, e) => {
                // Only 1 counts as connected; any other value marks the unit disconnected.
                Connected = (e.NewState == 1);
            };

            p.Unit = this;
            this.Peripheral = p;
        }

        /// <summary>
        /// Starts true, so the first change that raises an event is to false.
        /// </summary>
        private bool _connected = true;
        public virtual bool Connected {
            get { return _connected; }
            set {
                if (_connected != value) {
                    var oldValue = _connected;
                    _connected = value;

                    ConnectStateChangeTime = DateTime.Now;
                    // The bool is passed to handlers as 1 for connected and 0 for disconnected.
                    OnConnectStateChanged(oldValue ? 1 : 0, _connected ? 1 : 0);
                }

            }

        }
        public virtual DateTime ConnectStateChangeTime { get; private set; }
        public event StateChangedEventHandler ConnectStateChanged;
        protected virtual void OnConnectStateChanged(int oldState, int newState) {
            if (ConnectStateChanged != null) ConnectStateChanged(this, new StateChangedEventArgs(oldState, newState));
        }
        
        /// <summary>
        /// 分组状态
        /// </summary>
        private int _groupState;
        /// <summary>
        /// The backing field starts at 0, so assigning 0 first raises no event and leaves
        /// GroupStateChangeTime at its default.
        /// </summary>
        public int GroupState {
            get { return _groupState; }
            set {
                if (value != _groupState) {
                    var oldstate = _groupState;
                    _groupState = value;
                    GroupStateChangeTime = DateTime.Now;
                    OnGroupStateChanged(oldstate, value);
                }
            }
        }

        public DateTime GroupStateChangeTime { get; private set; }
        public event StateChangedEventHandler GroupStateChanged;
        protected virtual void OnGroupStateChanged(int oldState, int newState) {
            if (GroupStateChanged != null) {
                GroupStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

    }
}
