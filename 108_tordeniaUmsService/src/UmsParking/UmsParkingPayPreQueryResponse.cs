/*
 * Pay pre-query reply: the base UmsParkingResponse fields plus the result payload under the
 * lowercase key data.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧通行无感支付预查询应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayPreQueryResponse : UmsParkingResponse
    {
        [DataMember(Name = "data")]
        public UmsParkingPayPreQueryResponseData Data { get; set; }
    }
}
