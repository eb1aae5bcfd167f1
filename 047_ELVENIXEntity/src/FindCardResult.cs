using System;
using System.Runtime.Serialization;

namespace ELVENIX.Entity
{
    /// <summary>
    /// 寻卡结果
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    public class FindCardResult
    {
        /// <summary>
        /// 访问记录主键
        /// </summary>
        [DataMember(Name = "EmpSysId")]
        public int EmpSysId { get; set; }
        /// <summary>
        /// 寻卡结果代码
        /// </summary>
        [DataMember(Name = "ResultCode")]
        public int ResultCode { get; set; }

        /// <summary>
        /// 卡内余额
        /// </summary>
        [DataMember(Name = "Remain")]
        public decimal Remain { get; set; }

        /// <summary>
        /// 消费限额
        /// </summary>
        [DataMember(Name = "LimitMoney")]
        public decimal LimitMoney { get; set; }

        /// <summary>
        /// 消费密码
        /// </summary>
        [DataMember(Name = "XFPassword")]
        public string XFPassword { get; set; }

        /// <summary>
        /// 学号
        /// </summary>
        [DataMember(Name = "EmpId")]
        public string EmpId { get; set; }

        /// <summary>
        /// 学生姓名
        /// </summary>
        [DataMember(Name = "EmpName")]
        public string EmpName { get; set; }

        /// <summary>
        /// 所在终端
        /// </summary>
        [DataMember(Name = "BTNO")]
        public int BTNO { get; set; }

        /// <summary>
        /// 寻卡类型
        /// </summary>
        [DataMember(Name = "Optype")]
        public int Optype { get; set; }

    }
}
