/*
 * Data contract whose only member, ApiVer, is written under the data member name apiVer.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valnoto
{
    [DataContract]
    public class RequestVer
    {
        // *是	String
        // API版本，取值v1、v2，指定该参数时，取值不能为空。
        [DataMember(Name = "apiVer")]
        public string ApiVer
        {
            get;
            set;
        }
    }
}
