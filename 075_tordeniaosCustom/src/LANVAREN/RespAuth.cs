/*
 * Data contract holding a RandomKey and Token pair. No Name is set, so the serialized keys are the
 * property names.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    [DataContract]
    public class RespAuth
    {
        private string _randomKey;
        private string _token;

        [DataMember]
        public string RandomKey { get { return _randomKey; } set { _randomKey = value; } }
        [DataMember]
        public string Token { get { return _token; } set { _token = value; } }
    }
}
