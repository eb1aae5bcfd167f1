/*
 * Data-contract object carrying a single uuid field for a car-exit message.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    [DataContract]
    public class ValvotorCarOutResponse
    {
        private string _uuid;

        [DataMember(Name = "uuid")]
        public string Uuid { get => _uuid; set => _uuid = value; }
    }
}
