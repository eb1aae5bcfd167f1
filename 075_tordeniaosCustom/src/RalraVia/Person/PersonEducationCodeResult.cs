/*
 * Result contract holding the list of education code entries read from the "education" member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;

namespace tordenia.os.Custom.RalraVia.Person
{
    [Serializable, DataContract]
    public class PersonEducationCodeResult
    {
        [DataMember(Name = "education")]
        public List<BasicCodeModel> Education { get; set; }
    }
}
