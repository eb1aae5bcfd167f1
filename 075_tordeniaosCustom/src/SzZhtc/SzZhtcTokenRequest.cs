/*
 * Holds login credentials that serialize as userId and password. The constructor fills both from
 * SzZhtcConfig, so a new instance already carries the configured account.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    public class SzZhtcTokenRequest
    {
        /// <summary>
        /// 停车库（场）账户名
        /// </summary>
        [DataMember(Name = "userId")]
        public string UserId { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        public SzZhtcTokenRequest()
        {
            this.UserId = SzZhtcConfig.UserId;
            this.Password = SzZhtcConfig.Password;
        }
    }
}
