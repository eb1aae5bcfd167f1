/*
 * Holds one parking-lot status record: an ID, a status code, a collection time and five space
 * counts. Each private field sits behind a plain get/set property with no checks. Every property
 * carries the same lowercase name in both XmlElement and DataMember, so XmlSerializer and
 * DataContract serializers read and write identical element names. Nothing ties the remaining
 * counts to the totals; the type only carries values.
 */
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingState
{
    /// <summary>
    /// XmlRoot sets the root element name only for XmlSerializer; DataContract serializers ignore
    /// it.
    /// </summary>
    [XmlRoot("data")]
    [DataContract]
    public class Data
    {
        private string __ztsjid;
        /// <summary>
        /// The status is kept as a string, so the numeric codes in its summary are neither parsed
        /// nor range-checked here.
        /// </summary>
        private string __tcczt;
        /// <summary>
        /// The collection time is also a string; the format given in its summary is not enforced.
        /// </summary>
        private string __scsj;
        private int __sycws;
        /// <summary>
        /// The counts are int, so a missing element leaves 0, and 0 cannot be told apart from
        /// absent.
        /// </summary>
        private int __gdcws;
        private int __sygdcws;
        private int __lscws;
        private int __sylscws;
        /// <summary>
        /// 总时间ID
        /// </summary>
        [XmlElement("ztsjid")]
        [DataMember(Name = "ztsjid")]
        public string Ztsjid
        {
            get { return __ztsjid; }
            set { __ztsjid = value; }
        }
        /// <summary>
        /// 停车场状态：0有限空间  1预警状态  2临界状态   3满位状态
        /// </summary>
        [XmlElement("tcczt")]
        [DataMember(Name = "tcczt")]
        public string Tcczt
        {
            get { return __tcczt; }
            set { __tcczt = value; }
        }
        /// <summary>
        /// 数采时间：YYYY-MM-DD HH:MM:SS
        /// </summary>
        [XmlElement("scsj")]
        [DataMember(Name = "scsj")]
        public string Scsj
        {
            get { return __scsj; }
            set { __scsj = value; }
        }
        /// <summary>
        /// 剩余车位数：如：100
        /// </summary>
        [XmlElement("sycws")]
        [DataMember(Name = "sycws")]
        public int Sycws
        {
            get { return __sycws; }
            set { __sycws = value; }
        }
        /// <summary>
        /// 固定车位总个数
        /// </summary>
        [DataMember(Name = "gdcws")]
        [XmlElement("gdcws")]
        public int Gdcws
        {
            get { return __gdcws; }
            set { __gdcws = value; }
        }
        /// <summary>
        /// 剩余固定车位数：如：100
        /// </summary>
        [DataMember(Name = "sygdcws")]
        [XmlElement("sygdcws")]
        public int Sygdcws
        {
            get { return __sygdcws; }
            set { __sygdcws = value; }
        }
        /// <summary>
        /// 临时车位个数：如：100
        /// </summary>
        [XmlElement("lscws")]
        [DataMember(Name = "lscws")]
        public int Lscws
        {
            get { return __lscws; }
            set { __lscws = value; }
        }
        /// <summary>
        /// 剩余临时车位数
        /// </summary>
        [DataMember(Name = "sylscws")]
        [XmlElement("sylscws")]
        public int Sylscws
        {
            get { return __sylscws; }
            set { __sylscws = value; }
        }
    }
}
