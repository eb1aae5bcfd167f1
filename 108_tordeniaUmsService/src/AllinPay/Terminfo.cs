/*
 * A data contract for a payment terminal that holds its number, device type and serial number.
 * Each value is serialized under the lower-case name given in its DataMember attribute.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.AllinPay
{
    [Serializable]
    [DataContract]
    public class Terminfo
    {
        /// <summary>
        /// 终端号
        /// </summary>
        [DataMember(Name = "termno")]
        public string Termno { get; set; }

        /// <summary>
        /// 终端设备类型
        /// </summary>
        [DataMember(Name = "devicetype")]
        public string Devicetype { get; set; }
        /// <summary>
        /// 终端设备sn号
        /// </summary>
        [DataMember(Name = "termsn")]
        public string Termsn { get; set; }
    }
}
