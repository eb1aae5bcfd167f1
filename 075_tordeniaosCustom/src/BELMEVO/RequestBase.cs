/*
 * Abstract DataContract base that adds an optional returnOrgType string to the JSON body of every
 * derived request.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public abstract class RequestBase
    {
        [DataMember(Name = "returnOrgType", IsRequired = false, EmitDefaultValue = true)]
        public string returnOrgType { get; set; }
    }
}
