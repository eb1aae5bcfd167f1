/*
 * Request body for paged queries of updated records, sending beginTimeStamp, pageNo, count and
 * token along with the inherited returnOrgType.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class RequestPagingUpdatedInfo : RequestBase
    {
        [DataMember(Name = "beginTimeStamp", IsRequired = false, EmitDefaultValue = true)]
        public string beginTimeStamp { get; set; }

        /// <summary>
        /// EmitDefaultValue is true, so an unset pageNo or count is still serialized as 0 instead
        /// of being omitted.
        /// </summary>
        [DataMember(Name = "pageNo", IsRequired = false, EmitDefaultValue = true)]
        public int pageNo { get; set; }

        [DataMember(Name = "count", IsRequired = false, EmitDefaultValue = true)]
        public int count { get; set; }

        [DataMember(Name = "token", IsRequired = false, EmitDefaultValue = true)]
        public string token { get; set; }
    }
}
