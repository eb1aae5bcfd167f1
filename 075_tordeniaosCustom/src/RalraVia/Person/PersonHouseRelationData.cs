/*
 * Data contract that carries a credential type and number together with a list of house
 * relationships, serialized under the member names given in each attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace tordenia.os.Custom.RalraVia.Person
{
    [DataContract]
    [Serializable]
    public class PersonHouseRelationData
    {
        private int credentialType;
        private String credentialNo;
        private List<PersonHouseRelationship> house;

        /// <summary>
        /// Required and always emitted, so an unset type is written as 0 and input lacking it fails
        /// to deserialize.
        /// </summary>
        [DataMember(Name = "credentialType", IsRequired = true, EmitDefaultValue = true)]
        public int CredentialType
        {
            get { return this.credentialType; }
            set { this.credentialType = value; }
        }

        /// <summary>
        /// Required and always written, so an unset value goes out as null.
        /// </summary>
        [DataMember(Name = "credentialNo", IsRequired = true, EmitDefaultValue = true)]
        public String CredentialNo
        {
            get { return this.credentialNo; }
            set { this.credentialNo = value; }
        }

        /// <summary>
        /// Optional: a null list is left out of the output, and input without it leaves the
        /// property null, not empty.
        /// </summary>
        [DataMember(Name = "house", IsRequired = false, EmitDefaultValue = false)]
        public List<PersonHouseRelationship> House
        {
            get { return this.house; }
            set { this.house = value; }
        }
    }
}
