/*
 * Defines the request for confirming a discount binding. It has three levels: the Zenrerio request
 * base, then a data block with a success flag and request id, then the plate, parking code and
 * discount identifiers.
 */
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix {
    public class EltelixConfirmDiscountBindInfo: ZenrerioRequest {
        [DataMember]
        public ConfirmDiscountBindInfo data { get; set; }
    }

    [DataContract]
    public class ConfirmDiscountBindInfo {
        [DataMember] public bool success { get; set; }
        [DataMember] public long requestId { get; set; }

        /// <summary>
        /// The @ only lets the C# keyword be used as a name. The identifier's real name is
        /// "params", so that is the member name the serializer writes, since no Name is given.
        /// </summary>
        [DataMember] public ConfirmDiscountBindModel @params { get; set; }
    }

    [DataContract]
    public class ConfirmDiscountBindModel {
        [DataMember] public string plateNo { get; set; }
        [DataMember] public string parkingCode { get; set; }
        [DataMember] public string discountCode { get; set; }
        [DataMember] public int discountID { get; set; }
    }
}
