using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Only members marked DataMember cross the wire, so a new field that must be synced or queried
    /// needs the attribute or it is silently dropped and arrives as its default. Member names form
    /// the contract, so renaming one breaks exchange with peers still using the old name unless
    /// DataMember is given an explicit Name. The nullable TopCount, LastDays and UploadStatus let a
    /// query leave a condition unset with null, while the non-nullable DateTime members such as
    /// CancelTimeStart and CancelTimeEnd always carry a value and default to DateTime.MinValue when
    /// not assigned, so callers cannot distinguish "not set" from that value. Money fields use
    /// decimal so amounts like 12.50 minus a 2.50 discount stay exact at 10.00 without binary
    /// rounding.
    /// </summary>
    [DataContract]
    public  class ParkCancelPayConditionModel : ModelBase,ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember]
        public Int64 AutoId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
        /// <summary>
        /// 卡片Id
        /// </summary>
        [DataMember]
        public string CardId { get; set; }
        /// <summary>
        /// 卡片入场记录AutoID
        /// </summary>
        [DataMember]
        public Int64 CardInId { get; set; }
        /// <summary>
        /// 卡片入场明细AutoID
        /// </summary>
        [DataMember]
        public Int64 CardInDetailId { get; set; }
        /// <summary>
        /// 计费站编号 
        /// </summary>
        [DataMember]
        public string ChargeWorkStationNo { get; set; }
        /// <summary>
        /// 进入时间
        /// </summary>
        [DataMember]
        public DateTime InDateTime { get; set; }
        /// <summary>
        /// 离开时间
        /// </summary>
        [DataMember]
        public DateTime OutDateTime { get; set; }
        /// <summary>
        /// 停车时长
        /// </summary>
        [DataMember]
        public Int64 ParkTime { get; set; }
        /// <summary>
        /// 计费开始时间
        /// </summary>
        [DataMember]
        public DateTime ChargeInDateTime { get; set; }
        /// <summary>
        /// 计费结束时间
        /// </summary>
        [DataMember]
        public DateTime ChargeOutDateTime { get; set; }
        /// <summary>
        /// 计费时长
        /// </summary>
        [DataMember]
        public Int64 ChargeTime { get; set; }
        /// <summary>
        /// 费用总额
        /// </summary>
        [DataMember]
        public decimal Charge { get; set; }
        /// <summary>
        /// 实际收费金额
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }
        /// <summary>
        /// 是否中心计费
        /// </summary>
        [DataMember]
        public System.Int32 IsCenterCharge { get; set; }
        /// <summary>
        /// 是否设备计费
        /// </summary>
        [DataMember]
        public Int32 IsDeviceCharge { get; set; }
        /// <summary>
        /// 收费员
        /// </summary>
        [DataMember]
        public System.Int32 Charger { get; set; }
        /// <summary>
        /// 收费时间
        /// </summary>
        [DataMember]
        public DateTime ChargeDateTime { get; set; }
        /// <summary>
        /// 折扣时间
        /// </summary>
        [DataMember]
        public Int32 DiscountParktime { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        [DataMember]
        public decimal DiscountMoney { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        [DataMember]
        public decimal Discount { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        [DataMember]
        public Decimal Aeceivable { get; set; }
        /// <summary>
        /// 积分卡折扣金额
        /// </summary>
        [DataMember]
        public Decimal ScoreDiscount { get; set; }
        /// <summary>
        /// 购物卡折扣
        /// </summary>
        [DataMember]
        public Decimal ShoppingBillDiscount { get; set; }
        /// <summary>
        /// 优惠券减免的钱
        /// </summary>
        [DataMember]
        public Decimal AdjustRcv { get; set; }
        /// <summary>
        /// 优惠券实际上也减免的总额
        /// </summary>
        [DataMember]
        public Decimal AdjustFact { get; set; }
        /// <summary>
        /// 积分卡减免金额
        /// </summary>
        [DataMember]
        public Decimal ScoreDiscountMoney { get; set; }
        /// <summary>
        /// 0-非免费车 1-免费车
        /// </summary>
        [DataMember]
        public int CarType { get; set; }
        /// <summary>
        /// 无感支付标记 1-是
        /// </summary>
        [DataMember]
        public int MobileChargeType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember]
        public DateTime PayDateTime { get; set; }
        /// <summary>
        /// 小票编号
        /// </summary>
        [DataMember]
        public string BillSN { get; set; }
        /// <summary>
        /// 出场备注AutoID
        /// </summary>
        [DataMember]
        public Int32 OutRemarkID { get; set; }
        /// <summary>
        /// 是否误差对饭
        /// </summary>
        [DataMember]
        public Int32 CyveLiaCalcCharge { get; set; }

        /// <summary>
        /// 计费计算方式 0-按清算方式（系统默认）; 1- 按停车时间：即按入场和离场的时间计算
        /// </summary>
        [DataMember]
        public Int32 CalcChargeType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDateTime{get;set;}


        /// <summary>
        /// 应付类型 0-表示车辆存在未付的费用，再次支付，需要查询历史支付金额 1：本单收费
        /// </summary>
        [DataMember]
        public Int32 ChargeType { get; set; }

        /// <summary>
        /// 卡片积分日时长
        /// </summary>
        [DataMember]
        public int ScoreCardDayChargeTime { get; set; }

        /// <summary>
        /// 卡片积分夜时长
        /// </summary>
        [DataMember]
        public int ScoreCardNightChargeTime { get; set; }

        /// <summary>
        /// 卡片积分日费用
        /// </summary>
        [DataMember]
        public decimal ScoreCardDayCharge { get; set; }

        /// <summary>
        /// 卡片积分夜费用
        /// </summary>
        [DataMember]
        public decimal ScoreCardNightCharge { get; set; }
        /// <summary>
        /// 优惠类型 1-取消优惠
        /// </summary>
        [DataMember]
        public int ChargeCancel { get; set; }

        /// <summary>
        /// 计费日时长
        /// </summary>
        [DataMember]
        public System.Int32 DayChargeTime { get; set; }

        /// <summary>
        /// 计费夜时长
        /// </summary>
        [DataMember]
        public System.Int32 NightChargeTime { get; set; }
        /// <summary>
        /// 收费时段明细：计费日时长
        /// </summary>
        [DataMember]
        public System.Int32 DayTime { get; set; }
        /// <summary>
        /// 收费时段明细：计费日时长费用
        /// </summary>
        [DataMember]
        public System.Decimal DayCharge { get; set; }
        /// <summary>
        /// 收费时段明细：计费夜时长
        /// </summary>
        [DataMember]
        public System.Int32 NightTime { get; set; }
        /// <summary>
        /// 收费时段明细：计费夜时长费用
        /// </summary>
        [DataMember]
        public System.Decimal NightCharge { get; set; }

        /// <summary>
        /// 支付方式   1：现金 2：POS 3支付宝 4微信 5网银 6会员余额 21微信特快  22支付宝特快 99无感支付 9信用卡  0无需支付
        /// </summary>
        [DataMember]
        public Int32 PayType { get; set; }

        /// <summary>
        /// CalcType has an explicit backing field but behaves like the auto-properties around it:
        /// the getter and setter pass the value straight through with no check, so any Int32 is
        /// accepted, not just the documented 0 and 1. It is a separate member from CalcChargeType
        /// above, so setting one never changes the other; callers that read either must be given
        /// the same value.
        /// </summary>
        private Int32 calcType;
        /// <summary>
        /// 计费计算方式：0-按清算方式，即按照计费开始时间和计费结束时间进行计费计算；1-按停车计时，即按照入场时间和离场时间进行计费计算
        /// </summary>
        [DataMember]
        public Int32 CalcType
        {
            // The getter returns exactly what was last set; on a freshly constructed or
            // deserialized instance with no value supplied this is 0, which the comment above maps
            // to the clearing method.
            get { return calcType; }
            // Because DataContract serialization goes through the public property, keeping this
            // setter public is what lets the value round-trip between the parking-lot client and
            // the central service; removing it would stop the member from being populated on the
            // receiving side.
            set { calcType = value; }
        }


        /// <summary>
        /// 第三方平台交易ID（用于无感支付使用）
        /// </summary>
        [DataMember]
        public string ThirdPayId { get; set; }

        /// <summary>
        /// 收费时段优惠明细：计费日时长
        /// </summary>
        [DataMember]
        public Int32 DiscountDayChargeTime { get; set; }
        /// <summary>
        /// 收费时段优惠明细：计费夜时长
        /// </summary>
        [DataMember]
        public Int32 DiscountNightChargeTime { get; set; }
        /// <summary>
        /// 收费时段优惠明细：计费日时长费用
        /// </summary>
        [DataMember]
        public decimal DiscountDayCharge { get; set; }
        /// <summary>
        /// 收费时段优惠明细：计费夜时长优惠
        /// </summary>
        [DataMember]
        public decimal DiscountNightCharge { get; set; }

        /// <summary>
        /// 业务核销标记 ：0：未核销；1-已核销
        /// </summary>
        [DataMember]
        public int BusinessAllFree { get; set; }
        /// <summary>
        /// 停车场数据库唯一编号：如果本地包含多个停车库，请在客户端换版时该字段确保和中心数据库一致，否则数据会异常.
        /// 将编号设置到配置文件对应config.xml ：&lt;RecordFlag&gt;0000&lt;/RecordFlag&gt;
        /// </summary>
        [DataMember]
        public string RecordFlag { get; set; }
        /// <summary>
        /// 区域AutoID
        /// </summary>
        [DataMember]
        public Int32 AreaID { get; set; }
        /// <summary>
        /// 缴费后离场 提前取消 时间（用于之前已经收费的数据进行时间更新）
        /// </summary>
        [DataMember]
        public DateTime CancelTime { get; set; }
        /// <summary>
        /// top-NN用
        /// </summary>
        [DataMember]
        public int? TopCount { get; set; }
        /// <summary>
        /// 天数限定用参数
        /// </summary>
        [DataMember]
        public int? LastDays { get; set; }

        /// <summary>
        /// 上传状态（0-未上传中 1-上传中）
        /// </summary>
        [DataMember]
        public int? UploadStatus { get; set; }

        /// <summary>
        /// 作废时间（HH:mm）
        /// </summary>
        [DataMember]
        public DateTime CancelTimeStart { get; set; }
        /// <summary>
        /// 到 作废时间（HH:mm）
        /// </summary>
        [DataMember]
        public DateTime CancelTimeEnd { get; set; }
    }
}
