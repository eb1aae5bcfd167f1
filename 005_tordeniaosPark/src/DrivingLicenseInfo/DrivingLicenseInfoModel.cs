using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.DrivingLicenseInfo
{
    /// <summary>
    /// 驾驶证信息模型(底卡表)TBT_CARD_DRIVING_LICENSE_INFO
    /// </summary>
    [DataContract]
    public class DrivingLicenseInfoModel
    {
        /// <summary>
        /// 流水号
        /// </summary>
        [DataMember]
        public Int64 ID { get; set; }

        /// <summary>
        /// 驾驶证类型
        /// </summary>
        [DataMember]
        public int type { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string name { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [DataMember]
        public int sex { get; set; }

        /// <summary>
        /// 机动车号牌
        /// </summary>
        [DataMember]
        public string carNo { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        [DataMember]
        public string cardNo { get; set; }

        /// <summary>
        /// 住址
        /// </summary>
        [DataMember]
        public string address { get; set; }

        /// <summary>
        /// 初次领证日期
        /// </summary>
        [DataMember]
        public DateTime? issueTime { get; set; }

        /// <summary>
        /// 有效期起始日期
        /// </summary>
        [DataMember]
        public DateTime? expireStart { get; set; }

        /// <summary>
        /// 有效期终止日期
        /// </summary>
        [DataMember]
        public DateTime? expireEnd { get; set; }

        /// <summary>
        /// 发布机关
        /// </summary>
        [DataMember]
        public string agency { get; set; }

        /// <summary>
        /// 发动机号
        /// </summary>
        [DataMember]
        public string engineNo { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        public string mobilePhone { get; set; }

        /// <summary>
        /// 是否上传 0:未上传 1:已上传
        /// </summary>
        [DataMember]
        public int uploaded { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public int? COperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        [DataMember]
        public int? LMOperID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember]
        public DateTime? LMDateTime { get; set; }
    }
}
