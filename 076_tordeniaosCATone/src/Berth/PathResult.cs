/*
 * JSON path response: "type" tells which format the entries use and "paths" holds the entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.CATone.Berth
{
    public class PathResult
    {
        /// <summary>
        /// 返回格式样式
        /// </summary>
        [JsonProperty("type")]
        public PathTypeEnum Type { get; set; }

        /// <summary>
        /// 返回格式数据
        /// </summary>
        [JsonProperty("paths")]
        public List<PathInfo> Paths { get; set; }
    }
}
