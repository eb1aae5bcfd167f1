/*
 * Result wrapper with a string Code and a string Content, serialized under "Code" and "Content".
 */
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;
using tordenia.os.Pub.User;

namespace tordenia.os.Custom.ZenvoVan
{
    [DataContract]
    public class WSResult
    {
        private string _Code;
        private string _Content;

        [DataMember(Name = "Code")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [DataMember(Name = "Content")]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// Stores ZenvoVanServerResCode.Success as its decimal number text and leaves Content null.
        /// </summary>
        public WSResult() : this(((int)ZenvoVanServerResCode.Success).ToString("D"), null) { }

        public WSResult(string code, string content)
        {
            this.Code = code;
            this.Content = content;
        }
    }
}
