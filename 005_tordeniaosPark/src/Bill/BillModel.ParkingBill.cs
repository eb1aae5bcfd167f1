using System;
using Newtonsoft.Json.Linq;


namespace tordenia.os.Park.Bill
{
    /// <summary>
    /// 账单信息 doc
    /// </summary>
    public partial class BillModel
    {
        #region Model

       
        /// <summary>
        /// 账单ID 
        /// 11位:关系+年月日+流水
        /// 30位:设备ID+年月日+流水
        /// </summary>
        public string BillID { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        public int SiteID { get; set; }

        /// <summary>
        /// 入场记录ID
        /// </summary>
        public long CardInId { get; set; }

        /// <summary>
        /// 出场记录ID
        /// </summary>
        public long CardOutId { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 月卡/车辆ID
        /// </summary>
        public string CardID { get; set; }


        /// <summary>
        /// 必填
        /// 车牌（SICD20071021001）车场序号、创建日期、流水，如果是出口用户临时卡/月卡，用ID号，如果是出口上传的收费卡记录用付款时间+流水
        /// </summary>
        public string LicensePlate { get; set; }

        /// <summary>
        /// 入口ID
        /// </summary>
        public int InControllerID { get; set; }


        /// <summary>
        /// 入口通道名
        /// </summary>
        public String InControllerName { get; set; }

        /// <summary>
        /// 出口ID
        /// </summary>
        public int OutControllerID { get; set; }

        /// <summary>
        /// 出口通道名
        /// </summary>
        public String OutControllerName { get; set; }

        /// <summary>
        /// 收费时间
        /// Bill->InsertTime
        /// CarInOut->PayTime
        /// </summary>
        public DateTime PayTime { get; set; }

        /// <summary>
        /// 可抵扣消费金额(以元为单位)
        /// Bill->PayType=10 (充值）
        /// </summary>
        public decimal CanDiscountAmount { get; set; }

        /// <summary>
        /// 待付金额(以元为单位)
        /// 若账单类型为10，储值卡，待付金额为
        /// CarInOut->NeedMoney-CarInOut->PayMoney+CarInOut->ReMoney
        /// </summary>
        public decimal NeedMoney { get; set; }

        /// <summary>
        /// 实收金额(以元为单位)
        /// 若账单类型为10，则为每次充值的消费金额
        /// 否则为本次支付金额，无优惠时同CarInOut->PayMoney
        /// </summary>
        public decimal PayMoney { get; set; }

        /// <summary>
        /// 优惠金额(以元为单位)
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// NodiscountAmount
        /// </summary>
        public decimal NodiscountAmount { get; set; }

        /// <summary>
        /// 停车时长,以分钟计
        /// </summary>
        public long ParkingSeconds { get; set; }

        /// <summary>
        /// 订单支付金额
        /// </summary>
        public decimal OrderPayAmount { get; set; }

        /// <summary>
        /// 收银员?
        /// </summary>
        public int OperID { get; set; }

        /// <summary>
        /// 优惠券ID
        /// </summary>
        public string CouponID { get; set; }

        /// <summary>
        /// 车型
        /// </summary>
        public int BerthTypeID { get; set; }

        /// <summary>
        /// 档期开始时间
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// 档期结束时间
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 收费类型(1临时车2储值卡车(充值)3储值卡车(消费)4月卡车5作废)
        /// </summary>
        public int BillType { get; set; }

        /// <summary>
        /// 归属单位ID
        /// </summary>
        public string CorporationID { get; set; }

        /// <summary>
        /// 按次最高收费金额
        /// </summary>
        public decimal FullPrice { get; set; }

        /// <summary>
        ///  已上传标志(0未上传，1已上传)
        /// </summary>
        public int UploadedBill { get; set; }

        /// <summary>
        /// 已更新CarInOut
        /// （已弃用）
        /// </summary>
        public int UploadedInOut { get; set; }

        /// <summary>
        /// 缴费宝账单序号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 支付类型（01-现金、02-支票、03-缴费宝、04-储蓄卡、05-信用卡）
        /// </summary>
        public int PayType { get; set; }

        /// <summary>
        /// 账单标签（0正常1作废2撤单3下载后作废）
        /// 需要此字段是因为PDA是脱机操作，
        /// 此时账单需要暂时作废后删除，足以保证在线平台也能做到作废后删除账单
        /// </summary>
        public int BillFlag { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string WechatNo { get; set; }

        /// <summary>
        /// 支付的第一种方式;
        /// 多方式计费时，存放contLocPayIDs的第一个数字，第二种支付方式存在DiscountID2中。
        /// 见CarInOut->DiscountID2
        /// </summary>
        public int DiscountID2 { get; set; }

        /// <summary>
        /// 支付的第二种方式。
        /// 若小于1000则为充值，否则为正常支付方式（1000+ContDisID）
        /// 同时，若大于1000000，则表示券类型
        /// 见CarInOut->DiscountID2
        /// </summary>
        public int DiscountID3 { get; set; }

        /// <summary>
        /// 充值记录对应的退款记录追踪ID
        /// </summary>
        public string RtfBillID { get; set; }

        /// <summary>
        /// 上传时的车牌
        /// </summary>
        public string OldLicencePlate { get; set; }

        /// <summary>
        /// 上传时的卡号
        /// 可用于卡账号充值
        /// </summary>
        public string OldIDCardNo { get; set; }

        /// <summary>
        /// 充值订单的过期时间(yyyyMMddHHmmss)
        /// </summary>
        public string ExpireTime { get; set; }

        /// <summary>
        /// 入场图片路径
        /// </summary>
        public string InImgPath { get; set; }

        /// <summary>
        /// 内网中的出场图像相对路径
        /// </summary>
        public string OutImgPath { get; set; }

        /// <summary>
        /// 优惠券ID合集(优惠注意事项下的过渡方案)
        /// </summary>
        public string OldCouponID { get; set; }

        /// <summary>
        /// 支付方式合集
        /// </summary>
        public string OldDiscountID { get; set; }

        /// <summary>
        /// 账单来源(1二维码2XX)
        /// </summary>
        public int BillSource { get; set; }

        /// <summary>
        /// 收费方式(优惠注意事项下的收费方式,如按年按半年按季等)
        /// </summary>
        public int ClassValue { get; set; }

        /// <summary>
        /// 微信支付时生成的随机字符串
        /// </summary>
        public string RandomStr { get; set; }

        #endregion Model

        /// <summary>
        /// Instance field initialised to an empty JObject per bill, so readers can index into it
        /// without a null check; it is not one of the Model properties above.
        /// </summary>
        public JObject SelectWeChat = new JObject();
        /// <summary>
        /// Same pattern as SelectWeChat: each BillModel gets its own empty JObject, never shared
        /// between instances.
        /// </summary>
        public JObject SelectnewCouponList = new JObject();
    }//BillModel
}//namespace
