/*
 * Defines the request data for an Agricultural Bank payment query, which adds park, plate and both
 * transaction serial numbers to the base request.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.Abc
{
    #region 农行支付查询请求类AbcPayQueryRequest
    [DataContract]
    [Serializable]
    public class AbcPayQueryRequest : AbcRequest
    {
        /// <summary>
        /// Every field starts as an empty string, so none of the members marked IsRequired is null
        /// when serialized; partnerId is not declared here and comes from AbcRequest.
        /// </summary>
        public AbcPayQueryRequest()
        {
            partnerId = "";
            parkId = "";
            carNo = "";
            seqNo = "";
            orgSeqNo = "";
        }
        /// <summary>
        /// 获取或设置停车场编号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parkId { get; set; }

        /// <summary>
        /// 获取或设置车牌号码
        /// </summary>
        [DataMember(IsRequired = true)]
        public string carNo { get; set; }

        /// <summary>
        /// 获取或设置交易流水号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string seqNo { get; set; }

        /// <summary>
        /// 获取或设置原交易流水号
        /// </summary>
        [DataMember(IsRequired = true)]
        public string orgSeqNo { get; set; }
    }
    #endregion
}
