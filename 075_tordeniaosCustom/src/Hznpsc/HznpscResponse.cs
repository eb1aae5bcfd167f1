/*
 * Holds the status, code, message and time of a Hznpsc response as a data contract, so the wire
 * keys come from the DataMember names: status, code, message and time. Message and time have
 * EmitDefaultValue turned off, so a null value is left out when written. Status and code are
 * always written, including false and 0.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Hznpsc
{
    /// <summary>
    /// 响应
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class HznpscResponse
    {
        #region 字段
        private bool status;
        private int errCode;
        private string errMsg;
        private string time;
        #endregion

        #region 属性
        /// <summary>
        /// 响应状态
        /// </summary>
        [DataMember(Name = "status")]
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// 错误码
        /// </summary>
        [DataMember(Name = "code")]
        public int ErrCode
        {
            get { return errCode; }
            set { errCode = value; }
        }
        /// <summary>
        /// 返回消息
        /// </summary>
        [DataMember(Name = "message", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }
        /// <summary>
        /// 响应时间戳
        /// </summary>
        [DataMember(Name = "time", EmitDefaultValue = false)]
        public string Time
        {
            get { return time; }
            set { time = value; }
        }
        #endregion

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HznpscResponse()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="errCode"></param>
        /// <param name="errMsg"></param>
        public HznpscResponse(int errCode, string errMsg)
        {
            // The two-argument constructor leaves Status at false and Time at null, so a response
            // built this way reports failure unless Status is set afterward.
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }
}
