/*
 * Data-contract payload of two strings, serialized under the member names pno and secret.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.MIBEVIK
{
    [DataContract]
    public class LoadData
    {

        [DataMember(Name = "pno")]
        public string Pno { get; set; }

        [DataMember(Name = "secret")]
        public string Secret { get; set; }
    }
}
