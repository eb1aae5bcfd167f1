/*
 * Result body for the WS console, serialized as a data contract with the wire names seqno, result,
 * systime and msg. Result is 0 on success and -1 on failure.
 */
using System.Runtime.Serialization;

namespace tordenia.WSConsole
{

    [DataContract]
    public class HstWSResult
    {
        /// <summary>
        /// 同步包序列号
        /// </summary>
        [DataMember(Name="seqno")]
        public string SeqNo { get; set; }

        /// <summary>
        /// 处理结果 (0-表示处理成功，-1表示失败）
        /// </summary>
        [DataMember(Name="result")]
        public int Result { get; set; }

        /// <summary>
        /// HS返回时间
        /// </summary>
        [DataMember(Name="systime")]
        public string SysTime { get; set; }

        /// <summary>
        /// 结果描述
        /// </summary>
        [DataMember(Name="msg")]
        public string Msg { get; set; }


        public HstWSResult()
        {
        }

        /// <summary>
        /// Sets only Result and Msg; SeqNo and SysTime stay null.
        /// </summary>
        public HstWSResult(int result, string msg)
        {
            this.Result = result;
            this.Msg = msg;
        }
    }
}
