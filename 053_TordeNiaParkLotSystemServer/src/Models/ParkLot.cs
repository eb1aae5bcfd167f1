/*
 * Models one parking space: its map placement, owning controller, fixed plate, LEDs, area and
 * group, and the detector status that drives the system. Writing Status remaps the raw detector
 * code and accepts a change only when it differs and Settings.ChangeInterval seconds have passed
 * since the last accepted change; it then records OldStatus and UpdateTime and raises
 * StatusChanged. The same write also derives the magnetic enter/leave flag IOFlag, stamps InDate
 * on entry and raises IOStatusChanged. StateChanged and IOStateChanged describe only the latest
 * Status write, so callers must read them right after assigning Status. Area is a plain holder for
 * a named region tied to a map.
 */
using System;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 车位
    /// </summary>
    public class ParkLot:IDisplay,IPartDevice
    {
        /// <summary>
        /// 车位编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// Cached alias text, filled on the first read of AliasAddress and never cleared.
        /// </summary>
        string _aliasAddress;
        int _status=-1;
        int _ioFlag;
        
        DateTime _updateTime;
        IList<LedBase> _leds;
        /// <summary>
        /// Cached result of IsFix; it stays null until the first read.
        /// </summary>
        bool? _isFix;

        /// <summary>
        /// Stores the status directly instead of going through the Status setter, so construction
        /// does no remapping, no interval check and raises no events; OldStatus starts at -1.
        /// </summary>
        public ParkLot(int status, DateTime updateTime, int ioFlag, DateTime inDate)
        {
            OldStatus = -1;
            _status = status;
            _updateTime = updateTime;
            _ioFlag = ioFlag;
            this.InDate = inDate;
            _leds = new List<LedBase>();
        }

        /// <summary>
        /// 地图编号(当这个字段设置时说明车位是从数据库中筛选出来的，这个是编号是车位对应的某个地图)
        /// </summary>
        public string MapNo { get; set; }
        /// <summary>
        /// 车位的名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 探测器地址
        /// </summary>
        public int SubAddress { get; set; }
        /// <summary>
        /// 车位角度
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }
        /// <summary>
        /// X
        /// </summary>
        public int X { get; set; }
        /// <summary>
        /// Y
        /// </summary>
        public int Y { get; set; }
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool IsHidden { get; set; }
        /// <summary>
        /// 状态是否发生变化(无延缓)
        /// </summary>
        public bool StateChanged { get; private set; }

        #region 超声波及感应
        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            get { return _status; }
            set
            {
                // Besides the existing mapping of 3 to unknown, the value 2 becomes 1 when
                // Settings.ExceptionDisabled is set; every other value passes through unchanged.
                var now = DateTime.Now;
                // 如果是无探测器(3)，那么把状态设置为未知(-1)
                var status = value == 3 ? -1 : (Settings.ExceptionDisabled && value == 2 ? 1 : value);

                // A differing status is accepted only after ChangeInterval seconds have passed
                // since UpdateTime. For example, with an interval of 5 and the last change
                // accepted 3 s ago, the new value is dropped rather than queued, and StateChanged
                // is false; a repeat write at least 5 s after that change is needed to apply it.
                if (status != _status && (now - UpdateTime) >= TimeSpan.FromSeconds(Settings.ChangeInterval))
                {
                    OldStatus = _status;
                    _status = status;
                    UpdateTime = now;
                    // StateChanged is set before the event fires, so StatusChanged handlers see it
                    // as true.
                    StateChanged = true;
                    OnStatusChanged();
                }
                else
                {
                    StateChanged = false;
                }

                // IOFlag follows the raw value, not the remapped status, and ignores the interval.
                // A value of 1 sets enter (1) and 0 sets leave (2); any other code leaves IOFlag
                // unchanged with IOStateChanged false.
                IOStateChanged = false;
                if (value == 1)
                {
                    IOFlag = 1;
                }
                if (value == 0)
                {
                    IOFlag = 2;
                }
                // Only accepted changes into a fault-type status are logged as errors.
                if (StateChanged && (_status == 2 || _status == 3 || _status == 4))
                {
                    Common.Log.Error(string.Format("异常车位状态变化:{0} addr:{1} state:{2}.", Name, this.AliasAddress, _status));
                }
            }
        }
        /// <summary>
        /// 状态名称
        /// </summary>
        public virtual string StatusName
        {
            get
            {
                var s = "";
                // Reads the stored, already remapped status; any code outside -1 to 4 gives an
                // empty name.
                switch (Status)
                {
                    case -1:
                        s = "未知";
                        break;
                    case 0:
                        s = "无车";
                        break;
                    case 1:
                        s = "有车";
                        break;
                    case 2:
                        s = "探测器故障或未连接";
                        break;
                    case 3:
                        s = "无探测器";
                        break;
                    case 4:
                        s = "超时告警";
                        break;
                    default:
                        break;
                }
                return s;
            }
        }
        /// <summary>
        /// 旧的状态码
        /// </summary>
        public int OldStatus { get; private set; }
        /// <summary>
        /// 地址别名：子控制器地址(0).父控制器地址(1)...探头地址(5) 显示为 0.1..5
        /// </summary>
        public virtual string AliasAddress
        {
            get
            {
                // Built once from the controller present at the first read. For example,
                // controller Addr 1 with no switch and SubAddress 5 gives "1..5", and no
                // controller gives "0.5". Later controller changes are not reflected.
                if (_aliasAddress == null)
                {
                    if (this.Controller == null)
                        _aliasAddress = "0."+this.SubAddress.ToString();
                    if (this.Controller != null && this.Controller.Switch != null)
                        _aliasAddress = string.Format("{0}.{1}..{2}", this.Controller.Switch.Addr, this.Controller.Addr, SubAddress);
                    if (this.Controller != null && this.Controller.Switch == null)
                    {
                        _aliasAddress = string.Format("{0}..{1}", this.Controller.Addr, SubAddress);
                    }
                    if (_aliasAddress == null) _aliasAddress = string.Empty;
                }
                return _aliasAddress;
            }
        }
        #endregion

        #region 地磁
        /// <summary>
        /// 地磁状态是否发生变化
        /// </summary>
        public bool IOStateChanged { get; private set; }
        /// <summary>
        /// 地磁状态 1 进入  2离开
        /// </summary>
        public int IOFlag
        {
            get
            {
                return _ioFlag;
            }
            private set
            {
                // Only a real change stamps InDate (on entry) and raises IOStatusChanged. The
                // event fires before IOStateChanged is set to true, so a handler reading it sees
                // the value left by the Status setter.
                if (!value.Equals(_ioFlag))
                {
                    _ioFlag = value;
                    if (value == 1)
                    {
                        InDate = DateTime.Now;
                    }
                    OnIOStatusChanged();
                    IOStateChanged = true;
                }
                else
                {
                    IOStateChanged = false;
                }
            }
        }
        /// <summary>
        /// 进入时间
        /// </summary>
        public DateTime InDate { get; private set; }
        #endregion
        /// <summary>
        /// 地址=控制器地址
        /// </summary>
        public virtual ushort Address
        {
            get
            {
                // Only device modes 0 and 3 expose the controller's address; every other mode, or
                // a missing controller, yields 0.
                if (Settings.DevMode == 0 || Settings.DevMode == 3)
                {
                    if(this.Controller!=null)
                    {
                        return this.Controller.Address;
                    }
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo { get; set; }
        /// <summary>
        /// 设备
        /// </summary>
        public virtual Controller Controller { get; set; }
        /// <summary>
        /// 状态更新时间
        /// </summary>
        public virtual DateTime UpdateTime { get { return _updateTime; } private set { _updateTime = value; } }
        /// <summary>
        /// 保存到数据库的最后时间
        /// </summary>
        public DateTime DelaySaveTime { get; set; }
        /// <summary>
        /// 正在远程修改
        /// </summary>
        public bool Updating { get; set; }
        /// <summary>
        /// 探测器参数
        /// </summary>
        public virtual TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev ParkLotDetectionDev { get; set; }

        /// <summary>
        /// 固定在车位的车牌
        /// </summary>
        public string PlateNo { get; set; }
        /// <summary>
        /// 临时车牌
        /// </summary>
        public string TempPlateNo { get; set; }
        /// <summary>
        /// 照片所在路径
        /// </summary>
        public string ImgDataPath { get; set; }
        /// <summary>
        /// 屏列表
        /// </summary>
        public IEnumerable<LedBase> Leds { get { return _leds; } }

        /// <summary>
        /// Appends the LED without checking for duplicates.
        /// </summary>
        public void AddLed(LedBase led)
        {
            _leds.Add(led);
        }
        /// <summary>
        /// 车位灯
        /// </summary>
        public ParkingLight ParkingLight { get; set; }

        /// <summary>
        /// 是否是固定车位
        /// </summary>
        public bool IsFix
        {
            get
            {
                // Evaluated once from PlateNo at the first read: the lot counts as fixed when
                // PlateNo holds non-whitespace text. Later PlateNo changes do not alter the cached
                // answer.
                if (!_isFix.HasValue) _isFix = string.IsNullOrWhiteSpace(PlateNo) == false;
                return _isFix.Value;
            }
        }
        /// <summary>
        /// 地图
        /// </summary>
        public Map Map
        {
            get
            {
                // A lot without a controller has no map.
                if (Controller == null) return null;
                return Controller.Map;
            }
        }
        /// <summary>
        /// 区域编号
        /// </summary>
        public string AreaNo { get; set; }
        Area _area;
        /// <summary>
        /// 区域
        /// </summary>
        public Area Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 停车场分组编号
        /// </summary>
        public string GroupNo { get; set; }
        ParkLotGroup _group;
        /// <summary>
        /// 停车场分组
        /// </summary>
        public ParkLotGroup Group
        {
            get { return _group; }
            set { _group = value; }
        }
        /// <summary>
        /// 探测器类型(-1 无探测器  0 未知 1 超声波 2 感应)
        /// </summary>
        public int DetectionDevType { get; set; }

        /// <summary>
        /// 车位类型（是否为免费车位：1.免费收费   2.免费）
        /// </summary>
        public int ParkLotType{get;set;}
        #region 事件
        public event EventHandler StatusChanged;
        /// <summary>
        /// Raised only from the Status setter when a change is accepted, with the lot as sender and
        /// empty arguments.
        /// </summary>
        protected void OnStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 地磁状态变化事件
        /// </summary>
        public event EventHandler IOStatusChanged;
        protected void OnIOStatusChanged()
        {
            if (IOStatusChanged != null)
            {
                IOStatusChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
    /// <summary>
    /// 区域
    /// </summary>
    public class Area
    {
        /// <summary>
        /// 区域编号
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 地图编号
        /// </summary>
        public string MapNo { get; set; }
        /// <summary>
        /// 地图
        /// </summary>
        public Map Map { get; set; }
    }
}
