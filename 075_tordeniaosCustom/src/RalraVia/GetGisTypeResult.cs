/*
 * Data contract wrapping a list of BasicCodeModel entries, read from or written to the gisType
 * member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [Serializable]
    [DataContract]
    public class GetGisTypeResult
    {
        [DataMember(Name = "gisType")]
        public List<BasicCodeModel> GisType { get; set; }
    }
}
