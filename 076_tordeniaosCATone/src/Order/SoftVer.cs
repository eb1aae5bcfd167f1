/*
 * Carries the result of a software version check: a Result flag, a download address and the newest
 * version number. It is marked both as a data contract and as Serializable.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 新版本
    /// </summary>
    [DataContract, Serializable]
    public class SoftVer
    {
        /// <summary>
        /// Under Serializable, binary formatting stores these private fields, while the data
        /// contract stores the DataMember properties.
        /// </summary>
        private int _result;
        private string _downURL;
        private int _ver;
        /// <summary>
        /// 执行结果(0:最新,1:非最新)
        /// </summary>
        [DataMember]
        public virtual int Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// 文件下载地址
        /// </summary>
        [DataMember]
        public virtual string DownURL
        {
            get { return _downURL; }
            set { _downURL = value; }
        }
        /// <summary>
        /// 最新版本
        /// </summary>
        [DataMember]
        public virtual int Ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
    }
}
