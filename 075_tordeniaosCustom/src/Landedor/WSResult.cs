/*
 * Holds the outcome of a platform request as a status code and a message, serialized under the
 * names "status" and "msg". The parameterless constructor leaves Status at 0, which the status
 * comment treats as success.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor
{
    /// <summary>
    /// 平台的请求结果
    /// </summary>
    [DataContract()]
    public class WSResult
    {
        /// <summary>
        /// 状态（0正常，否则失败）
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }

        /// <summary>
        /// 消息提示
        /// </summary>
        [DataMember(Name = "msg")]
        public virtual string Msg { get; set; }

        public WSResult()
        { 
            
        }
        public WSResult(int status, string msg)
        {
            this.Status = status;
            this.Msg = msg;
        }



    }
}
