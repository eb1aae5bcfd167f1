/*
 * Result contract holding the list of province code entries read from the "province" member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;

namespace tordenia.os.Custom.RalraVia
{
    [Serializable, DataContract]
    public class GetProvinceCodeResult
    {
        [DataMember(Name = "province")]
        public List<BasicCodeModel> Province { get; set; }
    }
}
