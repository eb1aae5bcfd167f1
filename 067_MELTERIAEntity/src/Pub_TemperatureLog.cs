using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 测温信息
    /// </summary>
    [Serializable]
    public class Pub_TemperatureLog
    {
        /// <summary>
        /// 流水编号
        /// </summary>
        private int _autoid;

        /// <summary>
        /// 父控制器编号
        /// </summary>
        private string _pcontrollerno;

        /// <summary>
        /// 父控制器名称
        /// </summary>
        private string _pcontrollername;

        /// <summary>
        /// 控制器编号
        /// </summary>
        private string _controllerno;

        /// <summary>
        /// 控制器名称
        /// </summary>
        private string _controllername;

        /// <summary>
        /// 出入标志 0:未定义 1:入 2:出 10:进出
        /// </summary>
        private int _ioflag;

        /// <summary>
        /// 温度
        /// </summary>
        private float _temperature;

        /// <summary>
        /// 最高温度
        /// </summary>
        private float _maxtemperature;

        /// <summary>
        /// 最低温度
        /// </summary>
        private float _mintemperature;

        /// <summary>
        /// 温度是否报警
        /// </summary>
        private bool _temperaturealarm;

        /// <summary>
        /// 抓拍照片
        /// </summary>
        private string _photo;

        /// <summary>
        /// 激活模式
        /// </summary>
        private int _moduletype;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _cdatetime;

        /// <summary>
        /// 初始化 <see cref="Pub_TemperatureLog"/> 类的新实例。
        /// </summary>
        public Pub_TemperatureLog()
        {
        }

        /// <summary>
        /// 获取或设置 流水编号
        /// </summary>
        public int AutoID { get => this._autoid; set => this._autoid = value; }

        /// <summary>
        /// 获取或设置 父控制器编号
        /// </summary>
        public string PControllerNo { get => this._pcontrollerno; set => this._pcontrollerno = value; }

        /// <summary>
        /// 获取或设置 父控制器名称
        /// </summary>
        public string PControllerName { get => this._pcontrollername; set => this._pcontrollername = value; }

        /// <summary>
        /// 获取或设置 控制器编号
        /// </summary>
        public string ControllerNo { get => this._controllerno; set => this._controllerno = value; }

        /// <summary>
        /// 获取或设置 控制器名称
        /// </summary>
        public string ControllerName { get => this._controllername; set => this._controllername = value; }

        /// <summary>
        /// 获取或设置 出入标志 0:未定义 1:入 2:出 10:进出
        /// </summary>
        public int IOFlag { get => this._ioflag; set => this._ioflag = value; }

        /// <summary>
        /// 获取或设置 温度
        /// </summary>
        public float Temperature { get => this._temperature; set => this._temperature = value; }

        /// <summary>
        /// 获取或设置 最高温度
        /// </summary>
        public float MaxTemperature { get => this._maxtemperature; set => this._maxtemperature = value; }

        /// <summary>
        /// 获取或设置 最低温度
        /// </summary>
        public float MinTemperature { get => this._mintemperature; set => this._mintemperature = value; }

        /// <summary>
        /// 获取或设置 温度是否报警
        /// </summary>
        public bool TemperatureAlarm { get => this._temperaturealarm; set => this._temperaturealarm = value; }

        /// <summary>
        /// 获取或设置 抓拍照片
        /// </summary>
        public string Photo { get => this._photo; set => this._photo = value; }

        /// <summary>
        /// 获取或设置 激活模式
        /// </summary>
        public int ModuleType { get => this._moduletype; set => this._moduletype = value; }

        /// <summary>
        /// 获取或设置 备注
        /// </summary>
        public string Remark { get => this._remark; set => this._remark = value; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CDateTime { get => this._cdatetime; set => this._cdatetime = value; }

        /// <summary>
        /// 从对象转为实体对象
        /// </summary>
        public static Pub_TemperatureLog From(TemperatureRecord temperatureRecord)
        {
            // Returns null, not an empty log, when the record or its device info is absent.
            // Callers must check for null.
            if (temperatureRecord == null || temperatureRecord.DeviceInfo == null) return null;
            // Any DeviceInfo that is not a Pub_TemperatureCtrl makes this cast throw
            // InvalidCastException.
            Pub_TemperatureCtrl temperatureInfo = (Pub_TemperatureCtrl)temperatureRecord.DeviceInfo;
            // AutoID, Photo and Remark are not copied and keep their defaults (0 and null).
            // CDateTime comes from the reading, not from the current time.
            Pub_TemperatureLog temperatureLog = new Pub_TemperatureLog()
            {
                PControllerNo = temperatureInfo.PControllerNo,
                PControllerName = temperatureInfo.PControllerName,
                ControllerNo = temperatureInfo.ControllerNo,
                ControllerName = temperatureInfo.FullName,
                IOFlag = temperatureInfo.IOFlag,
                Temperature = temperatureRecord.Temperature,
                MaxTemperature = temperatureRecord.MaxTemperature,
                MinTemperature = temperatureRecord.MinTemperature,
                TemperatureAlarm = temperatureRecord.TemperatureAlarm,
                ModuleType = temperatureInfo.ModuleType,
                CDateTime = temperatureRecord.CDateTime
            };
            return temperatureLog;
        }
    }
}
