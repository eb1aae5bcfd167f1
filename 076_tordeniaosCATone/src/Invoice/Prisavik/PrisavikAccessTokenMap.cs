/*
 * Token payload bound to the wire names access_token and expire_in, built on the common response
 * map type.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百旺请求返回对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrisavikAccessTokenMap : PrisavikResponseMap
    {
        private string access_token;

        private int expire_in;

        /// <summary>
        /// 获取/设置 授权码
        /// </summary>
        [DataMember(Name = "access_token")]
        public string Token
        {
            get { return access_token; }
            set { access_token = value; }
        }

        /// <summary>
        /// 获取/设置 授权码是否有效期剩余时间
        /// </summary>
        [DataMember(Name = "expire_in")]
        public int ExpiresIn
        {
            // The integer is kept as received; no unit or expiry moment is computed here.
            get { return expire_in; }
            set { expire_in = value; }
        }
    }
}
