/*
 * Builds the vehicle-entry message for the no-password payment flow. The full constructor copies
 * merchant, park and vehicle identifiers into properties whose DataMember names set the wire keys,
 * and turns the entry DateTime into text through DateUtil.Format.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsNoPswPayParkInRequest : UmsNoPswPayRequestBase
    {
        #region A37无密接口定义
        private string _merCode;

        /// <summary>
        /// 商户号：银联商务生成，唯一性，商戶门户可管控
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public string MerCode { get { return _merCode; } set { _merCode = value; } }


        private string _parkCode;

        /// <summary>
        /// 停车场号：银联商务生成，唯一性，商戶门户可管控
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkCode { get { return _parkCode; } set { _parkCode = value; } }

        private string _parkName;

        /// <summary>
        /// 停车场名称
        /// </summary>
        [XmlElement("park_name"), DataMember(Name = "park_name")]
        public string ParkName { get { return _parkName; } set { _parkName = value; } }

        private string _refNo;

        /// <summary>
        /// 车辆系统ID
        /// </summary>
        [DataMember(Name = "ref_no"), XmlElement("ref_no")]
        public string RefNo { get { return _refNo; } set { _refNo = value; } }


        /// <summary>
        /// Holds the entry time as already formatted text, sent under entry_time;
        /// UmsNoPswPayParkOutRequest hides this property with a private one of its own.
        /// </summary>
        private string _inTime;



        [DataMember(Name = "entry_time"), XmlElement("entry_time")]
        public string InTime { get { return _inTime; } set { _inTime = value; } }

        #endregion A37无密接口定义

        #region Constructor
        /// <summary>
        /// Left empty for deserializers, which create the object first and then set the members one
        /// by one.
        /// </summary>
        public UmsNoPswPayParkInRequest()
        {
        }
        /// <summary>
        /// carNo goes only to the base constructor; the other arguments land in this class's
        /// properties, and nothing here checks them for null.
        /// </summary>
        public UmsNoPswPayParkInRequest(string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime inTime)
            : base(carNo)
        {
            MerCode = merCode;
            ParkCode = parkCode;
            ParkName = parkName;
            RefNo = refNo;
            InTime = tordenia.Util.DateUtil.Format(inTime);
        }
        #endregion
    }
}
