/*
 * Request body for the getPayResult call. It extends ZenrerioRequest with a data object that
 * carries the bill id, parking code and plate number.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio {
    [DataContract]
    public class ZenrerioGetPayResult : ZenrerioRequest 
    {
        /// <summary>
        /// Although data is a public field rather than a property, the DataMember attribute still
        /// serializes it under the key "data".
        /// </summary>
        [DataMember(Name = "data")]
        public GetPayResultModel data;
    }

    [DataContract]
    public class GetPayResultModel
    {
        private string _billID;
        /// <summary>
        /// 票据id
        /// </summary>
        [DataMember(Name = "billID")]
        public string billID
        {
            get { return _billID; }
            set { _billID = value; }
        }
        private string _parkingCode;
        /// <summary>
        /// 收费站编码
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string parkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }
        private string _plateNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }
    }
}
