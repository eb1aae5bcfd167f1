/*
 * Base for replies: adds the device serial, the reply text and the numeric result code that
 * callers inspect after a synchronous send.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSResPackage : ZSPackage
    {
        /// <summary>
        /// Marks every subclass as a response.
        /// </summary>
        public override bool IsRequest
        {
            get { return false; }
        }

        /// <summary>
        /// 设备SN
        /// </summary>
        [DataMember(Name = "sn")]
        public virtual string DeviceSN { get; set; }

        /// <summary>
        /// 是否回应
        /// </summary>
        [DataMember(Name = "reply")]
        public virtual string Reply { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "code")]
        public virtual int Code { get; set; }
    }
}
