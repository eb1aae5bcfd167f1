/*
 * A DataContract node whose single member is a list of further ResultData items, serialized as
 * datas and left out when null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor
{
    [DataContract]
    public class ResultData
    {
        [DataMember(Name = "datas",EmitDefaultValue = false)]
        public List<ResultData> List { get; set; }
    }
}
