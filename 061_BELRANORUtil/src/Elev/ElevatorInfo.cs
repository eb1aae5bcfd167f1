/*
 * Holds the observable state of one elevator for data binding: its number, controlled mode, fault
 * state, running status, floor position and the time it last started moving. Each setter raises
 * PropertyChanged only when the new value differs. Setting RunningStatus to 1 or 2 also stamps
 * BeginRunningTime with the current time, which raises its own notification after the
 * RunningStatus one.
 */
using System;
using System.ComponentModel;

namespace BELRANOR.Util.Elev
{
    public class ElevatorInfo : INotifyPropertyChanged
    {
        private int? _elevNo = 1;
        public int? ElevNo
        {
            get { return _elevNo; }
            set
            {
                // Comparing nullable ints treats null and any number as different, so changing the
                // value from 1 to null still notifies.
                if (value != _elevNo)
                {
                    _elevNo = value;
                    OnPropertyChanged("ElevNo");
                }

            }
        }//电梯编号 = 1  



        private int? _isControlled = 1;


        public int? IsControlled
        {
            get { return _isControlled; }
            set
            {
                if (value != _isControlled)
                {
                    _isControlled = value;
                    OnPropertyChanged("IsControlled");
                }
            }
        }//是否处于受控模式 = 1 





        private int? _isBroken = 0;

        public int? IsBroken
        {
            get { return _isBroken; }
            set
            {
                if (value != _isBroken)
                {
                    _isBroken = value;
                    OnPropertyChanged("IsBroken");
                }
            }
        }//故障状态
        /// <summary>
        /// 运行状态 0-停止 1-下行 2-上行 3-当时停止
        /// </summary>
        private int? _runningStatus = 0;

        public int? RunningStatus
        {
            get { return _runningStatus; }
            set
            {
                if (value != _runningStatus)
                {
                    _runningStatus = value;
                    OnPropertyChanged("RunningStatus");

                    // Per the field's documented codes, 1 and 2 are the moving states. A change
                    // straight from 1 to 2 restarts the timer, while 0 or 3 leave the last start
                    // time in place.
                    if (RunningStatus == 1 || RunningStatus == 2)
                    {
                        BeginRunningTime = DateTime.Now;
                    }

                }
            }
        }//运行状态






        private int? _position = 1;
        public int? Position
        {
            get { return _position; }
            set
            {
                if (value != _position)
                {
                    _position = value;
                    OnPropertyChanged("Position");

                }
            }
        }//所在楼层位置

        private DateTime? _beginRunningTime = DateTime.Now;
        private Object _lockTime = new object();
        /// <summary>
        /// 启动运行时间
        /// </summary>
        public DateTime? BeginRunningTime
        {
            get { return _beginRunningTime; }
            set
            {
                // The lock serializes concurrent setters, so each compare-and-assign and its
                // notification happen for one writer at a time; reads take no lock.
                lock (_lockTime)
                {

                    if (value != _beginRunningTime)
                    {
                        _beginRunningTime = value;
                        OnPropertyChanged("BeginRunningTime");

                    }
                }
            }
        }//运行开始时间


        /// <summary>
        /// Handlers run synchronously on whichever thread calls the setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
