/*
 * Builds the outer envelope of a BCM request: identifiers, format, time, charset, encryption flag,
 * the business content as one string, a signature and extra info. The constructor fills the fixed
 * format fields and the timestamp. The caller supplies AppId, MsgId, BizContent, Sign and ExtInfo.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.BCM
{
    [Serializable]
    [DataContract]
    public class BcmPayRequest
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "app_id")]
        public string AppId { get; set; }

        /// <summary>
        /// 消息ID
        /// </summary>
        [DataMember(Name = "msg_id")]
        public string MsgId { get; set; }

        /// <summary>
        /// 格式化
        /// </summary>
        [DataMember(Name = "fmt_type")]
        public string FmtType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// 字符编码
        /// </summary>
        [DataMember(Name = "charset")]
        public string Charset { get; set; }

        /// <summary>
        /// 是否加密
        /// </summary>
        [DataMember(Name = "is_encrypt")]
        public string IsEncrypt { get; set; }

        /// <summary>
        /// 业务内容(1.交易报文体格式:每一个交易报文头都有一个与之对应的交易报文体，详见《Open API 交易报文体》2.查询报文体格式:每一个查询报文头都有一个与之对应的查询报文体,详见《Open API 查询报文体》)
        /// </summary>
        [DataMember(Name = "biz_content")]
        public string BizContent { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        [DataMember(Name = "ext_info")]
        public string ExtInfo { get; set; }

        public BcmPayRequest()
        {
            // IsEncrypt is the string "true", not a bool, so it serializes as text.
            IsEncrypt = "true";
            Charset = "UTF-8";
            FmtType = "json";
            // Uses local time at construction in 24-hour yyyy-MM-dd HH:mm:ss form. A request built
            // long before it is sent keeps that earlier time.
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
