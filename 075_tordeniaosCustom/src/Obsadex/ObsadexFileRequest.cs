using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// 文件上传请求参数
    /// </summary>
    [DataContract]
    public class ObsadexFileRequest
    {
        /// <summary>
        /// 文件
        /// </summary>
        [DataMember(Name = "file")]
        public String File { get; set; }
    }
}
