/*
 * Holds one tenant charge or payment record together with its list of detail lines. Every member
 * has EmitDefaultValue = true, so each one is written out even when it is zero, empty or null.
 * Members marked IsRequired = true must be present in the input when a data-contract serializer
 * reads it back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class DataTenantCharge
    {
        /// <summary>
        /// Presets the identifier, name, remark and amount fields so they serialize as "" or 0
        /// instead of null. A DataContractSerializer builds objects without running constructors,
        /// so this only applies to instances created with new.
        /// </summary>
        public DataTenantCharge()
        {
            operatorAccount = "";
            operatorId = "";
            paymentChannel = 0;
            receiptsAmount = 0;
            receivablAmount = 0;
            recordId = "";
            reductionAmount = 0;
            remark = "";
            userName = "";
            // userRecordId starts as the string "0", not "".
            userRecordId = "0";
        }
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        [DataMember(Name = "userRecordId", IsRequired = true, EmitDefaultValue = true)]
        public string userRecordId { get; set; }

        [DataMember(Name = "userName", IsRequired = false, EmitDefaultValue = true)]
        public string userName { get; set; }

        /// <summary>
        /// paymentTime, beforEndTime, effectiveStartTime and effectiveEndTime are strings, not
        /// DateTime, and the constructor does not set them. Until they are assigned they are
        /// emitted as null.
        /// </summary>
        [DataMember(Name = "paymentTime", IsRequired = true, EmitDefaultValue = true)]
        public string paymentTime { get; set; }

        [DataMember(Name = "receivablAmount", IsRequired = true, EmitDefaultValue = true)]
        public int receivablAmount { get; set; }

        [DataMember(Name = "receiptsAmount", IsRequired = true, EmitDefaultValue = true)]
        public int receiptsAmount { get; set; }

        [DataMember(Name = "reductionAmount", IsRequired = true, EmitDefaultValue = true)]
        public int reductionAmount { get; set; }

        [DataMember(Name = "paymentChannel", IsRequired = true, EmitDefaultValue = true)]
        public int paymentChannel { get; set; }

        [DataMember(Name = "beforEndTime", IsRequired = true, EmitDefaultValue = true)]
        public string beforEndTime { get; set; }

        [DataMember(Name = "effectiveStartTime", IsRequired = true, EmitDefaultValue = true)]
        public string effectiveStartTime { get; set; }

        [DataMember(Name = "effectiveEndTime", IsRequired = true, EmitDefaultValue = true)]
        public string effectiveEndTime { get; set; }

        [DataMember(Name = "operatorId", IsRequired = true, EmitDefaultValue = true)]
        public string operatorId { get; set; }

        [DataMember(Name = "operatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string operatorAccount { get; set; }

        [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
        public string remark { get; set; }

        /// <summary>
        /// The constructor does not create this list, so a new instance sends details as null until
        /// a caller assigns one.
        /// </summary>
        [DataMember(Name = "details", IsRequired = true, EmitDefaultValue = true)]
        public List<DataTenantChargeDetail> details { get; set; }
    }
}
