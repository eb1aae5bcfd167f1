using System;

namespace ALROREN.Pub.User
{
    /// <summary>
    /// UserModel has no DataContract, so the default contract applies and every public read-write
    /// property is serialized.
    /// </summary>
    public class UserModel : ALROREN.Pub.User.UserBase
    {
        /// <summary>
        /// PersonNo has no summary; it is kept as a separate string field next to the base record.
        /// </summary>
        public string PersonNo { get; set; } 

        /// <summary>
        /// 单位名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 车间名称
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// 民族
        /// </summary>
        public string Nation { get; set; }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string Polity { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        public string Diploma { get; set; }

        /// <summary>
        /// 身份类别
        /// </summary>
        public string IdentityType { get; set; }

        /// <summary>
        /// 岗位类别
        /// </summary>
        public string ArcClass { get; set; }

        /// <summary>
        /// 岗位职务
        /// </summary>
        public string Duty { get; set; }

        /// <summary>
        /// 职称
        /// </summary>
        public string Tech { get; set; }
        /// <summary>
        /// 职别
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 家庭地址
        /// </summary>
        public string HomeAddr { get; set; }

        /// <summary>
        /// 家庭住址邮政编码
        /// </summary>
        public string HomePCode { get; set; }

        /// <summary>
        ///  入厂时间
        /// </summary>
        public DateTime CompanyEnterTime { get; set; }

        /// <summary>
        /// 工作单位名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 单位地址
        /// </summary>
        public string CompanyAddr { get; set; }

        /// <summary>
        /// 单位地址邮政编码
        /// </summary>
        public string CompanyPCode { get; set; }

        /// <summary>
        /// 关系人姓名
        /// </summary>
        public string SOSName { get; set; }

        /// <summary>
        /// 关系人电话
        /// </summary>
        public string SOSPhone { get; set; }

        /// <summary>
        /// 关系人地址
        /// </summary>
        public string SOSAddr { get; set; }

        /// <summary>
        /// 开户银行ID
        /// </summary>
        public int BankID { get; set; }

        /// <summary>
        /// BankName sits beside BankID; nothing here keeps the two in step, so whoever fills one
        /// must fill the other.
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行帐号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 人员状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// DateTime fields default to DateTime.MinValue when not set, not null, so an unset date
        /// must be checked against MinValue.
        /// </summary>
        public DateTime OperDate { get; set; }

        /// <summary>
        /// 创建操作员ID
        /// </summary>
        public int CreateOperID { get; set; }

        /// <summary>
        /// CreateDate is set with CreateOperID when the record is made and is not meant to change
        /// afterwards.
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 修改操作员ID
        /// </summary>
        public int UpdateOperID { get; set; }

        /// <summary>
        /// UpdateDate goes with UpdateOperID and records the latest change, separate from OperDate.
        /// </summary>
        public DateTime UpdateDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 单位组织机构名称
        /// </summary>
        public string StructureName { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string PostName { get; set; }

    }
}
