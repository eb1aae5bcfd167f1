/*
 * Serializable sign-up message for one vehicle: plate number and color, parking code, and three
 * nullable integer settings, all marked required and always emitted.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.Eltelix
{
    [Serializable]
    [DataContract]
    public class EltelixMQSignInfo
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int plateColor { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkingCode { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int? noSense { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int? moneyLimit { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int? advancePay { get; set; }

        /// <summary>
        /// Gives every member a non-null default: plateColor 1, the three nullable ints 0 and both
        /// strings empty. With EmitDefaultValue true, every key is written even when the caller
        /// sets nothing.
        /// </summary>
        public EltelixMQSignInfo()
        {
            plateNo = "";
            plateColor = 1;
            parkingCode = "";
            noSense = 0;
            moneyLimit = 0;
            advancePay = 0;
        }
    }
}
