/*
 * Holds the result of an audit-record query: two integer check flags, serialized as accountMark
 * and photoMark, on top of whatever the ResultData base carries.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 查询稽核记录返回的结果
    /// </summary>
    [DataContract]
    public class BralatroCheckRecord : ResultData
    {
        /// <summary>
        /// An int field starts at 0, so a record built in code reads as the first code each summary
        /// lists until a value is set.
        /// </summary>
        private int _accountMark;
        private int _photoMark;

        /// <summary>
        /// 核对结果标识：0：现场核对，1：未核对
        /// </summary>
        [DataMember(Name = "accountMark")]
        public int AccountMark
        {
            get { return _accountMark; }
            set { _accountMark = value; }
        }
        /// <summary>
        /// 核对结果标识：0：需要核对，1：无需人工核对
        /// </summary>
        [DataMember(Name = "photoMark")]
        public int PhotoMark
        {
            get { return _photoMark; }
            set { _photoMark = value; }
        }
    }
}
