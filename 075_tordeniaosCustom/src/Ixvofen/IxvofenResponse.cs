/*
 * Defines the Ixvofen response shape: an error code under code and a message under msg, with msg
 * left out when null. IxvofenToken extends it with a data object that holds a token and its
 * period, carried on top of the code and message.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Ixvofen
{
    /// <summary>
    /// 响应
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class IxvofenResponse:ResultData
    {
        #region 字段
        private int errCode;
        private string errMsg;
        #endregion

        #region 属性
        /// <summary>
        /// 状态码
        /// </summary>
        [DataMember(Name = "code")]
        public int ErrCode
        {
            get { return errCode; }
            set { errCode = value; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "msg", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public IxvofenResponse()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="errCode"></param>
        /// <param name="errMsg"></param>
        public IxvofenResponse(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// Token
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class IxvofenToken:IxvofenResponse
    {
        #region 字段
        /// <summary>
        /// Data is left out on write when null, so a token response built with the two-argument
        /// constructor serializes with only code and msg.
        /// </summary>
        private TokenData data;
        #endregion

        #region 属性
        /// <summary>
        /// 业务数据
        /// </summary>
        [DataMember(Name = "data", EmitDefaultValue = false)]
        public TokenData Data
        {
            get { return data; }
            set { data = value; }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public IxvofenToken()
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="msg">信息</param>
        public IxvofenToken(int code, string msg)
        {
            // Sets the inherited properties directly after the parameterless base constructor has
            // run, which gives the same result as the base two-argument constructor.
            ErrCode = code;
            ErrMsg = msg;
        }
    }

    /// <summary>
    /// Token数据
    /// </summary>
    [DataContract]
    public class TokenData
    {
        #region 字段
        /// <summary>
        /// The token is sent under the key token and the period under period. This type does not
        /// fix the period's unit, so readers must take it from the issuing side.
        /// </summary>
        private string token;
        private int period;
        #endregion

        #region 属性
        /// <summary>
        /// 令牌（认证时需要携带）
        /// </summary>
        [DataMember(Name = "token")]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// 令牌有效期
        /// </summary>
        [DataMember(Name = "period")]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }
        #endregion
    }
}
