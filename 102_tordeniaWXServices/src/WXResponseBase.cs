/*
 * Common error fields; errmsg is omitted when null, while errcode is always written.
 */
namespace tordenia.WXServices
{
    using System.Runtime.Serialization;

    [DataContract]
    public class WXResponseBase
    {
        [DataMember(Name = "errcode")]
        public int ErrCode { get; set; }

        [DataMember(Name = "errmsg",EmitDefaultValue =false)]
        public string ErrMsg { get; set; }
    }
}
