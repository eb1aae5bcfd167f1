/*
 * Builds the charge record for one paid exit, and the two From methods are the only code that
 * fills it. Each copies a charge row from a local model and derives the toll and entry ids through
 * BravotraUtil, scoped by the configured park id. The organisation, factory code, yard and
 * data-source values come from BravotraConfig. Nullable source values collapse to their defaults,
 * times become DateTime tick counts, and several amounts and operator fields are fixed constants.
 * A caller picks the method that matches the row type it holds and then reads the properties; both
 * methods set every field, so calling both on one instance lets the later call overwrite all of
 * them.
 */
using tordenia.os.Park;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;

namespace tordenia.os.Custom.Bravotra
{
    public class BravotraChargeReq
    {
        /// <summary>
        ///停车通行统一id(必填) :
        /// 按AnxjUtil.GetGuidByNo(string parkId, string no)生成
        /// </summary>
        private string _tollUuid;
        public string tollUuid
        {
            get { return _tollUuid; }
            set { _tollUuid = value; }
        }
        /// <summary>
        ///入场统一id(必填) :
        ///按AnxjUtil.GetGuidById(string parkId, int id)生成
        /// </summary>
        private string _inUuid;
        public string inUuid
        {
            get { return _inUuid; }
            set { _inUuid = value; }
        }

        private string _tokenId;
        /// <summary>
        ///通行凭证id(必填) :
        ///停车通行标识，常用凭证有车牌、rfid、二维码等
        /// </summary>
        public string tokenId
        {
            get { return _tokenId; }
            set { _tokenId = value; }
        }
        private string _orgUuid;
        /// <summary>
        /// // 单位统一ID(必填) :
        ///按照平台提供的对接规范进和方统一编码
        /// </summary>
        public string orgUuid
        {
            get { return _orgUuid; }
            set { _orgUuid = value; }
        }
        private string _factoryCode;
        /// <summary>
        ///厂商编码(必填) :
        ///按平台提供编码规范统一生成
        /// </summary>
        public string factoryCode
        {
            get { return _factoryCode; }
            set { _factoryCode = value; }
        }
        private string _yardUuid;
        /// <summary>
        ///停车统一场id(必填) :
        ///
        /// </summary>
        public string yardUuid
        {
            get { return _yardUuid; }
            set { _yardUuid = value; }
        }
        private string _tollRemark;
        /// <summary>
        ///备注(可不填) :
        ///master系统的停车场通行标识
        /// </summary>
        public string tollRemark
        {
            get { return _tollRemark; }
            set { _tollRemark = value; }
        }
        private string _tollAlgorithmUuid;
        /// <summary>
        ///收费算法统一id(必填) :
        ///采集点设备型号小类统一ID
        /// </summary>
        public string tollAlgorithmUuid
        {
            get { return _tollAlgorithmUuid; }
            set { _tollAlgorithmUuid = value; }
        }
        private long _tollTime;
        /// <summary>
        ///收费时间(必填) :
        ///收费时间对应出场时间
        /// </summary>
        public long tollTime
        {
            get { return _tollTime; }
            set { _tollTime = value; }
        }
        private string _operUuid;
        /// <summary>
        ///操作员统一id(必填) :
        ///
        /// </summary>
        public string operUuid
        {
            get { return _operUuid; }
            set { _operUuid = value; }
        }
        private string _operName;
        /// <summary>
        ///操作员姓名(必填) :
        ///
        /// </summary>
        public string operName
        {
            get { return _operName; }
            set { _operName = value; }
        }
        private long _tollBeginTime;
        /// <summary>
        ///停车起始时间(必填) :
        ///入场时间
        /// </summary>
        public long tollBeginTime
        {
            get { return _tollBeginTime; }
            set { _tollBeginTime = value; }
        }
        private long _tollEndTime;
        /// <summary>
        ///停车结束时间(必填) :
        ///出场时间
        /// </summary>
        public long tollEndTime
        {
            get { return _tollEndTime; }
            set { _tollEndTime = value; }
        }
        private string _tradingNo;
        /// <summary>
        ///交易流水号(必填) :
        ///停车系统产生的交易流水号,如无,则取通行统一标识tollUuid
        /// </summary>
        public string tradingNo
        {
            get { return _tradingNo; }
            set { _tradingNo = value; }
        }
        private int _payValue;
        /// <summary>
        ///支付方式-枚举值(必填) :
        ///
        /// </summary>
        public int payValue
        {
            get { return _payValue; }
            set { _payValue = value; }
        }
        private string _payText;
        /// <summary>
        ///支付方式名称(必填) :
        ///
        /// </summary>
        public string payText
        {
            get { return _payText; }
            set { _payText = value; }
        }
        private string _certificateText;
        /// <summary>
        ///通行凭证类型(如车牌，二维码)(必填) :
        ///
        /// </summary>
        public string certificateText
        {
            get { return _certificateText; }
            set { _certificateText = value; }
        }

        private string _billingCategoryName;
        /// <summary>
        ///收费类别名称(可不填) :
        ///
        /// </summary>
        public string billingCategoryName
        {
            get { return _billingCategoryName; }
            set { _billingCategoryName = value; }
        }
        private decimal _tranamount;
        /// <summary>
        ///应收金额(必填) :
        ///
        /// </summary>
        public decimal tranamount
        {
            get { return _tranamount; }
            set { _tranamount = value; }
        }
        private decimal _accountPayAmount;
        /// <summary>
        ///已领用账户支付金额(可不填) :
        ///
        /// </summary>
        public decimal accountPayAmount
        {
            get { return _accountPayAmount; }
            set { _accountPayAmount = value; }
        }
        private decimal _cashAmount;
        /// <summary>
        ///现金支付金额(必填) :
        ///
        /// </summary>
        public decimal cashAmount
        {
            get { return _cashAmount; }
            set { _cashAmount = value; }
        }
        private decimal _freeAmount;
        /// <summary>
        ///优惠商户折扣金额(可不填) :
        ///
        /// </summary>
        public decimal freeAmount
        {
            get { return _freeAmount; }
            set { _freeAmount = value; }
        }
        private decimal _deductedAmount;
        /// <summary>
        ///减免金额(必填，相关政策执行) :
        ///
        /// </summary>
        public decimal deductedAmount
        {
            get { return _deductedAmount; }
            set { _deductedAmount = value; }
        }
        private decimal _deductedHours;
        /// <summary>
        ///发票里减免时长(可填) :
        ///减免停车时长，计价的单位为小时
        /// </summary>
        public decimal deductedHours
        {
            get { return _deductedHours; }
            set { _deductedHours = value; }
        }
        private decimal _deductedHoursAmount;
        /// <summary>
        ///发票里减免时长对应费用(可填) :
        ///减免停车时长对应减免的金额
        /// </summary>
        public decimal deductedHoursAmount
        {
            get { return _deductedHoursAmount; }
            set { _deductedHoursAmount = value; }
        }
        private decimal _onlinePayment;
        /// <summary>
        ///线上支付金额(必填) :
        /// </summary>
        public decimal onlinePayment
        {
            get { return _onlinePayment; }
            set { _onlinePayment = value; }
        }
        private string _dataSource;
        /// <summary>
        ///数据来源(必填) :
        ///平台统一提供一套采集方编码对应各采集方
        /// </summary>
        public string dataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public void FromInOutChargeCenterModel(InOutChargeCenterModel model)
        {
            // The toll id is derived from the park id and the bill serial number through
            // GetGuidByNo; the same bill number is passed again below as tradingNo.
            tollUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.BillSN);
            // A missing CardInId is passed as 0, so all such charges hand the same input to
            // GetGuidById for this park.
            inUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.CardInId.GetValueOrDefault());
            tokenId = model.LicensePlate;
            orgUuid = BravotraConfig.ParkOrgGuuid;
            factoryCode = BravotraConfig.FactoryCode;
            yardUuid = BravotraConfig.ParkId;
            tollRemark = model.Remark;
            tollAlgorithmUuid = "";
            // DateTime.Ticks counts 100-nanosecond steps from the start of DateTime's range, not
            // Unix seconds or milliseconds, so a receiver expecting epoch time must convert it.
            tollTime = model.ChargeDateTime.Ticks;
            operUuid = "";
            operName = "";
            // A null entry or exit time becomes default(DateTime), whose Ticks is 0, so
            // tollBeginTime or tollEndTime reads 0 rather than throwing.
            tollBeginTime = model.ChargeInDateTime.GetValueOrDefault().Ticks;
            tollEndTime = model.ChargeOutDateTime.GetValueOrDefault().Ticks;
            // tradingNo is the bill number itself, the same value that seeded tollUuid above.
            tradingNo = model.BillSN;
            payValue = model.PayType.GetValueOrDefault();
            payText = model.PayTypeName;
            // Fixed plate label, because tokenId above is always filled from the licence plate in
            // both converters.
            certificateText = "车牌";
            billingCategoryName = "";
            // A null Aeceivable or Amount collapses to 0, so a missing amount is sent as a zero
            // charge.
            tranamount = model.Aeceivable.GetValueOrDefault();
            // This value and the deducted-hours, deducted-hours-amount and online-payment values
            // are always sent as 0 by both converters, whatever the source row holds.
            accountPayAmount = 0;
            cashAmount = model.Amount.GetValueOrDefault();
            // When the row is flagged free, the whole receivable is reported as the free amount,
            // otherwise 0. For example, Aeceivable 15.00 with IsFree true gives freeAmount 15.00,
            // and a null IsFree counts as false.
            freeAmount = model.IsFree.GetValueOrDefault() ? model.Aeceivable.GetValueOrDefault() : 0;
            // Discount maps to deductedAmount, separately from freeAmount, so a free row that also
            // has a discount reports both amounts.
            deductedAmount = model.Discount.GetValueOrDefault();
            deductedHours = 0;
            deductedHoursAmount = 0;
            onlinePayment = 0;
            // dataSource takes the factory name while factoryCode above takes the code; both come
            // from BravotraConfig.
            dataSource = BravotraConfig.FactoryName;
        }
        /// <summary>
        /// Same mapping for an exit-detail row; here the dates and IsFree are non-nullable on the
        /// model, so they are used directly instead of through GetValueOrDefault.
        /// </summary>
        public void FromCarOutDetailModel(CarOutDetailModel model)
        {
            // Unlike the charge-centre path, the toll id is derived from the numeric AutoID
            // through GetGuidById rather than from the bill number, while tradingNo below still
            // takes BillNo.
            tollUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.AutoID);
            // CardInOutID feeds the entry id through the same GetGuidById call that the other
            // converter uses for CardInId.
            inUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.CardInOutID);
            // The plate read at exit is the token, which matches the fixed plate label set for
            // certificateText.
            tokenId = model.OutLicensePlate;
            orgUuid = BravotraConfig.ParkOrgGuuid;
            factoryCode = BravotraConfig.FactoryCode;
            yardUuid = BravotraConfig.ParkId;
            tollRemark = model.Remark;
            tollAlgorithmUuid = "";
            tollTime = model.ChargeDate.Ticks;
            operUuid = "";
            operName = "";
            tollBeginTime = model.ChargeStartDate.Ticks;
            tollEndTime = model.ChargeEndDate.Ticks;
            tradingNo = model.BillNo;
            payValue = model.PayType.GetValueOrDefault();
            payText = model.PayTypeName;
            certificateText = "车牌";
            billingCategoryName = "";
            tranamount = model.Aeceivable.GetValueOrDefault();
            accountPayAmount = 0;
            cashAmount = model.Amount.GetValueOrDefault();
            // Same free rule as the other converter: IsFree true reports the full receivable as
            // free, and false reports 0.
            freeAmount = model.IsFree ? model.Aeceivable.GetValueOrDefault() : 0;
            deductedAmount = model.Discount.GetValueOrDefault();
            deductedHours = 0;
            deductedHoursAmount = 0;
            onlinePayment = 0;
            dataSource = BravotraConfig.FactoryName;
        }
    }
}
