/*
 * Holds one vehicle's exit and payment record as a WCF data contract. It extends the entry record
 * in CarInDetailModel and implements ClientSyncCommunicatorRequest. Every property except
 * OutPhotoSize is a plain get/set over its own private field, with no validation, conversion or
 * cross-field logic, so the class keeps no invariants between related values.
 * DataContractSerializer writes only members marked DataMember, so PhotoIn and InCanvasIn stay in
 * the local process. OutPhotoSize is the only computed member: it reads the file system on every
 * get and ignores writes.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using tordenia.os.Pub;

namespace tordenia.os.Park.Car
{
	#region CarInParkDetailModel 去除客户端业务代码后的模型类代码

	/// <summary>
	/// CarOutDetailModel、CarInDetailModel类
	/// </summary>
	[DataContract]
	public class CarOutDetailModel : CarInDetailModel, tordenia.os.Util.ClientSyncCommunicatorRequest
	{

		#region CarOutDetailModel成员

		/// <summary>
		/// Seeds OutDate with 1 January 1900, so a newly built record has that value instead of
		/// DateTime.MinValue; ChargeStartDate, ChargeEndDate and ChargeDate keep DateTime.MinValue
		/// until set. DataContractSerializer does not run constructors when it deserializes, so a
		/// received object takes OutDate from the message, or DateTime.MinValue if that element is
		/// absent.
		/// </summary>
		public CarOutDetailModel()
		{
			this.OutDate = new DateTime(1900, 1, 1);
		}

		/// <summary>
		/// Non-nullable, unlike OutDateTime and OutDBTime further down. The three fields are stored
		/// independently, so writing one leaves the others unchanged.
		/// </summary>
		private DateTime p_OutDate;
		/// <summary>
		/// 出场时间
		/// </summary>
		[DataMember]
		public DateTime OutDate
		{
			get { return this.p_OutDate; }
			set { this.p_OutDate = value; }
		}

		private String p_OutControllerNo;
		/// <summary>
		/// 停车场编号
		/// </summary>
		[DataMember]
		public String OutControllerNo
		{
			get { return this.p_OutControllerNo; }
			set { this.p_OutControllerNo = value; }
		}
		/// <summary>
		/// Defaults to 0 when never set, so this class alone cannot tell a real address of 0 from
		/// an unset one.
		/// </summary>
		private int p_OutControlAddr;
		/// <summary>
		/// 硬件在停车场控制中的地址
		/// </summary>
		[DataMember]
		public int OutControlAddr
		{
			get { return this.p_OutControlAddr; }
			set { this.p_OutControlAddr = value; }
		}

		/// <summary>
		/// 图片存放服务器路径
		/// </summary>
		private String p_OutPhoto;
		/// <summary>
		/// 图片存放服务器路径
		/// </summary>
		[DataMember]
		public String OutPhoto
		{
			// OutPhotoSize opens this path with FileInfo, so it must be valid on the machine that
			// reads OutPhotoSize. A null or empty value makes that size 0.
			get { return this.p_OutPhoto; }
			set { this.p_OutPhoto = value; }
		}

		/// <summary>
		/// 出场图片大小
		/// </summary>
		[DataMember]
		public int OutPhotoSize
		{
			// Builds a new FileInfo from OutPhoto on every read and returns the file's length in
			// bytes; a 20480-byte capture gives 20480. A missing file falls through to 0 without
			// logging. A null, empty or malformed path makes FileInfo throw, which is logged and
			// also gives 0, so the result cannot tell a missing photo from a bad path.
			get
			{
				try
				{
					System.IO.FileInfo OutPhotoFile = new System.IO.FileInfo(this.OutPhoto);
					// Exists is false for a missing file and for a path naming a directory; both
					// skip to the final return of 0.
					if (OutPhotoFile.Exists)
					{
						// Length is a long and the cast keeps the member's declared int type.
						return (int)OutPhotoFile.Length;
					}
				}
				catch (Exception exp)
				{
					// The exception is logged at error level and swallowed. Reading the property
					// during serialization therefore does not fail because of a bad photo path.
					tordenia.os.Util.Logger.GetRoot().Error("停车场出场图片大小获取失败。", exp);
				}
				// Reached when the file does not exist or when building or reading the FileInfo
				// threw.
				return 0;
			}
			// Empty, so the serializer has a setter to call when it deserializes this member. Any
			// assigned or received value is dropped and the next get recomputes the size from the
			// local file. A size sent from another machine is therefore never kept.
			set
			{
			}
		}

		/// <summary>
		/// Separate from PhotoOut, PlatePhotoOut and UploadPhotoOut further down; the class copies
		/// nothing between these exit photo members.
		/// </summary>
		private String p_OutPlatePhoto;
		/// <summary>
		/// 车牌照片 虚拟路径
		/// 远程图片服务器地址相对于远程服务器虚拟目录的相对位置
		/// </summary>
		[DataMember]
		public String OutPlatePhoto
		{
			get { return this.p_OutPlatePhoto; }
			set { this.p_OutPlatePhoto = value; }
		}
		private String p_OutInCanvas;
		/// <summary>
		/// 签名图片 虚拟路径
		/// </summary>
		[DataMember]
		public String OutInCanvas
		{
			get { return this.p_OutInCanvas; }
			set { this.p_OutInCanvas = value; }
		}
		private String p_OutLicensePlate;
		/// <summary>
		/// 出场车牌
		/// </summary>
		[DataMember]
		public String OutLicensePlate
		{
			get { return this.p_OutLicensePlate; }
			set { this.p_OutLicensePlate = value; }
		}

		/// <summary>
		/// A plain int that is 0 when unset, held apart from the nullable WatchOut further down;
		/// neither is derived from the other.
		/// </summary>
		private int p_OutWatcher;
		/// <summary>
		/// 出场监护 表CPTS_Info_Watchers字段WatcherID
		/// </summary>
		[DataMember]
		public int OutWatcher
		{
			get { return this.p_OutWatcher; }
			set { this.p_OutWatcher = value; }
		}

		private String p_OutWatcherCardNo;
		/// <summary>
		/// 出场监护卡 监护卡编号
		/// </summary>
		[DataMember]
		public String OutWatcherCardNo
		{
			get { return this.p_OutWatcherCardNo; }
			set { this.p_OutWatcherCardNo = value; }
		}
		private String p_OutRemark;
		/// <summary>
		/// 出场备注
		/// </summary>
		[DataMember]
		public String OutRemark
		{
			get { return this.p_OutRemark; }
			set { this.p_OutRemark = value; }
		}

		private int p_FreeRemarkID;
		/// <summary>
		/// 免费原因
		/// </summary>
		[DataMember]
		public int FreeRemarkID
		{
			get { return this.p_FreeRemarkID; }
			set { this.p_FreeRemarkID = value; }
		}

		private String p_FreeRemark;
		/// <summary>
		/// 免费原因
		/// </summary>
		[DataMember]
		public String FreeRemark
		{
			get { return this.p_FreeRemark; }
			set { this.p_FreeRemark = value; }
		}
		/// <summary>
		/// Stored exactly as assigned: this class does no rounding of short stays, so any rounding
		/// must happen before ParkTime, ChargeTime or PresentTime is set. Null means no value was
		/// supplied and is distinct from 0.
		/// </summary>
		private long? p_ParkTime;
		/// <summary>
		/// 停车时长 分钟
		/// 小于30秒算作0
		/// </summary>
		[DataMember]
		public long? ParkTime
		{
			get { return this.p_ParkTime; }
			set { this.p_ParkTime = value; }
		}
		private long? p_ChargeTime;
		/// <summary>
		/// 计费时长 分钟
		/// 小于30秒算作0
		/// </summary>
		[DataMember]
		public long? ChargeTime
		{
			get { return this.p_ChargeTime; }
			set { this.p_ChargeTime = value; }
		}
		private long? p_PresentTime;
		/// <summary>
		/// 优惠时长 分钟
		/// 小于30秒算作0
		/// </summary>
		[DataMember]
		public long? PresentTime
		{
			get { return this.p_PresentTime; }
			set { this.p_PresentTime = value; }
		}
		/// <summary>
		/// Charge, Amount and Aeceivable are independent nullable decimals. Nothing here derives
		/// Amount from Charge minus the discount amounts, so they agree only if the code filling
		/// them keeps them agreeing.
		/// </summary>
		private decimal? p_Charge;
		/// <summary>
		/// 应收
		/// </summary>
		[DataMember]
		public decimal? Charge
		{
			get { return this.p_Charge; }
			set { this.p_Charge = value; }
		}
		private decimal? p_Amount;
		/// <summary>
		/// 实收
		/// </summary>
		[DataMember]
		public decimal? Amount
		{
			get { return this.p_Amount; }
			set { this.p_Amount = value; }
		}
		/// <summary>
		/// A nullable int with no range check. CustPayType is a string and PayTypeName holds
		/// display text; setting PayType updates neither of them.
		/// </summary>
		private int? p_PayType;
		/// <summary>
		/// 支付方式 0:现金支付;1:IC卡支付；2:微信支付;3:支付宝支付;4:银行卡支付
		/// </summary>
		[DataMember]
		public int? PayType
		{
			get { return this.p_PayType; }
			set { this.p_PayType = value; }
		}

		/// <summary>
		/// Nullable and unchecked; null is what serializes when no value was assigned.
		/// </summary>
		private int? p_CurrencyID;
		/// <summary>
		/// 收费站点标识 与出入口设闯似 标识 一致 
		/// </summary>
		[DataMember]
		public int? CurrencyID
		{
			get { return this.p_CurrencyID; }
			set { this.p_CurrencyID = value; }
		}
		/// <summary>
		/// PsamCardNo and PayCardNo are free strings; nothing here checks their format or ties them
		/// to PayType.
		/// </summary>
		private String p_PsamCardNo;
		/// <summary>
		/// 支付卡类型 来自CardInfo COS ID
		/// </summary>
		[DataMember]
		public String PsamCardNo
		{
			get { return this.p_PsamCardNo; }
			set { this.p_PsamCardNo = value; }
		}
		private String p_PayCardNo;
		/// <summary>
		/// 支付卡 来自CardInfo card-SN
		/// </summary>
		[DataMember]
		public String PayCardNo
		{
			get { return this.p_PayCardNo; }
			set { this.p_PayCardNo = value; }
		}
		/// <summary>
		/// BillCode and BillNo are separate from the invoice fields Fpdm and Fphm further down; the
		/// class links neither pair to the other.
		/// </summary>
		private String p_BillCode;
		/// <summary>
		/// 客户端生成的发票代码 暂时用不上
		/// </summary>
		[DataMember]
		public String BillCode
		{
			get { return this.p_BillCode; }
			set { this.p_BillCode = value; }
		}

		/// <summary>
		/// 客户端生成的发票号码 暂时用不上
		/// </summary>
		private String p_BillNo;
		/// <summary>
		/// 客户端生成的发票号码 暂时用不上
		/// </summary>
		[DataMember]
		public String BillNo
		{
			get { return this.p_BillNo; }
			set { this.p_BillNo = value; }
		}

		/// <summary>
		/// IsFree and IsFree2 have separate backing fields and are not kept in sync. Setting IsFree
		/// to true leaves IsFree2 as it was, and IsFreeName is not updated either. The same holds
		/// for the IsCenterCharge, IsHandOut, IsOffLineOut and IsRecgPlateOut pairs below.
		/// </summary>
		private bool p_IsFree;
		/// <summary>
		/// 是否免费
		/// </summary>
		[DataMember]
		public bool IsFree
		{
			get { return this.p_IsFree; }
			set { this.p_IsFree = value; }
		}
		private int? p_IsFree2;
		/// <summary>
		/// 是否免费 1-是 0-否
		/// </summary>
		[DataMember]
		public int? IsFree2
		{
			get { return this.p_IsFree2; }
			set { this.p_IsFree2 = value; }
		}
		private bool p_IsCenterCharge;
		/// <summary>
		/// 是否上传过收费中心，明白卡为False
		/// </summary>
		[DataMember]
		public bool IsCenterCharge
		{
			get { return this.p_IsCenterCharge; }
			set { this.p_IsCenterCharge = value; }
		}
		private int? p_IsCenterCharge2;
		/// <summary>
		/// 是否收费中心 1-收费中心 0-不是收费中心
		/// </summary>
		[DataMember]
		public int? IsCenterCharge2
		{
			get { return this.p_IsCenterCharge2; }
			set { this.p_IsCenterCharge2 = value; }
		}
		/// <summary>
		/// Not set by the constructor, so a new record carries DateTime.MinValue here and in
		/// ChargeEndDate and ChargeDate until they are assigned. ChargeDateTime further down is a
		/// separate nullable field.
		/// </summary>
		private DateTime p_ChargeStartDate;
		/// <summary>
		/// 收费起始时间
		/// </summary>
		[DataMember]
		public DateTime ChargeStartDate
		{
			get { return this.p_ChargeStartDate; }
			set { this.p_ChargeStartDate = value; }
		}
		private DateTime p_ChargeEndDate;
		/// <summary>
		/// 收费截止时间
		/// </summary>
		[DataMember]
		public DateTime ChargeEndDate
		{
			get { return this.p_ChargeEndDate; }
			set { this.p_ChargeEndDate = value; }
		}
		private int? p_Charger;
		/// <summary>
		/// 操作员ID
		/// </summary>
		[DataMember]
		public int? Charger
		{
			get { return this.p_Charger; }
			set { this.p_Charger = value; }
		}
		private DateTime p_ChargeDate;
		/// <summary>
		/// 收费时间
		/// </summary>
		[DataMember]
		public DateTime ChargeDate
		{
			get { return this.p_ChargeDate; }
			set { this.p_ChargeDate = value; }
		}
		private int p_OutPLCTypeID;
		/// <summary>
		/// 出口通道类型ID
		/// </summary>
		[DataMember]
		public int OutPLCTypeID
		{
			get { return this.p_OutPLCTypeID; }
			set { this.p_OutPLCTypeID = value; }
		}

		private String p_OutPLCType;
		/// <summary>
		/// 出口通道名称
		/// </summary>
		[DataMember]
		public String OutPLCType
		{
			get { return this.p_OutPLCType; }
			set { this.p_OutPLCType = value; }
		}

		private long? p_TollID;
		/// <summary>
		/// 本地生成的流水号
		/// </summary>
		[DataMember]
		public long? TollID
		{
			get { return this.p_TollID; }
			set { this.p_TollID = value; }
		}

		private bool p_IsHandOut;
		/// <summary>
		/// 是否手动出场
		/// </summary>
		[DataMember]
		public bool IsHandOut
		{
			get { return this.p_IsHandOut; }
			set { this.p_IsHandOut = value; }
		}

		private int? p_IsHandOut2;
		/// <summary>
		/// 是否手动出场
		/// </summary>
		[DataMember]
		public int? IsHandOut2
		{
			get { return this.p_IsHandOut2; }
			set { this.p_IsHandOut2 = value; }
		}
		private bool p_IsOffLineOut;
		/// <summary>
		/// 是否脱机出场
		/// </summary>
		[DataMember]
		public bool IsOffLineOut
		{
			get { return this.p_IsOffLineOut; }
			set { this.p_IsOffLineOut = value; }
		}
		private int? p_IsOffLineOut2;
		/// <summary>
		/// 是否脱机出场 1-脱机 0-联机
		/// </summary>
		[DataMember]
		public int? IsOffLineOut2
		{
			get { return this.p_IsOffLineOut2; }
			set { this.p_IsOffLineOut2 = value; }
		}
		private bool p_IsRecgPlateOut;
		/// <summary>
		/// 是否检测到车牌出场
		/// </summary>
		[DataMember]
		public bool IsRecgPlateOut
		{
			get { return this.p_IsRecgPlateOut; }
			set { this.p_IsRecgPlateOut = value; }
		}
		private int? p_IsRecgPlateOut2;
		/// <summary>
		/// 是否有车牌出场 1-是 0-否
		/// </summary>
		[DataMember]
		public int? IsRecgPlateOut2
		{
			get { return this.p_IsRecgPlateOut2; }
			set { this.p_IsRecgPlateOut2 = value; }
		}
		private String p_CarTypeName;
		/// <summary>
		/// 车辆类型 NAME
		/// </summary>
		[DataMember]
		public String CarTypeName
		{
			get { return this.p_CarTypeName; }
			set { this.p_CarTypeName = value; }
		}
		/// <summary>
		/// A string member distinct from the nullable long ParkInDataDetailAutoId near the end; the
		/// two names differ only by the underscore. The class never converts one into the other,
		/// and a wrapping serial is not unique over time on its own.
		/// </summary>
		private String p_Park_InDataDetailAutoId;
		/// <summary>
		/// 来自Car_InInfor表Park_InDataDetailAutoId 字段
		/// 连续不固定车次场 入场流水号 是一个转圈增加的数字，达到某个数字后又从为0开始
		/// </summary>
		[DataMember]
		public String Park_InDataDetailAutoId
		{
			get { return this.p_Park_InDataDetailAutoId; }
			set { this.p_Park_InDataDetailAutoId = value; }
		}
		private int? p_IsOwner;
		/// <summary>
		/// 是否属主监护 1-是； 0-不是
		/// </summary>
		[DataMember]
		public int? IsOwner
		{
			get { return this.p_IsOwner; }
			set { this.p_IsOwner = value; }
		}
		private DateTime? p_ChargeDateTime;
		/// <summary>
		/// 收费时间
		/// </summary>
		[DataMember]
		public DateTime? ChargeDateTime
		{
			get { return this.p_ChargeDateTime; }
			set { this.p_ChargeDateTime = value; }
		}
		private DateTime? p_CustOrderCreateDateTime;
		/// <summary>
		/// 派生订单号的日期
		/// </summary>
		[DataMember]
		public DateTime? CustOrderCreateDateTime
		{
			get { return this.p_CustOrderCreateDateTime; }
			set { this.p_CustOrderCreateDateTime = value; }
		}
		/// <summary>
		/// Non-nullable, so an unset value serializes as 0 and cannot be told apart from a real
		/// zero.
		/// </summary>
		private decimal p_FreeCharge;
		/// <summary>
		/// 免费时长内免费收取的金额
		/// </summary>
		[DataMember]
		public decimal FreeCharge
		{
			get { return this.p_FreeCharge; }
			set { this.p_FreeCharge = value; }
		}
		private String p_IsFreeName;
		/// <summary>
		/// 是否免费
		/// 是 否
		/// </summary>
		[DataMember]
		public String IsFreeName
		{
			get { return this.p_IsFreeName; }
			set { this.p_IsFreeName = value; }
		}
		private Decimal? p_OutRemarkID;
		/// <summary>
		/// 优惠原因
		/// </summary>
		[DataMember]
		public Decimal? OutRemarkID
		{
			get { return this.p_OutRemarkID; }
			set { this.p_OutRemarkID = value; }
		}
		private Decimal? p_Aeceivable;
		/// <summary>
		/// 支付前应收
		/// </summary>
		[DataMember]
		public Decimal? Aeceivable
		{
			get { return this.p_Aeceivable; }
			set { this.p_Aeceivable = value; }
		}
		private String p_PayTypeName;
		/// <summary>
		/// 订单支付方式
		/// 现金支付/IC卡支付/微信支付/支付宝支付/CMTS收费/银行卡支付/POS卡支付最佳车位费脱机
		/// </summary>
		[DataMember]
		public String PayTypeName
		{
			get { return this.p_PayTypeName; }
			set { this.p_PayTypeName = value; }
		}
		private String p_CustPayType;
		/// <summary>
		/// 订单支付 0:现金支付;1:IC卡支付；2:微信支付;3支付宝支付
		/// </summary>
		[DataMember]
		public String CustPayType
		{
			get { return this.p_CustPayType; }
			set { this.p_CustPayType = value; }
		}
		/// <summary>
		/// ScoreDiscount, ShoppingBillDiscount and Discount are rates stored beside their money
		/// totals. No member here multiplies a rate into a money value, so each pair is filled
		/// separately.
		/// </summary>
		private Decimal? p_ScoreDiscount;
		/// <summary>
		/// 积分抵费比率
		/// </summary>
		[DataMember]
		public Decimal? ScoreDiscount
		{
			get { return this.p_ScoreDiscount; }
			set { this.p_ScoreDiscount = value; }
		}
		private Decimal? p_ScoreDiscountMoney;
		/// <summary>
		/// 积分抵费使用总金额
		/// </summary>
		[DataMember]
		public Decimal? ScoreDiscountMoney
		{
			get { return this.p_ScoreDiscountMoney; }
			set { this.p_ScoreDiscountMoney = value; }
		}
		private Decimal? p_ShoppingBillDiscount;
		/// <summary>
		///  福利券抵费比率
		/// </summary>
		[DataMember]
		public Decimal? ShoppingBillDiscount
		{
			get { return this.p_ShoppingBillDiscount; }
			set { this.p_ShoppingBillDiscount = value; }
		}
		private Decimal? p_ShoppingBillDiscountMoney;
		/// <summary>
		/// 福利券抵费使用总金额
		/// </summary>
		[DataMember]
		public Decimal? ShoppingBillDiscountMoney
		{
			get { return this.p_ShoppingBillDiscountMoney; }
			set { this.p_ShoppingBillDiscountMoney = value; }
		}
		/// <summary>
		/// An int that defaults to 0, while DiscountMoney beside it is nullable; an unset count
		/// therefore sends 0 and an unset amount sends null.
		/// </summary>
		private int p_DiscountCount;
		/// <summary>
		/// 优惠券数量
		/// </summary>
		[DataMember]
		public int DiscountCount
		{
			get { return this.p_DiscountCount; }
			set { this.p_DiscountCount = value; }
		}
		private Decimal? p_DiscountMoney;
		/// <summary>
		/// 优惠券使用总金额
		/// </summary>
		[DataMember]
		public Decimal? DiscountMoney
		{
			get { return this.p_DiscountMoney; }
			set { this.p_DiscountMoney = value; }
		}
		private Decimal? p_Discount;
		/// <summary>
		/// 停车位费优惠券折扣
		/// </summary>
		[DataMember]
		public Decimal? Discount
		{
			get { return this.p_Discount; }
			set { this.p_Discount = value; }
		}
		/// <summary>
		/// DayCharge, NightCharge, their times and the ScoreCard amounts and times are all
		/// non-nullable. Unset values serialize as 0, not null. Nothing here sums them into Charge
		/// or ChargeTime.
		/// </summary>
		private decimal p_DayCharge;
		/// <summary>
		/// 使用优惠券收取道路通过费的折算金额
		/// </summary>
		[DataMember]
		public decimal DayCharge
		{
			get { return this.p_DayCharge; }
			set { this.p_DayCharge = value; }
		}
		private decimal p_NightCharge;
		/// <summary>
		/// 计时收费总额
		/// </summary>
		[DataMember]
		public decimal NightCharge
		{
			get { return this.p_NightCharge; }
			set { this.p_NightCharge = value; }
		}
		private int p_DayChargeTime;
		/// <summary>
		/// 日间收费时长
		/// </summary>
		[DataMember]
		public int DayChargeTime
		{
			get { return this.p_DayChargeTime; }
			set { this.p_DayChargeTime = value; }
		}
		private int p_NightChargeTime;
		/// <summary>
		/// 夜间收费时长
		/// </summary>
		[DataMember]
		public int NightChargeTime
		{
			get { return this.p_NightChargeTime; }
			set { this.p_NightChargeTime = value; }
		}
		private decimal p_ScoreCardDayCharge;
		/// <summary>
		/// 积分卡抵免白天用费
		/// </summary>
		[DataMember]
		public decimal ScoreCardDayCharge
		{
			get { return this.p_ScoreCardDayCharge; }
			set { this.p_ScoreCardDayCharge = value; }
		}
		private decimal p_ScoreCardNightCharge;
		/// <summary>
		/// 积分卡抵免晚上用费
		/// </summary>
		[DataMember]
		public decimal ScoreCardNightCharge
		{
			get { return this.p_ScoreCardNightCharge; }
			set { this.p_ScoreCardNightCharge = value; }
		}
		private int p_ScoreCardDayChargeTime;
		/// <summary>
		/// 白天抵免免费时长
		/// </summary>
		[DataMember]
		public int ScoreCardDayChargeTime
		{
			get { return this.p_ScoreCardDayChargeTime; }
			set { this.p_ScoreCardDayChargeTime = value; }
		}
		private int p_ScoreCardNightChargeTime;
		/// <summary>
		/// 夜间抵免免费时长
		/// </summary>
		[DataMember]
		public int ScoreCardNightChargeTime
		{
			get { return this.p_ScoreCardNightChargeTime; }
			set { this.p_ScoreCardNightChargeTime = value; }
		}
		/// <summary>
		/// The entry plate is stored next to OutLicensePlate. Nothing in the class compares the
		/// two, so an entry and exit plate that differ pass through unchanged.
		/// </summary>
		private String p_LicensePlate;
		/// <summary>
		/// 入场车牌
		/// </summary>
		[DataMember]
		public String LicensePlate
		{
			get { return this.p_LicensePlate; }
			set { this.p_LicensePlate = value; }
		}
		/// <summary>
		/// InDateTime, OutDateTime, InDBTime and OutDBTime are four independent nullable
		/// timestamps. The class computes no duration from them, so ParkTime is not derived here.
		/// </summary>
		private DateTime? p_InDateTime;
		/// <summary>
		/// 入场时间
		/// </summary>
		[DataMember]
		public DateTime? InDateTime
		{
			get { return this.p_InDateTime; }
			set { this.p_InDateTime = value; }
		}
		private DateTime? p_OutDateTime;
		/// <summary>
		/// 出场时间
		/// </summary>
		[DataMember]
		public DateTime? OutDateTime
		{
			get { return this.p_OutDateTime; }
			set { this.p_OutDateTime = value; }
		}
		private DateTime? p_ChargeInDateTime;
		[DataMember]
		public DateTime? ChargeInDateTime
		{
			get { return this.p_ChargeInDateTime; }
			set { this.p_ChargeInDateTime = value; }
		}
		private DateTime? p_PostDateTime;
		[DataMember]
		public DateTime? PostDateTime
		{
			get { return this.p_PostDateTime; }
			set { this.p_PostDateTime = value; }
		}
		private String p_CloudTradeNo;
		/// <summary>
		/// 车牌云交易号
		/// </summary>
		[DataMember]
		public String CloudTradeNo
		{
			get { return this.p_CloudTradeNo; }
			set { this.p_CloudTradeNo = value; }
		}

		/// <summary>
		/// 入场车牌抓拍图片
		/// </summary>
		private String p_PhotoIn;
		/// <summary>
		/// Has no DataMember attribute, so DataContractSerializer leaves it out. The value lives
		/// only in the current process and is null in a deserialized copy. PlatePhotoIn and
		/// UploadPhotoIn are separate members that do serialize.
		/// </summary>
		public String PhotoIn
		{
			get { return this.p_PhotoIn; }
			set { this.p_PhotoIn = value; }
		}

		/// <summary>
		/// 入场签名图片
		/// </summary>
		private String p_InCanvasIn;
		/// <summary>
		/// Also not a DataMember, so it is dropped on serialization, whereas InCanvasOut below is
		/// marked and travels with the record.
		/// </summary>
		public String InCanvasIn
		{
			get { return this.p_InCanvasIn; }
			set { this.p_InCanvasIn = value; }
		}

		/// <summary>
		/// 入场授权人或监护人不存在
		/// </summary>
		private int? p_WatchIn;
		[DataMember]
		public int? WatchIn
		{
			get { return this.p_WatchIn; }
			set { this.p_WatchIn = value; }
		}

		/// <summary>
		/// 出场车牌抓拍图片
		/// </summary>
		private String p_PhotoOut;
		/// <summary>
		/// Marked DataMember, unlike the entry-side PhotoIn, so in that pair only the exit capture
		/// path is serialized.
		/// </summary>
		[DataMember]
		public String PhotoOut
		{
			get { return this.p_PhotoOut; }
			set { this.p_PhotoOut = value; }
		}

		/// <summary>
		/// 出场签名图片
		/// </summary>
		private String p_InCanvasOut;
		[DataMember]
		public String InCanvasOut
		{
			get { return this.p_InCanvasOut; }
			set { this.p_InCanvasOut = value; }
		}

		/// <summary>
		/// 出场授权人或监护人不存在
		/// </summary>
		private int? p_WatchOut;
		[DataMember]
		public int? WatchOut
		{
			get { return this.p_WatchOut; }
			set { this.p_WatchOut = value; }
		}



		/// <summary>
		/// StDateTime, EndDateTime, InOutFlag, PAutoID and InOutPLCType have no logic. They are
		/// stored and serialized as given and are null when unset.
		/// </summary>
		private Nullable<DateTime> p_StDateTime;
		[DataMember]
		public Nullable<DateTime> StDateTime
		{
			get { return this.p_StDateTime; }
			set { this.p_StDateTime = value; }
		}
		private Nullable<DateTime> p_EndDateTime;
		[DataMember]
		public Nullable<DateTime> EndDateTime
		{
			get { return this.p_EndDateTime; }
			set { this.p_EndDateTime = value; }
		}
		private int? p_InOutFlag;
		[DataMember]
		public int? InOutFlag
		{
			get { return this.p_InOutFlag; }
			set { this.p_InOutFlag = value; }
		}
		private long? p_PAutoID;
		[DataMember]
		public long? PAutoID
		{
			get { return this.p_PAutoID; }
			set { this.p_PAutoID = value; }
		}
		private int? p_InOutPLCType;
		[DataMember]
		public int? InOutPLCType
		{
			get { return this.p_InOutPLCType; }
			set { this.p_InOutPLCType = value; }
		}
		private String p_ChargeWorkStationNo;
		/// <summary>
		/// 工作站编号
		/// </summary>
		[DataMember]
		public String ChargeWorkStationNo
		{
			get { return this.p_ChargeWorkStationNo; }
			set { this.p_ChargeWorkStationNo = value; }
		}
		private String p_ParkMonthlyCardCharge;
		/// <summary>
		/// 使用计时卡收费
		/// </summary>
		[DataMember]
		public String ParkMonthlyCardCharge
		{
			get { return this.p_ParkMonthlyCardCharge; }
			set { this.p_ParkMonthlyCardCharge = value; }
		}
		private int? p_DiscountParktime;
		/// <summary>
		/// 在优惠券停车时长
		/// </summary>
		[DataMember]
		public int? DiscountParktime
		{
			get { return this.p_DiscountParktime; }
			set { this.p_DiscountParktime = value; }
		}
		/// <summary>
		/// Accepts any int. The doc comments give IsHandsetIn 0 for yes and IsHandsetOut 1 for yes,
		/// so compare each field against its own convention.
		/// </summary>
		private int? p_IsHandsetIn;
		/// <summary>
		/// 是否手机入场 0：是，1：不是
		/// </summary>
		[DataMember]
		public int? IsHandsetIn
		{
			get { return this.p_IsHandsetIn; }
			set { this.p_IsHandsetIn = value; }
		}
		private int? p_HandsetInOperId;
		/// <summary>
		/// 入手机的操作员ID
		/// </summary>
		[DataMember]
		public int? HandsetInOperId
		{
			get { return this.p_HandsetInOperId; }
			set { this.p_HandsetInOperId = value; }
		}
		private int? p_IsHandsetOut;
		/// <summary>
		/// 是否手机出场1：是，0：不是
		/// </summary>
		[DataMember]
		public int? IsHandsetOut
		{
			get { return this.p_IsHandsetOut; }
			set { this.p_IsHandsetOut = value; }
		}
		private int? p_HandsetOutOperId;
		/// <summary>
		/// 出手机的操作员ID
		/// </summary>
		[DataMember]
		public int? HandsetOutOperId
		{
			get { return this.p_HandsetOutOperId; }
			set { this.p_HandsetOutOperId = value; }
		}
		private int? p_RechargeID;
		/// <summary>
		/// 充值方式 ID
		/// </summary>
		[DataMember]
		public int? RechargeID
		{
			get { return this.p_RechargeID; }
			set { this.p_RechargeID = value; }
		}
		/// <summary>
		/// Changes only when assigned; null is distinct from 0, and nothing in this class sets it
		/// after sending.
		/// </summary>
		private int? p_HasSend;
		/// <summary>
		/// 是否传送完成
		/// </summary>
		[DataMember]
		public int? HasSend
		{
			get { return this.p_HasSend; }
			set { this.p_HasSend = value; }
		}
		private String p_InBusinessNumber;
		/// <summary>
		/// 入场商户编号
		/// </summary>
		[DataMember]
		public String InBusinessNumber
		{
			get { return this.p_InBusinessNumber; }
			set { this.p_InBusinessNumber = value; }
		}
		private String p_InPOSNumber;
		/// <summary>
		/// 入场终端编号
		/// </summary>
		[DataMember]
		public String InPOSNumber
		{
			get { return this.p_InPOSNumber; }
			set { this.p_InPOSNumber = value; }
		}
		private String p_OutBusinessNumber;
		/// <summary>
		/// 出场商户编号
		/// </summary>
		[DataMember]
		public String OutBusinessNumber
		{
			get { return this.p_OutBusinessNumber; }
			set { this.p_OutBusinessNumber = value; }
		}
		private String p_OutPOSNumber;
		/// <summary>
		/// 出场终端编号
		/// </summary>
		[DataMember]
		public String OutPOSNumber
		{
			get { return this.p_OutPOSNumber; }
			set { this.p_OutPOSNumber = value; }
		}
		private Nullable<Int64> p_ParkInDataDetailID;
		/// <summary>
		/// 进本地的车牌记录 ID
		/// </summary>
		[DataMember]
		public Nullable<Int64> ParkInDataDetailID
		{
			get { return this.p_ParkInDataDetailID; }
			set { this.p_ParkInDataDetailID = value; }
		}
		/// <summary>
		/// InDBTime and OutDBTime are independent of InDateTime and OutDateTime; setting one pair
		/// does not fill the other.
		/// </summary>
		private Nullable<DateTime> p_InDBTime;
		/// <summary>
		/// 入场时间
		/// </summary>
		[DataMember]
		public Nullable<DateTime> InDBTime
		{
			get { return this.p_InDBTime; }
			set { this.p_InDBTime = value; }
		}
		private Nullable<DateTime> p_OutDBTime;
		/// <summary>
		/// 出场时间
		/// </summary>
		[DataMember]
		public Nullable<DateTime> OutDBTime
		{
			get { return this.p_OutDBTime; }
			set { this.p_OutDBTime = value; }
		}
		private Nullable<Int32> p_ChargeExchange;
		/// <summary>
		/// 兑换记录
		/// </summary>
		[DataMember]
		public Nullable<Int32> ChargeExchange
		{
			get { return this.p_ChargeExchange; }
			set { this.p_ChargeExchange = value; }
		}
		private Nullable<DateTime> p_ChargeExchangeTime;
		/// <summary>
		/// 兑换发票时间
		/// </summary>
		[DataMember]
		public Nullable<DateTime> ChargeExchangeTime
		{
			get { return this.p_ChargeExchangeTime; }
			set { this.p_ChargeExchangeTime = value; }
		}
		private Nullable<Int32> p_TaxPrint;
		/// <summary>
		///  是否已经打印
		/// </summary>
		[DataMember]
		public Nullable<Int32> TaxPrint
		{
			get { return this.p_TaxPrint; }
			set { this.p_TaxPrint = value; }
		}
		/// <summary>
		/// The invoice members from Fpdm through Hcfphm are stored as received. Nullable flags such
		/// as TaxPrint, Fpzf and Zfhsfbk are not limited to 0 and 1 by this class.
		/// </summary>
		private String p_Fpdm;
		/// <summary>
		/// 发票代码
		/// </summary>
		[DataMember]
		public String Fpdm
		{
			get { return this.p_Fpdm; }
			set { this.p_Fpdm = value; }
		}
		private String p_Fphm;
		/// <summary>
		/// 发票号码
		/// </summary>
		[DataMember]
		public String Fphm
		{
			get { return this.p_Fphm; }
			set { this.p_Fphm = value; }
		}
		private Nullable<Int32> p_Fpzf;
		/// <summary>
		/// 是否作废
		/// </summary>
		[DataMember]
		public Nullable<Int32> Fpzf
		{
			get { return this.p_Fpzf; }
			set { this.p_Fpzf = value; }
		}
		private Nullable<Int32> p_Zfhsfbk;
		/// <summary>
		/// 发票是否补开
		/// </summary>
		[DataMember]
		public Nullable<Int32> Zfhsfbk
		{
			get { return this.p_Zfhsfbk; }
			set { this.p_Zfhsfbk = value; }
		}
		private String p_Hcfpdm;
		/// <summary>
		/// 红冲发票代码
		/// </summary>
		[DataMember]
		public String Hcfpdm
		{
			get { return this.p_Hcfpdm; }
			set { this.p_Hcfpdm = value; }
		}
		private String p_Hcfphm;
		/// <summary>
		/// 红冲发票号码
		/// </summary>
		[DataMember]
		public String Hcfphm
		{
			get { return this.p_Hcfphm; }
			set { this.p_Hcfphm = value; }
		}
		/// <summary>
		/// AdjustFact is not computed from AdjustRcv, Charge or Amount; the two nullable values
		/// must be filled consistently by whoever sets them.
		/// </summary>
		private Nullable<Decimal> p_AdjustRcv;
		/// <summary>
		/// 减免金额
		/// </summary>
		[DataMember]
		public Nullable<Decimal> AdjustRcv
		{
			get { return this.p_AdjustRcv; }
			set { this.p_AdjustRcv = value; }
		}
		private Nullable<Decimal> p_AdjustFact;
		/// <summary>
		/// 减免后的金额
		/// </summary>
		[DataMember]
		public Nullable<Decimal> AdjustFact
		{
			get { return this.p_AdjustFact; }
			set { this.p_AdjustFact = value; }
		}
		private Nullable<Int32> p_CarType;
		/// <summary>
		/// 车辆类型
		/// </summary>
		[DataMember]
		public Nullable<Int32> CarType
		{
			get { return this.p_CarType; }
			set { this.p_CarType = value; }
		}
		private Nullable<Int32> p_HandsetDeviceIdIn;
		/// <summary>
		/// 入场手机设备ID
		/// </summary>
		[DataMember]
		public Nullable<Int32> HandsetDeviceIdIn
		{
			get { return this.p_HandsetDeviceIdIn; }
			set { this.p_HandsetDeviceIdIn = value; }
		}
		private Nullable<Int32> p_HandsetDeviceIdOut;
		/// <summary>
		/// 出场手机设备ID
		/// </summary>
		[DataMember]
		public Nullable<Int32> HandsetDeviceIdOut
		{
			get { return this.p_HandsetDeviceIdOut; }
			set { this.p_HandsetDeviceIdOut = value; }
		}
		private String p_InPlateDeviceName;
		/// <summary>
		/// 入口通道
		/// </summary>
		[DataMember]
		public String InPlateDeviceName
		{
			get { return this.p_InPlateDeviceName; }
			set { this.p_InPlateDeviceName = value; }
		}
		private String p_OutPlateDeviceName;
		/// <summary>
		/// 出入口通道
		/// </summary>
		[DataMember]
		public String OutPlateDeviceName
		{
			get { return this.p_OutPlateDeviceName; }
			set { this.p_OutPlateDeviceName = value; }
		}
		/// <summary>
		/// The nullable long counterpart to the string Park_InDataDetailAutoId. Setting one leaves
		/// the other untouched, so code reading the entry serial must use the member its source
		/// fills.
		/// </summary>
		private Nullable<Int64> p_ParkInDataDetailAutoId;
		/// <summary>
		/// 入场流水号
		/// </summary>
		[DataMember]
		public Nullable<Int64> ParkInDataDetailAutoId
		{
			get { return this.p_ParkInDataDetailAutoId; }
			set { this.p_ParkInDataDetailAutoId = value; }
		}
		private Nullable<Int32> p_ScanQrCodeIn;
		/// <summary>
		/// 扫码入场为1
		/// </summary>
		[DataMember]
		public Nullable<Int32> ScanQrCodeIn
		{
			get { return this.p_ScanQrCodeIn; }
			set { this.p_ScanQrCodeIn = value; }
		}
		private Nullable<Int32> p_ScanQrCodeOut;
		/// <summary>
		/// 扫码出场上标识
		/// </summary>
		[DataMember]
		public Nullable<Int32> ScanQrCodeOut
		{
			get { return this.p_ScanQrCodeOut; }
			set { this.p_ScanQrCodeOut = value; }
		}
		private String p_PlatePhotoIn;
		/// <summary>
		/// 入场车牌抓拍图片
		/// </summary>
		[DataMember]
		public String PlatePhotoIn
		{
			get { return this.p_PlatePhotoIn; }
			set { this.p_PlatePhotoIn = value; }
		}
		private String p_PlatePhotoOut;
		/// <summary>
		/// 出场车牌抓拍图片
		/// </summary>
		[DataMember]
		public String PlatePhotoOut
		{
			get { return this.p_PlatePhotoOut; }
			set { this.p_PlatePhotoOut = value; }
		}
		/// <summary>
		/// The four Upload strings and ImageHasSend are kept apart from PhotoIn, PhotoOut and the
		/// canvas paths. No member here copies a local path into an upload field or changes
		/// ImageHasSend.
		/// </summary>
		private String p_UploadPhotoIn;
		[DataMember]
		public String UploadPhotoIn
		{
			get { return this.p_UploadPhotoIn; }
			set { this.p_UploadPhotoIn = value; }
		}
		private String p_UploadInCanvasIn;
		[DataMember]
		public String UploadInCanvasIn
		{
			get { return this.p_UploadInCanvasIn; }
			set { this.p_UploadInCanvasIn = value; }
		}
		private String p_UploadPhotoOut;
		[DataMember]
		public String UploadPhotoOut
		{
			get { return this.p_UploadPhotoOut; }
			set { this.p_UploadPhotoOut = value; }
		}
		private String p_UploadInCanvasOut;
		[DataMember]
		public String UploadInCanvasOut
		{
			get { return this.p_UploadInCanvasOut; }
			set { this.p_UploadInCanvasOut = value; }
		}
		private Nullable<Int32> p_ImageHasSend;
		[DataMember]
		public Nullable<Int32> ImageHasSend
		{
			get { return this.p_ImageHasSend; }
			set { this.p_ImageHasSend = value; }
		}
		#endregion

	}
	#endregion
}
