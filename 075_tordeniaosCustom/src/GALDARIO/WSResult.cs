/*
 * Data-contract result envelope that maps the wire keys data, success, msg and resultCode onto
 * properties. The parameterless constructor leaves everything at defaults, while the two-argument
 * one below fills only Success and Msg.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.GALDARIO {
    [DataContract]
    public class WSResult {
        /// <summary>
        /// 请求信息
        /// </summary>
        [DataMember(Name = "data")]
        public string Data { get; set; }

        /// <summary>
        /// 是否成功：true成功 false失败
        /// </summary>
        [DataMember(Name = "success")]
        public bool Success { get; set; }

        /// <summary>
        /// 返回码描述
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 返回码：300预付和正常15成功，首次不提示ok
        /// </summary>
        [DataMember(Name = "resultCode")]
        public int ResultCode { get; set; }

        public WSResult() { }

        /// <summary>
        /// Data stays null and ResultCode stays zero here, so callers set them separately.
        /// </summary>
        public WSResult(bool success, string msg) {
            Success = success;
            Msg = msg;
        }
    }

}
