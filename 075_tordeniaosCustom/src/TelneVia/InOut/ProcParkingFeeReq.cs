using System.Runtime.Serialization;

namespace tordenia.os.Custom.TelneVia.InOut
{

    /// <summary>
    /// 请求交费基类
    /// </summary>
    [DataContract]
    public class ProcParkingFeeReq
    {
        /// <summary>
        /// 缴费编号
        /// </summary>
        [DataMember(Name = "payNo")]
        public string PayNo;
        /// <summary>
        /// 代扣：CY，
        /// 现金：TC
        /// </summary>
        [DataMember(Name = "commType")]
        public string CommType;
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "carNo")]
        public string CarNo;
        /// <summary>
        /// 司机公司编码，
        /// 默认传 9999
        /// </summary>
        [DataMember(Name = "companyNo")]
        public string CompanyNo;
        /// <summary>
        /// 司机身份证或手机
        /// </summary>
        [DataMember(Name = "inputStr")]
        public string InputStr;
        /// <summary>
        /// 1-身份证
        /// </summary>
        [DataMember(Name = "inputFlag")]
        public string InputFlag;
        /// <summary>
        /// 缴费bianhao
        /// </summary>
        [DataMember(Name = "glideNo")]
        public string GlideNo;
        /// <summary>
        /// 金盈返回的场属性ID（ProcValetparkingConfig 的SITENO字段）
        /// </summary>
        [DataMember(Name = "siteNo")]
        public string SiteNo;
        /// <summary>
        /// 白天停车时长（小时）
        /// </summary>
        [DataMember(Name = "dayTime")]
        public string DayTime;
        /// <summary>
        /// 夜间停车时长（小时）
        /// </summary>
        [DataMember(Name = "nightTime")]
        public string NightTime;
        /// <summary>
        /// 白天停车费金额（元，金盈作废，传0）（定制：不能传0，要传实际金额）
        /// </summary>
        [DataMember(Name = "daySum")]
        public string DaySum;
        /// <summary>
        /// 夜间停车费金额（元，金盈作废，传0）（定制：不能传0，要传实际金额）
        /// </summary>
        [DataMember(Name = "nightSum")]
        public string NightSum;
    }
}
