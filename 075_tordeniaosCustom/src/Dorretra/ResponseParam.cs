/*
 * Holds the single picture path string returned in a response payload.
 */
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Dorretra
{
    public class ResponseParam
    {
        /// <summary>
        /// 图片路径
        /// </summary>
        public string picturepath { get; set; }
    }
}
