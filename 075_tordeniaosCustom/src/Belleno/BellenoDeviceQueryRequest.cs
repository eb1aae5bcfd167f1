/*
 * Device query request with a flat set of string identifiers and integer device settings, each
 * mapped to a camelCase JSON name. None of the members sets EmitDefaultValue to false. Every int
 * therefore goes out even when it was never assigned, and an unset setting reaches the receiver as
 * 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// The caller fills every member. There is no constructor logic, so nothing here supplies
    /// defaults, a timestamp or the product code.
    /// </summary>
    [DataContract]
    public class BellenoDeviceQueryRequest
    {
        private string _productCode;
        private string _commandId;
        private string _deviceCode;
        /// <summary>
        /// This is a plain string, so the caller must format it as its summary shows, in yyyy-MM-dd
        /// HH:mm:ss form; nothing here checks the format.
        /// </summary>
        private string _currentTime;
        private string _cardCryptKey;
        /// <summary>
        /// The work mode codes are carried as a string, so mode 2 is sent as "2" and not as a JSON
        /// number.
        /// </summary>
        private string _deviceWorkMode;
        /// <summary>
        /// Threshold, frequency, power and wake cycle are ints with no range check here. A value of
        /// 0 is serialized as is, just like a real setting.
        /// </summary>
        private int _batteryThreshold;
        private int _frequencyPoint;
        private int _workPower;
        private int _wakeCycle;
        private int _shieldTag;
        /// <summary>
        /// Reboot and reset-factory are int flags rather than bools, so the caller sends the
        /// numeric value the device side expects.
        /// </summary>
        private int _reboot;
        private int _resetFactory;

        /// <summary>
        /// 产品标识
        /// </summary>
        [DataMember(Name="productCode")]
        public string ProductCode { get => _productCode; set => _productCode = value; }

        /// <summary>
        /// 请求命令编号
        /// </summary>
        [DataMember(Name="commandId")]
        public string CommandId { get => _commandId; set => _commandId = value; }

        /// <summary>
        /// 设备标识
        /// </summary>
        [DataMember(Name="deviceCode")]
        public string DeviceCode { get => _deviceCode; set => _deviceCode = value; }

        /// <summary>
        /// 当前时间戳 例:2022-09-19 14:50:01
        /// </summary>
        [DataMember(Name="currentTime")]
        public string CurrentTime { get => _currentTime; set => _currentTime = value; }

        /// <summary>
        /// 加密密钥，用于视频端加密门禁卡号
        /// </summary>
        [DataMember(Name="cardCryptKey")]
        public string CardCryptKey { get => _cardCryptKey; set => _cardCryptKey = value; }

        /// <summary>
        /// 设别工作模式  枚举值:（ 1：一辆车一个临时卡，2:一辆车多个月租卡，多个月租卡，卡片内没有车牌数据 3:一辆车只能有一个月租卡，3月租卡，卡片内没有车牌数据 ）
        /// </summary>
        [DataMember(Name="deviceWorkMode")]
        public string DeviceWorkMode { get => _deviceWorkMode; set => _deviceWorkMode = value; }

        /// <summary>
        /// 低电量阀值
        /// </summary>
        [DataMember(Name="batteryThreshold")]
        public int BatteryThreshold { get => _batteryThreshold; set => _batteryThreshold = value; }

        /// <summary>
        /// 工作打点频率
        /// </summary>
        [DataMember(Name="frequencyPoint")]
        public int FrequencyPoint { get => _frequencyPoint; set => _frequencyPoint = value; }

        /// <summary>
        /// 工作功率
        /// </summary>
        [DataMember(Name="workPower")]
        public int WorkPower { get => _workPower; set => _workPower = value; }

        /// <summary>
        /// 唤醒周期
        /// </summary>
        [DataMember(Name="wakeCycle")]
        public int WakeCycle { get => _wakeCycle; set => _wakeCycle = value; }

        /// <summary>
        /// 屏蔽标识
        /// </summary>
        [DataMember(Name="shieldTag")]
        public int ShieldTag { get => _shieldTag; set => _shieldTag = value; }

        /// <summary>
        /// 远程重启标识位
        /// </summary>
        [DataMember(Name="reboot")]
        public int Reboot { get => _reboot; set => _reboot = value; }

        /// <summary>
        /// 恢复出厂值设置
        /// </summary>
        [DataMember(Name="resetFactory")]
        public int ResetFactory { get => _resetFactory; set => _resetFactory = value; }
    }
}
