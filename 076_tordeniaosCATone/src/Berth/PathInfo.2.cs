using Newtonsoft.Json;


namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// One road segment and the map it is drawn on. The JSON keys are lower-case names fixed by the
    /// attributes, so renaming the properties does not change the wire format.
    /// </summary>
    public class PathInfo
    {
        /// <summary>
        /// 路段号
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// 坐标图号
        /// </summary>
        [JsonProperty("mapno")]
        public string MapNo { get; set; }

        /// <summary>
        /// 路段描述
        /// </summary>
        [JsonProperty("pathdesc")]
        public string PathDesc { get; set; }

        /// <summary>
        /// 坐标图描述
        /// </summary>
        [JsonProperty("pagedesc")]
        public string PageDesc { get; set; }


    }
}
