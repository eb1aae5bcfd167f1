/*
 * Data contract carrying TypeNo, TypeName and IsEnable, serialized under their own property names.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SysType
{
    [DataContract]
    public class DictCategoryModel
    {
        [DataMember]
        public string TypeNo { get; set; }

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public bool IsEnable { get; set; }
    }
}
