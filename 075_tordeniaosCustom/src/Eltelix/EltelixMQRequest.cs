/*
 * Data contracts for an Eltelix MQ exchange: a request envelope carrying requestId, timestamp,
 * cipher and sign, and the result shape for an overdue confirmation. In that result, data holds
 * success, requestId and params with a plate number and three counts. GetData reads the envelope's
 * cipher string back as JSON into whatever type the caller names.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.Eltelix
{
    [Serializable]
    [DataContract]
    public class EltelixMQRequest {
        /// <summary>
        /// Every member marked IsRequired gets a non-null default here, so a freshly built request
        /// serializes with all four fields present.
        /// </summary>
        public EltelixMQRequest() {
            this.requestId = 1L;
            this.timestamp = "1970-01-01 00:00:01";
            this.cipher = "";
            this.sign = "";
        }


        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long requestId { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string timestamp { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string cipher { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string sign { get; set; }


        /// <summary>
        /// Data has no DataMember while the class is a DataContract, so the contract serializer
        /// leaves it out and it is never sent on the wire.
        /// </summary>
        public object Data {
            get; set;
        }

        public T GetData<T>() {
            // The cipher text goes straight to ObjectFactory.JsonDeserialize with no decryption
            // step here.
            return ObjectFactory.JsonDeserialize<T>(this.cipher);           
        }
    }
    /// <summary>
    /// The result reuses the ZenrerioRequest base and adds a data member holding the overdue
    /// confirmation.
    /// </summary>
    public class EltelixConfirmOverDueResult: Zenrerio.ZenrerioRequest
    {
        [DataMember]
        public ConfirmOverDueResultData data { get; set; }

    }
    [DataContract]

    public class ConfirmOverDueResultData {
        [DataMember]
        public bool success { get; set; }
        [DataMember]
        public long requestId { get; set; }
        /// <summary>
        /// The @ escapes the C# keyword, so the member is named params on the wire.
        /// </summary>
        [DataMember]
        public ConfirmOverDueResultModel @params { get; set; }
    }

    [DataContract]

    public class ConfirmOverDueResultModel {
        [DataMember]
        public string plateNo { get; set; }
        [DataMember]
        public int overDueCount { get; set; }
        [DataMember]
        public int unPay { get; set; }
        [DataMember]
        public int prevent { get; set; }
    }

}
