/*
 * A login request that carries an account and password under the JSON names account and pwd. It
 * can be built empty or from both values.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 账户，秘钥登陆获取token
    /// </summary>
    [DataContract]
    public class BralatroLoginRequest:BralatroResquest
    {
        private string _account;
        private string _pwd;

        [DataMember(Name="account")]
        public string Account { get => _account; set => _account = value; }
        /// <summary>
        /// A null password is left out of the output, while account is always written.
        /// </summary>
        [DataMember(Name="pwd", EmitDefaultValue = false, IsRequired = false)]
        public string Pwd { get => _pwd; set => _pwd = value; }

        /// <summary>
        /// A parameterless constructor for serializers and object initializers.
        /// </summary>
        public BralatroLoginRequest() { }

        public BralatroLoginRequest(string account, string pwd)
        {
            Account = account;
            Pwd = pwd;
        }
    }
}
