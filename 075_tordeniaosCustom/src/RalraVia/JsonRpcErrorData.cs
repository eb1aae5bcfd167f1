/*
 * Error part of a JSON-RPC style reply. Code and message are both marked required and are written
 * even when they hold their default values.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [System.Serializable]
    [DataContract()]
    public class JsonRpcErrorData
    {
        private long _code;
        /// <summary>
        /// 错误码
        /// </summary>
        [DataMember(Name = "code", IsRequired = true, EmitDefaultValue = true)]
        public long code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        private string _message;
        /// <summary>
        /// 错误信息简单描述
        /// </summary>
        [DataMember(Name = "message", IsRequired = true, EmitDefaultValue = true)]
        public string message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        /// <summary>
        /// Starts message as an empty string rather than null, so a new instance written out
        /// carries a message even if none was set. code starts at 0.
        /// </summary>
        public JsonRpcErrorData()
        {
            message = "";
        }
    }
}
