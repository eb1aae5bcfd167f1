/*
 * Carries a person's number, name, credential type and credential number under lower-case keys.
 * credentialType is a nullable int, so a missing value stays null instead of becoming 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    [DataContract]
    [System.Serializable]
    public class PersonPhoneData
    {
        [DataMember(Name = "no")]
        public string no { get; set; }
        [DataMember(Name = "name")]
        public string name { get; set; }
        [DataMember(Name = "credentialType")]
        public int? credentialType { get; set; }
        [DataMember(Name = "credentialNo")]
        public string credentialNo { get; set; }
    }
}
