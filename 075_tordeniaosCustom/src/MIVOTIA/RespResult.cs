/*
 * Maps an XML <result> reply, like the login sample above, onto four string elements. The sample
 * carries code, token and msg, and an error element is also accepted.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.os.Custom.MIVOTIA
{
    /// <summary>
    /// 返回结果
    /// </summary>
    //<result>
    //<code>1</code>   
    // <token>3121</token>   
    // <msg>登录成功</msg>
    //</result>

    [XmlRoot("result")]
    public class RespResult
    {
        /// <summary>
        /// All four values are kept as text, including code, so callers compare strings such as "1"
        /// and not numbers.
        /// </summary>
        private String code;
        private String error;
        private String token;
        private String msg;

        /// <summary>
        /// 返回代码
        /// </summary>
        [XmlElement("code")]
        public String Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("error")]
        public String Error
        {
            get { return error; }
            set { error = value; }
        }

        /// <summary>
        /// 令牌
        /// </summary>
        [XmlElement("token")]
        public String Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// 返回消息
        /// </summary>
        [XmlElement("msg")]
        public String Msg
        {
            get { return msg; }
            set { msg = value; }
        }
    }
}
