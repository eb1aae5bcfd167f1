/*
 * Holds the code and description returned by the verification interface under those JSON wire
 * names. The two-argument constructor fills both, and Msg is virtual so a subclass can override
 * it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.EvtaLix
{
    /// <summary>
    /// 验证结果接口返回对象
    /// </summary>
    [DataContract]
    public class WSResult
    {
        [DataMember(Name = "code")]
        public string Status { get; set; }

        /// <summary>
        /// 如果Status不为1或200,则为具体异常错误信息
        /// </summary>
        [DataMember(Name = "description")]
        public virtual string Msg
        {
            get; set;
        }

        public WSResult()
        {
        }

        public WSResult(string status, string msg)
        {
            Status = status;
            Msg = msg;
        }
    }
}
