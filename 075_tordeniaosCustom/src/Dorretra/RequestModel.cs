/*
 * Generic request envelope: a status code, a service name and a timestamp, all strings, wrap a
 * typed parameter group T that must derive from RequestParam; each property simply reads and
 * writes its private backing field.
 */
using System.Web;
using System.Data.Common;

using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Pub.Dept;
using System.Security.Cryptography;
using tordenia.os.CATone;

namespace tordenia.os.Custom.Dorretra
{
    #region ===请求模型==

    /// <summary>
    /// 请求模型
    /// </summary>
    public class RequestModel<T> where T : RequestParam
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public string code { get { return _code; } set { _code = value; } }
        private string _code;

        /// <summary>
        /// 服务名
        /// </summary>
        public string cmd { get { return _cmd; } set { _cmd = value; } }
        private string _cmd;

        /// <summary>
        /// 时间戳
        /// </summary>
        public string time { get { return _time; } set { _time = value; } }
        private string _time;

        /// <summary>
        /// 参数组
        /// </summary>
        public T param { get { return _param; } set { _param = value; } }
        /// <summary>
        /// The parameter group starts as null, so a request built without assigning param carries
        /// no parameters.
        /// </summary>
        private T _param = null;
    }

    #endregion
}
