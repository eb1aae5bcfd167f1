/*
 * Payment reply that carries the abcSeqNo order number and starts out marked as a success.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Abc
{
    [Serializable]
    [DataContract]
    public class AbcPayResponse : AbcResponse
    {
        /// <summary>
        /// New instances report code 0000 and "success" until a caller overwrites those fields.
        /// </summary>
        public AbcPayResponse()
        {
            resultCode = "0000";
            resultDes = "success";
        }

        /// <summary>
        /// 农行订单号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string abcSeqNo { get; set; }
    }
}
