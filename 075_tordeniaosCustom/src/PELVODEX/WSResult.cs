/*
 * Carries an interface call's status code and message under the member names status and msg. The
 * parameterless constructor leaves status at 0 and msg null. Msg is virtual so a subclass can
 * override it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELVODEX
{
    /// <summary>
    /// 接口执行状态
    /// </summary>
    [DataContract]
    public class WSResult
    {
        int _Status;
        string _Msg;
        [DataMember(Name = "status")]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        [DataMember(Name = "msg")]
        public virtual string Msg
        {
            get { return _Msg; }
            set { _Msg = value; }
        }

        public WSResult() { }
        /// <summary>
        /// Sets both members in one step. This is a convenient way to build a result for a failure.
        /// </summary>
        public WSResult(int status, string msg)
        {
            Status = status;
            Msg = msg;
        }
    }
}
