/*
 * Reports free-space figures for a park: merchant number, a timestamp in seconds, park ID, the
 * total number of spaces, the free temporary spaces and a per-area breakdown made of
 * SurplusStallInfo items. Nothing here derives total or overSpace from the list, so the caller has
 * to keep the totals and the breakdown consistent. For example, a park of 200 spaces with 35
 * temporary spaces free is sent as total 200 and overSpace 35, whatever the list holds.
 */
using tordenia.os.Park.Area;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 余位信息数据上传
    /// </summary>
    [DataContract]
    public class SurplusStallUpload
    {
        string _mchId;
        long _ts;
        string _parkingId;
        /// <summary>
        /// A plain int with no lower bound checked, so a negative count is sent unchanged.
        /// </summary>
        int _total;
        int _overSpace;
        /// <summary>
        /// Null until assigned. The element type comes from the park-area namespace, not from this
        /// upload package.
        /// </summary>
        List<SurplusStallInfo> _list;

        /// <summary>
        /// 平台提供的商户号
        /// </summary>
        [DataMember(Name = "mchId")]
        public string mchId
        {
            get { return _mchId; }
            set { _mchId = value; }
        }

        /// <summary>
        /// 时间戳(精确到秒)
        /// </summary>
        [DataMember(Name = "ts")]
        public long ts
        {
            get { return _ts; }
            set { _ts = value; }
        }

        /// <summary>
        /// 车场ID 
        /// </summary>
        [DataMember(Name = "parkingId")]
        public string parkingId
        {
            get { return _parkingId; }
            set { _parkingId = value; }
        }

        /// <summary>
        /// 车位总数
        /// </summary>
        [DataMember(Name = "total")]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// 临时车位余位数量
        /// </summary>
        [DataMember(Name = "overSpace")]
        public int overSpace
        {
            get { return _overSpace; }
            set { _overSpace = value; }
        }

        /// <summary>
        /// 区域-车位类型 余位明细
        /// </summary>
        [DataMember(Name = "list")]
        public List<SurplusStallInfo> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
