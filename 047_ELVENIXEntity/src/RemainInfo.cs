using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity
{
    /// <summary>
    /// 余额查询返回记录
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class RemainInfo
    {
        /// <summary>
        /// 当期余额
        /// </summary>
        [DataMember]
        public int CurrRemain { get; set; }
        /// <summary>
        /// 总余额
        /// </summary>
        [DataMember]
        public int TotalRemain { get; set; }
        /// <summary>
        /// 当期时间
        /// </summary>
        [DataMember]
        public int RemainPeriod { get; set; }
        /// <summary>
        /// 时间单位代码
        /// </summary>
        [DataMember]
        public int PeriodUnitCode { get; set; }
    }
}
