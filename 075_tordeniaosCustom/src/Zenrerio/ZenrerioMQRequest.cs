/*
 * ZenrerioMQRequest is a message envelope whose requestId, timestamp, cipher and sign are all
 * required and always emitted. The constructor fills fixed defaults so a new instance serializes
 * with no null fields. GetData turns the cipher text into a typed object. The remaining classes
 * describe a departure-payment confirmation: a request holding data with a success flag, request
 * id and parameter block.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.Zenrerio
{
    [Serializable()]
    [DataContract]
    public class ZenrerioMQRequest
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long requestId
        {
            get;set;
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string timestamp { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string cipher { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string sign { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization of the envelope leaves it
        /// out.
        /// </summary>
        public object Data { get; set; }

        public ZenrerioMQRequest()
        {
            this.requestId = 1;
            this.timestamp = "1970-01-01 00:00:01";
            this.cipher = "";
            this.sign = "";
        }

        /// <summary>
        /// Parses cipher straight into T with ObjectFactory.JsonDeserialize, so cipher must hold
        /// JSON text for the chosen type.
        /// </summary>
        public T GetData<T>()
        {
            return ObjectFactory.JsonDeserialize<T>(this.cipher);
        }

    }

    [DataContract]
    public class ZenrerioConfirmDeparturePayInfoRequest : ZenrerioRequest
    {
        [DataMember]
        public ZenrerioConfirmDeparturePayInfoData data { get; set; }
    }

    public class ZenrerioConfirmDeparturePayInfoData
    {
        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public long requestId { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword params be used as the member name.
        /// </summary>
        [DataMember]
        public ZenrerioConfirmDeparturePayInfo @params { get; set; }

    }

    [DataContract]
    public class ZenrerioConfirmDeparturePayInfo : ZenrerioCarInfoBase
    {
        [DataMember]
        public int noSense { get; set; }

        [DataMember]
        public int moneyLimit { get; set; }

        [DataMember]
        public int departurePay { get; set; }

    }

}
