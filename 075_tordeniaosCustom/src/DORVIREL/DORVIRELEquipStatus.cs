using System.Collections.Generic;
using tordenia.os.Park;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Wrapper that carries several equipment status items in one push; its only content is the
    /// dataItems list.
    /// </summary>
    public class DORVIRELEquipStatusParm
    {

        /// <summary>
        /// The list is created here, so a new wrapper holds an empty list rather than null and
        /// items can be added at once.
        /// </summary>
        public DORVIRELEquipStatusParm()
        {
            dataItems = new List<DORVIRELEquipStatusItem>();
        }
        public List<DORVIRELEquipStatusItem> dataItems { get; set; }

    }

    /// <summary>
    /// One equipment state record; state holds one of the strings connected, break or offline, and
    /// timestamp is in Unix UTC seconds.
    /// </summary>
    public class DORVIRELEquipStatusItem
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        /// <value></value>
        public string equipmentId { get; set; }

        /// <summary>
        /// 设备状态
        /// 设备连接：connected 
        /// 设备断连：break 
        /// 设备离线：offline 
        /// </summary>
        /// <value></value>
        public string state { get; set; }
        /// <summary>
        /// 更新时间（Unix 时间戳，UTC 秒级）
        /// </summary>
        /// <value></value>
        public long timestamp { get; set; }

    }
}
