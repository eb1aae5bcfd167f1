/*
 * Data contract that reads only the "id" member from a park-record reply.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc {
    [DataContract]
    public class SzZhtcParkRecordResponse {
        
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
