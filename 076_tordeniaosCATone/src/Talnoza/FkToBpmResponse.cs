/*
 * Carries the success flag and message of a sync result as a data contract with fixed member
 * names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace tordenia.os.CATone.Talnoza
{
    [DataContract]
    public class FkToBpmResponse : tordenia.os.Util.ResultData
    {
        /// <summary>
        /// No parameterless constructor is declared, so code creating an instance must supply both
        /// values.
        /// </summary>
        public FkToBpmResponse(bool success, string msg)
        {
            this.Message = msg;
            this.Success = success;
        }

        /// <summary>
        /// 同步成功或失败
        /// </summary>
        [DataMember(Name = "Success")]
        public bool Success
        {
            get { return this.m_Success; }

            set { this.m_Success = value; }
        }
        bool m_Success;


        [DataMember(Name = "Message")]
        public string Message
        {
            get { return this.m_Message; }

            set { this.m_Message = value; }
        }
        string m_Message;
    }
}
