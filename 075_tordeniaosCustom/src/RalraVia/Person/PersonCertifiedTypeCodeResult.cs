/*
 * Carries the certifiedType list, which maps each entry onto a BasicCodeModel, from a person
 * certified-type code lookup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Person
{
    [Serializable]
    [DataContract]
    public class PersonCertifiedTypeCodeResult
    {
        [DataMember(Name = "certifiedType")]
        public List<BasicCodeModel> CertifiedType { get; set; }

    }
}
