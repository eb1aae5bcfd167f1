using System;
using System.Diagnostics.CodeAnalysis;
using TordeNia.Common;
using TordeNia.CardSystem.Server;
using System.Security.Cryptography;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 所有业务model的基类
    /// </summary>
    public abstract class OperModelBase
    {
        /// <summary>
        /// 创建者Id
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "TordeNia.Common.Common.ToInt16(System.Object)")]
        public short? COperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 最后修改者
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "TordeNia.Common.Common.ToInt16(System.Object)")]
        public short? LMOperID { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime { get; set; }
    }
}
