/*
 * Data contract for the terminal's server-setting answer, filled by KSService.GetServerBySessionID
 * from the JSON fields "ipaddr" and "ssl".
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    [Serializable, DataContract]
    public class KSGetServerResult
    {
        [DataMember(Name="ipaddr")]
        public string IPAddr { get; set; }

        /// <summary>
        /// 是否启用https
        /// </summary>
        [DataMember(Name="ssl")]
        public bool Ssl { get; set; }
    }
}
