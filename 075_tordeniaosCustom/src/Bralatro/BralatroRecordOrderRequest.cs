using tordenia.os.Pub;
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// Record-order request. ParkBillID is an array, so several bills can be sent in one request.
    /// </summary>
    [DataContract]
    public class BralatroRecordOrderRequest  : BralatroResquest
    {
        /// <summary>
        /// 停车场订单号
        /// </summary>
        [DataMember(Name = "parkBillID")]
        public string[] ParkBillID { get; set; }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 离场时间
        /// </summary>
        [DataMember(Name = "orderDate")]
        public string OrderDate { get; set; }

        /// <summary>
        /// The park code comes from BralatroConfig when the object is built; an object initializer
        /// can still override it.
        /// </summary>
        public BralatroRecordOrderRequest()
        {
            ParkCode = BralatroConfig.ParkCode;
        }
    }
}
