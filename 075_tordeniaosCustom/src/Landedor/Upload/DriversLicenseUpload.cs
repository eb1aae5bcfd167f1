using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 驾驶证上报
    /// </summary>
    [DataContract]
    public class DriversLicenseUpload
    {
        #region 参数
        /// <summary>
        /// 上报停车场编码(必填)
        /// 示例值：48444
        /// </summary>
        [DataMember(Name = "mchId")]
        public string mchId { get; set; }

        /// <summary>
        /// 时间戳(必填)
        /// 示例值：1598958703822
        /// </summary>
        [DataMember(Name = "ts")]
        public long ts { get; set; }

        /// <summary>
        /// 停车场ID(非必填)
        /// 注:在上报时的参数属性请传递参数名parkingId 示例值：ff8080817476c5c801747bde130f029f
        /// </summary>
        [DataMember(Name = "parkingId")]
        public string parkingId { get; set; }

        /// <summary>
        /// 上报参数(必填) 请遵循机动车驾驶证的编码规范
        /// </summary>
        [DataMember(Name = "list")]
        public List<DriversLicenseList> list { get; set; }
        #endregion
    }
    #region 列表参数
    /// <summary>
    /// 列表参数
    /// </summary>
    [DataContract]
    public class DriversLicenseList
    {
        /// <summary>
        /// 类型(非必填)
        /// </summary>
        [DataMember(Name = "type")]
        public int type { get; set; }

        /// <summary>
        /// 姓名(非必填)
        /// </summary>
        [DataMember(Name = "name")]
        public string name { get; set; }

        /// <summary>
        /// 性别(非必填)
        /// </summary>
        [DataMember(Name = "sex")]
        public int sex { get; set; }

        /// <summary>
        /// 驾驶证:车牌号(非必填)
        /// </summary>
        [DataMember(Name = "carNo")]
        public string carNo { get; set; }

        /// <summary>
        /// 证件号码(必填)
        /// </summary>
        [DataMember]
        public string cardNo { get; set; }

        /// <summary>
        /// 地址(非必填)
        /// </summary>
        [DataMember]
        public string address { get; set; }

        /// <summary>
        /// 初证时间(必填)
        /// </summary>
        [DataMember]
        public long issueTime { get; set; }

        /// <summary>
        ///  有效期限起始时间(必填)
        /// </summary>
        [DataMember]
        public long expireStart { get; set; }

        /// <summary>
        /// 失效日期(必填)
        /// </summary>
        [DataMember]
        public long expireEnd { get; set; }

        /// <summary>
        /// 驾驶证:发证机关(非必填)
        /// </summary>
        [DataMember]
        public string agency { get; set; }

        /// <summary>
        /// 发动机号码(非必填)
        /// </summary>
        [DataMember]
        public string engineNo { get; set; }

        /// <summary>
        /// 手机号(必填)
        /// 纯数字 多个用逗号隔开
        /// </summary>
        [DataMember]
        public string mobilePhone { get; set; }
    }
    #endregion
}
