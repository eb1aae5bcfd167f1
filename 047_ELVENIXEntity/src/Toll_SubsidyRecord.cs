using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity
{
    /// <summary>
    /// 补助充值记录
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class Toll_SubsidyRecord
     {
        #region Model
        /// <summary>
        /// 系统流水
        /// </summary>
        [DataMember]
        public Int64 AutoID { get; set; }

        /// <summary>
        /// 卡序列号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public string UserNo { get; set; }

        /// <summary>
        /// 单位号
        /// </summary>
        [DataMember]
        public int OrgID { get; set; }

        /// <summary>
        /// 记录类型
        /// </summary>
        [DataMember]
        public int RecType { get; set; }
        /// <summary>
        /// 记录日期
        /// </summary>
        [DataMember]
        public DateTime RecDateTime { get; set; }

        /// <summary>
        /// 此次操作前的补助余额
        /// </summary>
        [DataMember]
        public decimal PrvBalance { get; set; }

        /// <summary>
        /// 操作额
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// 此次操作后的补助余额
        /// </summary>
        [DataMember]
        public decimal CurBalance { get; set; }

        /// <summary>
        /// 补助日期
        /// </summary>
        [DataMember]
        public DateTime SubsidyDate { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        [DataMember]
        public int COperID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
        #endregion
    }
}
