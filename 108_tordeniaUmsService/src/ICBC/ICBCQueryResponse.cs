/*
 * Holds a DataContract-mapped query reply, with the business payload under response_biz_content
 * and the signature string under sign kept as separate members.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCQueryResponse
    {
        /// <summary>
        /// 响应业务参数
        /// </summary>
        [DataMember(Name = "response_biz_content")]
        public ICBCQueryResponseData ResponseBizContent { get; set; }

        /// <summary>
        /// 3.6.1.1	响应报文无需验签的字段：response_biz_content
        ///3.6.1.2	响应报文需去掉相应的key进行验签的字段：sign  
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }
}
