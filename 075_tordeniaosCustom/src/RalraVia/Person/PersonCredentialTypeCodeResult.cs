/*
 * Result contract whose City property receives the list of code entries from the "credentialType"
 * member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;

namespace tordenia.os.Custom.RalraVia.Person
{
    [Serializable, DataContract]
    public class PersonCredentialTypeCodeResult
    {
        [DataMember(Name = "credentialType")]
        public List<BasicCodeModel> City { get; set; }
    }
}
