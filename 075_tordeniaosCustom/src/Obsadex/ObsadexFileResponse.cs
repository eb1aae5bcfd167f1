/*
 * Models a file reply that carries a code string and an array of items, each holding only an id.
 * The data-contract attributes map them to the names "code", "data" and "id".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Obsadex
{
    [DataContract]
    public class ObsadexFileResponse
    {
        /// <summary>
        /// Only the code is set here; Data stays null until it is assigned.
        /// </summary>
        public ObsadexFileResponse(string code)
        {
            this.Code = code;
        }
        private string _code;
        private ObsadexData[] _data;

        [DataMember(Name = "code")]
        public string Code { get => _code; set => _code = value; }
        [DataMember(Name = "data")]
        public ObsadexData[] Data { get => _data; set => _data = value; }
    }
    [DataContract]
    public class ObsadexData
    {
        private string _id;

        [DataMember(Name = "id")]
        public string Id { get => _id; set => _id = value; }
    }
}
