/*
 * Holds the CMB reply: the error code, the message, the data payload kept as one string, and its
 * signature. Each is mapped to the lowercase JSON name in its DataMember.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 招行外联应答实体
    /// </summary>
    [Serializable, DataContract]
    public class CmbPayResponse
    {
        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "errcode")]
        public string Errcode { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 应答信息
        /// </summary>
        [DataMember(Name = "data")]
        public string Data { get; set; }

        /// <summary>
        /// 应答签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        public CmbPayResponse() { }

        /// <summary>
        /// Sets only Errcode and Msg; Data and Sign stay null.
        /// </summary>
        public CmbPayResponse(string respCode, string respMsg)
        {
            this.Errcode = respCode;
            this.Msg = respMsg;
        }
    }
}
