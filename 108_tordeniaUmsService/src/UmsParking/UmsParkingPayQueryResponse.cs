/*
 * Pay-query response: extends UmsParkingResponse with a single UmsParkingPayQueryResponseData
 * object, stored in a private backing field and exchanged as the contract member data.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 订单查询响应
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayQueryResponse : UmsParkingResponse
    {
        private UmsParkingPayQueryResponseData Data_value;
        [DataMember(Name = "data")]
        public UmsParkingPayQueryResponseData Data
        {
            set { this.Data_value = value; }
            get { return this.Data_value; }
        }
    }
}
