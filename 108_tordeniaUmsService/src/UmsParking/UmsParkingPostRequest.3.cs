/*
 * Contracts for parking callbacks that carry a timestamp. UmsParkingPostRequest2 extends the
 * shared parking request with a "timestamp" field, and its KnownType list names the notify,
 * close-auto-pay and car-register requests as derived contracts. The car-register request wraps
 * its details in a nested "data" object holding sign number, plate, status and status description.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.UmsParking
{

    /// <summary>
    /// 带时间戳的请求
    /// </summary>
    [DataContract]
    [Serializable]
    [KnownType(typeof(UmsParkingPayNotifyRequest))]
    [KnownType(typeof(UmsParkingRefundNotifyRequest))]
    [KnownType(typeof(UmsParkingCloseAutoPayRequest))]
    [KnownType(typeof(UmsParkingCarRegisterRequest))]
    public class UmsParkingPostRequest2 : UmsParkingRequest
    {
        /// <summary>
        /// Kept as a plain string; no format is parsed or checked here.
        /// </summary>
        private string timestamp;

        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsParkingPostRequest2() { }

        ///<summary>
        /// 构造方法
        ///</summary>
        public UmsParkingPostRequest2(string appId)
            : base(appId)
        {
            // Also sets AppId through the property after the base constructor has received the
            // same value.
            AppId = appId;
        }
    }

    /// <summary>
    /// 车辆登记请求
    /// </summary>
    [DataContract]
    [Serializable]
    public class UmsParkingCarRegisterRequest : UmsParkingPostRequest2
    {
        /// <summary>
        /// Registration details travel as a nested object under "data", not as top-level keys.
        /// </summary>
        private UmsParkingCarRegisterRequestData data;

        [DataMember(Name = "data")]
        public UmsParkingCarRegisterRequestData Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// 车辆登记请求
    /// </summary>
    [DataContract]
    public class UmsParkingCarRegisterRequestData
    {
        private string signNo;
        private string plateNumber;
        private int status;
        /// <summary>
        /// Both status and statusDescription are ints, so a missing value reads as 0.
        /// </summary>
        private int statusDescription;

        [DataMember(Name = "signNo")]
        public string SignNo
        {
            get { return signNo; }
            set { signNo = value; }
        }

        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            get { return plateNumber; }
            set { plateNumber = value; }
        }

        [DataMember(Name = "status")]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember(Name = "statusDescription")]
        public int StatusDescription
        {
            get { return statusDescription; }
            set { statusDescription = value; }
        }
    }
}
