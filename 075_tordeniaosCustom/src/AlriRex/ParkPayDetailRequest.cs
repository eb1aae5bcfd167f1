/*
 * Describes one parking payment record as a data contract whose string properties are serialized
 * under fixed wire names, with a sign value attached. The constructor fills the site-wide fields
 * from AlriRexConfig and computes the sign. Callers then set the per-vehicle and payment fields
 * through the properties before the object is serialized.
 */
using System.Text;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.AlriRex
{
    /// <summary>
    /// Only the properties marked DataMember are serialized; the private backing fields carry no
    /// attribute and are not written themselves.
    /// </summary>
    [DataContract]
    public class ParkPayDetailRequest
    {
        /// <summary>
        /// Every value, including times and amounts, is held as a string, so the class does no
        /// formatting or range checking and the text goes out exactly as the caller set it.
        /// </summary>
        private string uid;
        private string sysOrderSn;
        private string parkType;
        private string areaCode;
        private string carNo;
        private string entryTime;
        private string leaveTime;
        private string serviceTime;
        private string carType;
        private string leavePlace;
        private string parkName;
        private string serviceAmount;
        private string payAmount;
        private string couponType;
        private string couponValue;
        private string payName;
        private string payMethod;
        private string payTime;
        private string orderState;
        private string sign;

        /// <summary>
        /// The Name argument fixes the key as "UID"; the key follows this string rather than the
        /// property name, so it must match what the receiving side expects.
        /// </summary>
        [DataMember(Name = "UID")]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        [DataMember(Name = "sysOrderSn")]
        public string SysOrderSn
        {
            get { return sysOrderSn; }
            set { sysOrderSn = value; }
        }

        [DataMember(Name = "parkType")]
        public string ParkType
        {
            get { return parkType; }
            set { parkType = value; }
        }

        [DataMember(Name = "areaCode")]
        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        [DataMember(Name = "carNo")]
        public string CarNo
        {
            get { return carNo; }
            set { carNo = value; }
        }

        [DataMember(Name = "entryTime")]
        public string EntryTime
        {
            get { return entryTime; }
            set { entryTime = value; }
        }

        [DataMember(Name = "leaveTime")]
        public string LeaveTime
        {
            get { return leaveTime; }
            set { leaveTime = value; }
        }

        [DataMember(Name = "serviceTime")]
        public string ServiceTime
        {
            get { return serviceTime; }
            set { serviceTime = value; }
        }

        [DataMember(Name = "carType")]
        public string CarType
        {
            get { return carType; }
            set { carType = value; }
        }

        [DataMember(Name = "leavePlace")]
        public string LeavePlace
        {
            get { return leavePlace; }
            set { leavePlace = value; }
        }

        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return parkName; }
            set { parkName = value; }
        }

        [DataMember(Name = "serviceAmount")]
        public string ServiceAmount
        {
            get { return serviceAmount; }
            set { serviceAmount = value; }
        }

        [DataMember(Name = "payAmount")]
        public string PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }

        [DataMember(Name = "couponType")]
        public string CouponType
        {
            get { return couponType; }
            set { couponType = value; }
        }

        [DataMember(Name = "couponValue")]
        public string CouponValue
        {
            get { return couponValue; }
            set { couponValue = value; }
        }

        [DataMember(Name = "payName")]
        public string PayName
        {
            get { return payName; }
            set { payName = value; }
        }

        [DataMember(Name = "payMethod")]
        public string PayMethod
        {
            get { return payMethod; }
            set { payMethod = value; }
        }

        [DataMember(Name = "payTime")]
        public string PayTime
        {
            get { return payTime; }
            set { payTime = value; }
        }

        /// <summary>
        /// This key starts with a capital letter, unlike most other keys here.
        /// </summary>
        [DataMember(Name = "OrderState")]
        public string OrderState
        {
            get { return orderState; }
            set { orderState = value; }
        }

        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// Runs the AlriRexConfig and AlriRexUtil lookups on each construction, so every new
        /// request reflects the configuration at that moment.
        /// </summary>
        public ParkPayDetailRequest()
        {
            // The park name is URL-encoded with the GB2312 code page rather than UTF-8, so the
            // stored value is already percent-encoded text.
            ParkName =
                HttpHelper.UrlEncode(AlriRexConfig.ParkName, 
                    Encoding.GetEncoding("GB2312"));
            // ParkType starts as an empty string, not null, so it is written as an empty value
            // unless a caller replaces it.
            ParkType = "";
            AreaCode = AlriRexConfig.AreaCode;
            // GetSign takes no arguments, so the sign is computed before any per-record field is
            // set and does not depend on this instance's values; setting Sign later replaces it.
            Sign = AlriRexUtil.GetSign();
        }
    }
}
