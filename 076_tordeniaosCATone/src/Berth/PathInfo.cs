/*
 * Holds one path entry with its map number and its path and page descriptions, as a plain data
 * holder. Json.NET maps its four string properties to the lowercase JSON keys path, mapno,
 * pathdesc and pagedesc.
 */
using Newtonsoft.Json;

namespace tordenia.os.CATone.Berth
{
    public class PathInfo
    {
        private string path;
        private string mapNo;
        private string pathDesc;
        private string pageDesc;

        [JsonProperty("path")]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        [JsonProperty("mapno")]
        public string MapNo
        {
            get { return mapNo; }
            set { mapNo = value; }
        }

        [JsonProperty("pathdesc")]
        public string PathDesc
        {
            get { return pathDesc; }
            set { pathDesc = value; }
        }

        [JsonProperty("pagedesc")]
        public string PageDesc
        {
            get { return pageDesc; }
            set { pageDesc = value; }
        }

    }
}
