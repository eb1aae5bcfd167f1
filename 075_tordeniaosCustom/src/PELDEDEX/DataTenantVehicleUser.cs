/*
 * Holds one vehicle-user record. The constructor fills in defaults, so a freshly built instance
 * already serializes with usable values. All members are emitted, even when they are at their
 * default values.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable]
    [DataContract]
    public class DataTenantVehicleUser
    {
        /// <summary>
        /// Sets subjectType to "PLATE", state to 1 and operatorId to "0", and sets every other
        /// string except recordId, userRecordId and remark to "".
        /// </summary>
        public DataTenantVehicleUser()
        {
            subjectType = "PLATE";
            userName = "";
            phone = "";
            address = "";
            plateCount = 0;
            lotCount = 0;
            // Captures the local clock at construction time and turns it into a string through
            // SELSAREXConfig.GetDateTimeFormat. An object built ahead of time therefore carries
            // its creation time unless this field is reassigned.
            operatorTime = SELSAREXConfig.GetDateTimeFormat(System.DateTime.Now);
            operatorId = "0";
            operatorAccount = "";
            state = 1;
        }
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        [DataMember(Name = "userRecordId", IsRequired = true, EmitDefaultValue = true)]
        public string userRecordId { get; set; }

        [DataMember(Name = "subjectType", IsRequired = true, EmitDefaultValue = true)]
        public string subjectType { get; set; }

        [DataMember(Name = "userName", IsRequired = true, EmitDefaultValue = true)]
        public string userName { get; set; }

        [DataMember(Name = "phone", IsRequired = true, EmitDefaultValue = true)]
        public string phone { get; set; }

        [DataMember(Name = "address", IsRequired = true, EmitDefaultValue = true)]
        public string address { get; set; }

        [DataMember(Name = "plateCount", IsRequired = true, EmitDefaultValue = true)]
        public int plateCount { get; set; }

        [DataMember(Name = "lotCount", IsRequired = true, EmitDefaultValue = true)]
        public int lotCount { get; set; }

        [DataMember(Name = "operatorTime", IsRequired = true, EmitDefaultValue = true)]
        public string operatorTime { get; set; }

        [DataMember(Name = "operatorId", IsRequired = true, EmitDefaultValue = true)]
        public string operatorId { get; set; }

        [DataMember(Name = "operatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string operatorAccount { get; set; }

        /// <summary>
        /// Starts at 1 because of the constructor. A value that is never set is still written out,
        /// because EmitDefaultValue is true.
        /// </summary>
        [DataMember(Name = "state", IsRequired = true, EmitDefaultValue = true)]
        public int state { get; set; }

        [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
        public string remark { get; set; }

    }
}
