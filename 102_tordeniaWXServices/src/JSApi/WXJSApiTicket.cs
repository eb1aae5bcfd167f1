/*
 * Holds a jsapi_ticket result read from the JSON fields ticket and expires_in, with error fields
 * from WXResponseBase and a CTime that is not serialized. The error constructor chains to the
 * default one, so every instance gets a creation time.
 */
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.JSApi
{
    /// <summary>
    /// 微信JS-SDK中用到的jsapi_ticket
    /// </summary>
    [DataContract]
    public class WXJSApiTicket : WXResponseBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WXJSApiTicket()
        {
            // Unlike WXAccessToken, the fetch time defaults to the moment this object is built.
            // Any age computed from CTime therefore starts at construction rather than at a fixed
            // past date.
            this.CTime = DateTime.Now;
        }

        /// <summary>
        /// 带错误信息的构造函数
        /// </summary>
        /// <param name="errcode">错误码</param>
        /// <param name="errmsg">错误信息</param>
        public WXJSApiTicket(int errcode, string errmsg)
            : this()
        {
            ErrCode = errcode;
            ErrMsg = errmsg;
        }

        /// <summary>
        /// jsapi_ticket
        /// </summary>
        [DataMember(Name = "ticket")]
        public string Ticket { get; set; }

        /// <summary>
        /// 有效期（秒）
        /// </summary>
        [DataMember(Name = "expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// 获取时间
        /// </summary>
        public DateTime CTime { get; set; }
    }
}
