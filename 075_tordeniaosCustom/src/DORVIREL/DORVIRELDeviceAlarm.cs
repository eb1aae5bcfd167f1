using System.Collections.Generic;
using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper that carries several device alarm items in one push; its only content is the
    /// dataItems list.
    /// </summary>
    public class DORVIRELDeviceAlarmParm
    {

        /// <summary>
        /// The list is created here, so a new wrapper always starts with an empty list rather than
        /// null.
        /// </summary>
        public DORVIRELDeviceAlarmParm()
        {
            dataItems = new List<DORVIRELDeviceAlarmItem>();
        }
        public List<DORVIRELDeviceAlarmItem> dataItems { get; set; }

    }

    /// <summary>
    /// One device alarm as pushed; resolveFlag is 0 for unresolved and 1 for resolved, and since
    /// int defaults to 0 a new item reads as unresolved until set.
    /// </summary>
    public class DORVIRELDeviceAlarmItem
    {
        /// <summary>
        /// 设备报警唯一id
        /// </summary>
        /// <value></value>
        public string itemId{ get; set; }
        /// <summary>
        /// 停车场编号
        /// </summary>
        /// <value></value>
        public string parkCode{ get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        /// <value></value>
        public string parkName{ get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        /// <value></value>
        public string deviceNo{ get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        /// <value></value>
        public string deviceName{ get; set; }
        /// <summary>
        /// 设备地点
        /// </summary>
        /// <value></value>
        public string devicePlace{ get; set; }
        /// <summary>
        /// 报警时间
        /// </summary>
        /// <value></value>
        public string alarmTime{ get; set; }
        /// <summary>
        /// 报警原因
        /// </summary>
        /// <value></value>
        public string alarmReason{ get; set; }
        /// <summary>
        /// 报警是否解决（0-未解决，1-已解决）默认0
        /// </summary>
        /// <value></value>
        public int resolveFlag{ get; set; }
        /// <summary>
        /// 报警解决时间
        /// </summary>
        /// <value></value>
        public string resolveTime{ get; set; }
        /// <summary>
        /// 报警记录操作人姓名
        /// </summary>
        /// <value></value>
        public string operatorName{ get; set; }
        /// <summary>
        /// 操作时间戳（UTC 秒级）
        /// </summary>
        /// <value></value>
        public long timestamp{ get; set; }

    }

    /// <summary>
    /// Counterpart of DORVIRELDeviceAlarmItem with an added integer autoId; the device number is named
    /// deviceID here but deviceNo in the pushed item, so copying by field name alone would leave it
    /// empty.
    /// </summary>
    public class DORVIRELDeviceAlarmItemSrc
    {
        /// <summary>
        /// 设备报警唯一id
        /// </summary>
        /// <value></value>
        public string itemId{ get; set; }
        /// <summary>
        /// 自增主键
        /// </summary>
        /// <value></value>
        public int autoId{ get; set; }
        /// <summary>
        /// 停车场编号
        /// </summary>
        /// <value></value>
        public string parkCode{ get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        /// <value></value>
        public string parkName{ get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        /// <value></value>
        public string deviceID{ get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        /// <value></value>
        public string deviceName{ get; set; }
        /// <summary>
        /// 设备地点
        /// </summary>
        /// <value></value>
        public string devicePlace{ get; set; }
        /// <summary>
        /// 报警时间
        /// </summary>
        /// <value></value>
        public string alarmTime{ get; set; }
        /// <summary>
        /// 报警原因
        /// </summary>
        /// <value></value>
        public string alarmReason{ get; set; }
        /// <summary>
        /// 报警是否解决（0-未解决，1-已解决）默认0
        /// </summary>
        /// <value></value>
        public int resolveFlag{ get; set; }
        /// <summary>
        /// 报警解决时间
        /// </summary>
        /// <value></value>
        public string resolveTime{ get; set; }
        /// <summary>
        /// 报警记录操作人姓名
        /// </summary>
        /// <value></value>
        public string operatorName{ get; set; }
        /// <summary>
        /// 操作时间戳（UTC 秒级）
        /// </summary>
        /// <value></value>
        public long timestamp{ get; set; }

    }
}
