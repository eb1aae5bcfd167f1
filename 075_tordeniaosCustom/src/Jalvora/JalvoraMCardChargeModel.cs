using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jalvora
{
    /// <summary>
    /// 月卡收费数据对象
    /// </summary>
    [DataContract]
    public class JalvoraMCardChargeModel
    {
        /// <summary>
        /// 月卡卡号
        /// </summary>
        [DataMember(Name = "carNum")]
        public string CarNum { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        [DataMember(Name = "customType")]
        public string CustomType { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "carParkId")]
        public string ParkId { get; set; }
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// 月卡有效起始时间
        /// </summary>
        [DataMember(Name = "startTime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 月卡有效截至时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string EndTime { get; set; }

        /// <summary>
        /// 可停车辆数
        /// </summary>
        [DataMember(Name = "carNumCount")]
        public string CarNumCount { get; set; }

        /// <summary>
        /// 车主姓名
        /// </summary>
        [DataMember(Name = "customName")]
        public string CustomName { get; set; }

        /// <summary>
        /// 月卡类型
        /// </summary>
        [DataMember(Name = "cardType")]
        public string CardType { get; set; }

        /// <summary>
        /// 可停车位数
        /// </summary>
        [DataMember(Name = "pushPlaceNum")]
        public string PushPlaceNum { get; set; }

        /// <summary>
        /// 收费金额
        /// </summary>
        [DataMember(Name = "money")]
        public string Money { get; set; }

        /// <summary>
        /// Serialized as "pushNum". Only members marked DataMember are written, and each uses its
        /// Name rather than its property name. For example, ParkId goes out as "carParkId".
        /// </summary>
        [DataMember(Name = "pushNum")]
        public string PushNum { get; set; }

        /// <summary>
        /// 车牌列表
        /// </summary>
        [DataMember(Name = "carList")]
        public string[] CarList { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        [DataMember(Name = "account")]
        public string Account { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        [DataMember(Name = "shouldMoney")]
        public string ShouldMoney { get; set; }

        /// <summary>
        /// 实付金额
        /// </summary>
        [DataMember(Name = "realMoney")]
        public string RealMoney { get; set; }

        /// <summary>
        /// 组编号
        /// </summary>
        [DataMember(Name = "groupId")]
        public string GroupID { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        [DataMember(Name = "companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public JalvoraMCardChargeModel()
        {
            // These defaults are written unless the caller overrides them, so a model built
            // without setting them sends type "0" and card type "2". The other strings and CarList
            // stay null until set.
            Type = "0";
            CardType = "2";
        }
    }
}
