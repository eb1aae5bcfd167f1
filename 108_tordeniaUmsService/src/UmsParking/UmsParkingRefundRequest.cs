/*
 * POST request for a parking refund: the inherited request fields plus a refund payload serialized
 * under the wire name "data".
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingRefundRequest : UmsParkingPostRequest
    {
        private UmsParkingRefundRequestData _Data;

        /// <summary>
        /// 业务请求参数
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingRefundRequestData Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
	}
}
