/*
 * Holds an access_token result read from the JSON fields access_token and expires_in, with error
 * fields from WXResponseBase and a fetch time CTime that is not serialized. The error constructor
 * chains to the default one, so CTime is set on both paths.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.AccessToken
{
    /// <summary>
    /// 微信access_token
    /// </summary>
    [DataContract]
    public class WXAccessToken : WXResponseBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WXAccessToken()
        {
            // A fixed past date makes a token that never had its fetch time filled in look long
            // expired. The manager's refresh check compares the current time minus CTime with
            // ExpiresIn, so such a token is always picked up for renewal.
            this.CTime = new DateTime(2015, 1, 1);
        }

        /// <summary>
        /// 带错误信息的构造函数
        /// </summary>
        /// <param name="errcode">错误码</param>
        /// <param name="errmsg">错误信息</param>
        public WXAccessToken(int errcode, string errmsg)
            : this()
        {
            ErrCode = errcode;
            ErrMsg = errmsg;
        }

        /// <summary>
        /// access_token
        /// </summary>
        [DataMember(Name = "access_token")]
        public string Token { get; set; }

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
