/*
 * Extends the shared BaseInfo contract with an organization's parent ID and two leader IDs; none
 * is required, and each is still written as null when unset.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class DataOrg : BaseInfo
    {
        //父亲ID
        [DataMember(Name = "parent",  IsRequired = false, EmitDefaultValue = true)]
        public string parent { get; set; }

        //直属领导ID（分管领导ID）
        [DataMember(Name = "thisLeader", IsRequired = false, EmitDefaultValue = true)]
        public string thisLeader { get; set; }

        //上级分管领导
        [DataMember(Name = "superLeader", IsRequired = false, EmitDefaultValue = true)]
        public string superLeader { get; set; }
    }
}
