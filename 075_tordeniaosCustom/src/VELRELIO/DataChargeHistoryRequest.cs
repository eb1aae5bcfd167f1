/*
 * Defines a charge-history request body with park id and record id, both required data-contract
 * members.
 */
using System;
using Newtonsoft.Json;
using tordenia.os.Util;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.VELRELIO
{
    [Serializable]
    [DataContract]
    public class DataChargeHistoryRequest : DataBody
    {
        public DataChargeHistoryRequest()
        {
            // Starting both fields as empty strings makes a request serialize them as "" rather
            // than null when unset.
            this.parkId = "";
            this.recordId = "";
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId
        {
            get;
            set;
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId
        {
            get;
            set;
        }
    };
}
