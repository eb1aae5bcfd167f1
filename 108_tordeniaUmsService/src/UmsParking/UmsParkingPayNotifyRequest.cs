/*
 * Payment-success push request. The result payload sits under "data", beside the members that
 * UmsParkingPostRequest2 contributes.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /**
     * 支付成功的推送请求
    */
    [Serializable]
    [DataContract]
    public class UmsParkingPayNotifyRequest : UmsParkingPostRequest2
    {
        /// <summary>
        /// 结果
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingPayNotifyRequestData Data {
            get;
            set;
        }
    }

}
