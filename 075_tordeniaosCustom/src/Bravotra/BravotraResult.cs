using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// 数据上报返回值
    /// </summary>
    [DataContract]
    public class BravotraResult
    {
        #region SUCCESS_CODE & ERROR_CODE
        /// <summary>
        /// 成功返回值
        /// </summary>
        public const int STATUS_SUCCESS = 0;

        /// <summary>
        /// 失败返回值
        /// </summary>
        public const int STATUS_FAILED = 500;
        #endregion

        /// <summary>
        /// 返回值
        /// </summary>
        [DataMember]
        public int code { set; get; }

        /// <summary>
        /// 返回消息
        /// </summary>        
        [DataMember]
        public string msg { set; get; }

        /// <summary>
        /// 返回数据实体
        /// </summary>
        [DataMember]
        public object data { set; get; }

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public BravotraResult()
        { }

        /// <summary>
        /// 带返回值、返回消息的构造函数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        public BravotraResult(int code, string msg)
        {
            // Sets only code and msg; data stays null until a caller assigns it.
            this.code = code;
            this.msg = msg;
        }
        #endregion

        /// <summary>
        /// 转换为相应的接入返回值并返回
        /// </summary>
        /// <returns></returns>
        public tordenia.os.Util.ResResult ToResResult()
        {
            // Any code other than STATUS_SUCCESS, including the -1 returned by the database
            // writers and STATUS_FAILED, collapses to 1, so callers of the converted result see
            // only success (0) or failure (1) and lose the original code.
            return new tordenia.os.Util.ResResult(this.code == STATUS_SUCCESS ? 0 : 1,msg);
        }
    }
}
