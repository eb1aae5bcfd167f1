/*
 * Carries the updateCard parameters as a data contract. The Name values set the wire keys, so
 * renaming a property leaves the output unchanged, but changing a Name changes it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Card
{
    /// <summary>
    /// Parameters of the "updateCard" call, as ClientCommunicatorRalraVia fills them (names as in CardInfoModel).
    /// </summary>
    [Serializable]
    [DataContract]
    public class CardUpdateData
    {
        [DataMember(Name = "cardNo")]
        public string CardNo { get; set; }

        [DataMember(Name = "typeCode")]
        public int TypeCode { get; set; }

        [DataMember(Name = "credentialType")]
        public int CredentialType { get; set; }

        [DataMember(Name = "credentialNo")]
        public string CredentialNo { get; set; }

        [DataMember(Name = "personCode")]
        public string PersonCode { get; set; }

        [DataMember(Name = "note")]
        public string Note { get; set; }

        /// <summary>
        /// Enabled is a plain bool, so it is always written, as false when it was never set.
        /// </summary>
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }
    }
}
