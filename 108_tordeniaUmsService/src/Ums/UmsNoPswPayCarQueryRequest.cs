/*
 * Data contract for a car query request tagged with the TRANS_ID constant. Beside the car number
 * held by UmsNoPswPayRequestBase, it carries a reference number, a park code and an entry time,
 * serialized as ref_no, park_id and entry_time.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    [Serializable]
    [DataContract]
    public class UmsNoPswPayCarQueryRequest : UmsNoPswPayRequestBase
    {
        public const String TRANS_ID = "40801";
        /// <summary>
        /// 交易参考号
        /// </summary>
        private String _refNo;
        /// <summary>
        /// 车辆停靠的停车场编号
        /// </summary>
        private String _parkCode;
        /// <summary>
        /// 车辆进入停车场的时间
        /// </summary>
        private String _inTime;

        [DataMember(Name = "ref_no")]
        [XmlElement("ref_no")]
        public String RefNo
        {
            get { return _refNo; }
            set { _refNo = value; }
        }
        /// <summary>
        /// ParkCode binds to park_id for the data contract only. Unlike RefNo and InTime it has no
        /// XmlElement attribute, so XmlSerializer writes it under the property name ParkCode.
        /// </summary>
        [DataMember(Name = "park_id")]
        public String ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }
        [DataMember(Name = "entry_time")]
        [XmlElement("entry_time")]
        public String InTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the fields stay null until set.
        /// </summary>
        public UmsNoPswPayCarQueryRequest()
        {
        }

        /// <summary>
        /// The car number is given to the base constructor and then assigned again through the
        /// inherited CarNo. The entry time is stored as the string DateUtil.Format returns, so its
        /// text form depends on that helper.
        /// </summary>
        public UmsNoPswPayCarQueryRequest(String parkCode, String refNo, String carNo, DateTime inTime)
            : base(carNo)
        {
            this.ParkCode = parkCode;
            this.RefNo = refNo;
            this.CarNo = carNo;
            this.InTime = DateUtil.Format(inTime);
        }
    }
}
