/*
 * Converts a DateTime to a yyyy-MM-dd HH:mm:ss string with 24-hour time, dropping milliseconds and
 * any time zone or Kind information.
 */
using System.Runtime.Serialization;
using System;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    [Serializable]
    [DataContract]
    public class ZSTimePackageBody
    {
        public ZSTimePackageBody(DateTime time)
        {
            Datetime = time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 时间
        /// 格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "datetime")]
        public string Datetime { get; set; }
    }
}
