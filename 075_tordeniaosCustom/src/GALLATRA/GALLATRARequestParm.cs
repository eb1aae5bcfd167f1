/*
 * Data shapes for a GALLATRA upload. One request carries a schoolId and a list of records, and
 * each record names a gate device, a card, a record type and a time, all as strings.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.GALLATRA
{
    public class GALLATRARequestParm
    {
        /// <summary>
        /// The list is created up front so records can be added without a null check.
        /// </summary>
        public GALLATRARequestParm()
        {
            this.records = new List<GALLATRARecord>();
        }

        /// <summary>
        /// 学校唯一ID
        /// </summary>
        public string schoolId { get; set; }

        public List<GALLATRARecord> records { get; set; }

    }

    public class GALLATRARecord
    {

        /// <summary>
        /// 通道设备id
        /// </summary>
        public string gateDeviceId { get; set; }

        /// <summary>
        /// 卡ID
        /// </summary>
        public string studentDeviceId { get; set; }


        /// <summary>
        /// 类型
        /// </summary>
        public string recordType { get; set; }

        /// <summary>
        /// 进出场时间
        /// </summary>
        public string recordDate { get; set; }
    }

}
