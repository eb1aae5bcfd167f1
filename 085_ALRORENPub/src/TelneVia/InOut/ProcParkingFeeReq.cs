using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia.InOut
{
    /// <summary>
    /// Request body for settling a parking fee with the external entry and exit system. The
    /// DataMember names are the wire keys and must match that system exactly, so renaming a field
    /// is safe but changing Name is not.
    /// </summary>
    [DataContract]
    public class ProcParkingFeeReq
    {
        /// <summary>
        /// 收费项目内部序号
        /// </summary>
        [DataMember(Name = "payNo")]
        public string PayNo;

        /// <summary>
        /// 收费项目类型  01:固定车临时收费，02：临时车出场缴费
        /// </summary>
        [DataMember(Name = "commType")]
        public string CommType;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNo")]
        public string CarNo;

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "companyNo")]
        public string CompanyNo;

        /// <summary>
        /// 输入的参数
        /// </summary>
        [DataMember(Name = "inputStr")]
        public string InputStr;

        /// <summary>
        /// 参数输入标志  0：车牌，1：收费项目序号，2：固定车卡号，3：批量收费批次号
        /// </summary>
        [DataMember(Name = "inputFlag")]
        public string InputFlag;

        /// <summary>
        /// 交易流水号
        /// </summary>
        [DataMember(Name = "glideNo")]
        public string GlideNo;

        /// <summary>
        /// 开单点
        /// </summary>
        [DataMember(Name = "siteNo")]
        public string SiteNo;

        /// <summary>
        /// 日间时长
        /// </summary>
        [DataMember(Name = "dayTime")]
        public string DayTime;

        /// <summary>
        /// 夜间时长
        /// </summary>
        [DataMember(Name = "nightTime")]
        public string NightTime;

        /// <summary>
        /// 日间费用
        /// </summary>
        [DataMember(Name = "daySum")]
        public string DaySum;

        /// <summary>
        /// 夜间费用
        /// </summary>
        [DataMember(Name = "nightSum")]
        public string NightSum;
    }
}
