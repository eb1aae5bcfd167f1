namespace ALROREN.Center.WSModel
{
	[System.Serializable]
	[System.Runtime.Serialization.DataContract(Name = "OrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThrough]
	public class OrderModel : SimpleOrderModel
	{
		[System.Runtime.Serialization.OptionalField]
		private int GroupIDField;

		[System.Runtime.Serialization.OptionalField]
		private int GroupCardNumField;

		[System.Runtime.Serialization.OptionalField]
		private bool IsGroupChargeField;

		[System.Runtime.Serialization.OptionalField]
		private bool DisabledChargeJumpField;

		[System.Runtime.Serialization.OptionalField]
		private bool RefundOnSubmitFailedField;

		[System.Runtime.Serialization.OptionalField]
		private string AlipayField;

		[System.Runtime.Serialization.OptionalField]
		private BillOrderModel[] BillDiscountsField;

		[System.Runtime.Serialization.OptionalField]
		private string CardIDField;

		[System.Runtime.Serialization.OptionalField]
		private long CardInIdField;

		[System.Runtime.Serialization.OptionalField]
		private int CardMaterialField;

		[System.Runtime.Serialization.OptionalField]
		private string CardNoField;

		[System.Runtime.Serialization.OptionalField]
		private int ChargeSeqNoField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime ChargeStartTimeField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime CDateTimeField;

		[System.Runtime.Serialization.OptionalField]
		private decimal DiscountMoneyField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime InDateField;

		[System.Runtime.Serialization.OptionalField]
		private string LicensePlateField;

		[System.Runtime.Serialization.OptionalField]
		private int OperIDField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime OutDateField;

		[System.Runtime.Serialization.OptionalField]
		private int PayMonthField;

		[System.Runtime.Serialization.OptionalField]
		private int PayRequestSourceField;

		[System.Runtime.Serialization.OptionalField]
		private decimal PaymentPlatformDiscountMoneyField;

		[System.Runtime.Serialization.OptionalField]
		private decimal ReceivableField;

		[System.Runtime.Serialization.OptionalField]
		private decimal ScoreMoneyField;

		[System.Runtime.Serialization.OptionalField]
		private decimal SettlementFeeField;

		[System.Runtime.Serialization.OptionalField]
		private decimal SettlementRateField;

		[System.Runtime.Serialization.OptionalField]
		private decimal ShoppingMoneyField;

		[System.Runtime.Serialization.OptionalField]
		private int SourceFlagField;

		[System.Runtime.Serialization.OptionalField]
		private string TradeNoField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime TradeTimeEndField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime TradeTimeStartField;

		[System.Runtime.Serialization.OptionalField]
		private int VoucherTypeField;

		[System.Runtime.Serialization.OptionalField]
		private int CarTypeField;

		[System.Runtime.Serialization.OptionalField]
		private string WorkStationNoField;

		[System.Runtime.Serialization.OptionalField]
		private string RemarkField;

		[System.Runtime.Serialization.OptionalField]
		private int PayRequestNumField;

		[System.Runtime.Serialization.OptionalField]
		private int NoticeParkResultField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime NoticeParkTimeField;

		private decimal dayPaySum;

		private decimal nightPaySum;

		private int dayPayTime;

		private int nightPayTime;

		private long calcId;

		private System.DateTime autoRefundTime;

		private int autoRefundTimes;

		[System.Runtime.Serialization.DataMember]
		public string Alipay
		{
			get
			{
				return AlipayField;
			}
			set
			{
				if (!object.ReferenceEquals((object)AlipayField, (object)value))
				{
					AlipayField = value;
					RaisePropertyChanged("Alipay");
				}
			}
		}

		[System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
		public BillOrderModel[] BillDiscounts
		{
			get
			{
				return BillDiscountsField;
			}
			set
			{
				if (!object.ReferenceEquals((object)BillDiscountsField, (object)value))
				{
					BillDiscountsField = value;
					RaisePropertyChanged("BillDiscounts");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string CardID
		{
			get
			{
				return CardIDField;
			}
			set
			{
				if (!object.ReferenceEquals((object)CardIDField, (object)value))
				{
					CardIDField = value;
					RaisePropertyChanged("CardID");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public long CardInId
		{
			get
			{
				return CardInIdField;
			}
			set
			{
				if (!CardInIdField.Equals((object)value))
				{
					CardInIdField = value;
					RaisePropertyChanged("CardInId");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int CardMaterial
		{
			get
			{
				return CardMaterialField;
			}
			set
			{
				if (!CardMaterialField.Equals((object)value))
				{
					CardMaterialField = value;
					RaisePropertyChanged("CardMaterial");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string CardNo
		{
			get
			{
				return CardNoField;
			}
			set
			{
				if (!object.ReferenceEquals((object)CardNoField, (object)value))
				{
					CardNoField = value;
					RaisePropertyChanged("CardNo");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int ChargeSeqNo
		{
			get
			{
				return ChargeSeqNoField;
			}
			set
			{
				if (!ChargeSeqNoField.Equals((object)value))
				{
					ChargeSeqNoField = value;
					RaisePropertyChanged("ChargeSeqNo");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime ChargeStartTime
		{
			get
			{
				return ChargeStartTimeField;
			}
			set
			{
				if (!ChargeStartTimeField.Equals((object)value))
				{
					ChargeStartTimeField = value;
					RaisePropertyChanged("ChargeStartTime");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime CDateTime
		{
			get
			{
				return CDateTimeField;
			}
			set
			{
				if (!CDateTimeField.Equals((object)value))
				{
					CDateTimeField = value;
					RaisePropertyChanged("CDateTime");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal DiscountMoney
		{
			get
			{
				return DiscountMoneyField;
			}
			set
			{
				if (!DiscountMoneyField.Equals((object)value))
				{
					DiscountMoneyField = value;
					RaisePropertyChanged("DiscountMoney");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime InDate
		{
			get
			{
				return InDateField;
			}
			set
			{
				if (!InDateField.Equals((object)value))
				{
					InDateField = value;
					RaisePropertyChanged("InDate");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string LicensePlate
		{
			get
			{
				return LicensePlateField;
			}
			set
			{
				if (!object.ReferenceEquals((object)LicensePlateField, (object)value))
				{
					LicensePlateField = value;
					RaisePropertyChanged("LicensePlate");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int OperID
		{
			get
			{
				return OperIDField;
			}
			set
			{
				if (!OperIDField.Equals((object)value))
				{
					OperIDField = value;
					RaisePropertyChanged("OperID");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime OutDate
		{
			get
			{
				return OutDateField;
			}
			set
			{
				if (!OutDateField.Equals((object)value))
				{
					OutDateField = value;
					RaisePropertyChanged("OutDate");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int PayMonth
		{
			get
			{
				return PayMonthField;
			}
			set
			{
				if (!PayMonthField.Equals((object)value))
				{
					PayMonthField = value;
					RaisePropertyChanged("PayMonth");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int PayRequestSource
		{
			get
			{
				return PayRequestSourceField;
			}
			set
			{
				if (!PayRequestSourceField.Equals((object)value))
				{
					PayRequestSourceField = value;
					RaisePropertyChanged("PayRequestSource");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal PaymentPlatformDiscountMoney
		{
			get
			{
				return PaymentPlatformDiscountMoneyField;
			}
			set
			{
				if (!PaymentPlatformDiscountMoneyField.Equals((object)value))
				{
					PaymentPlatformDiscountMoneyField = value;
					RaisePropertyChanged("PaymentPlatformDiscountMoney");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal Receivable
		{
			get
			{
				return ReceivableField;
			}
			set
			{
				if (!ReceivableField.Equals((object)value))
				{
					ReceivableField = value;
					RaisePropertyChanged("Receivable");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal ScoreMoney
		{
			get
			{
				return ScoreMoneyField;
			}
			set
			{
				if (!ScoreMoneyField.Equals((object)value))
				{
					ScoreMoneyField = value;
					RaisePropertyChanged("ScoreMoney");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal SettlementFee
		{
			get
			{
				return SettlementFeeField;
			}
			set
			{
				if (!SettlementFeeField.Equals((object)value))
				{
					SettlementFeeField = value;
					RaisePropertyChanged("SettlementFee");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal SettlementRate
		{
			get
			{
				return SettlementRateField;
			}
			set
			{
				if (!SettlementRateField.Equals((object)value))
				{
					SettlementRateField = value;
					RaisePropertyChanged("SettlementRate");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal ShoppingMoney
		{
			get
			{
				return ShoppingMoneyField;
			}
			set
			{
				if (!ShoppingMoneyField.Equals((object)value))
				{
					ShoppingMoneyField = value;
					RaisePropertyChanged("ShoppingMoney");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int SourceFlag
		{
			get
			{
				return SourceFlagField;
			}
			set
			{
				if (!SourceFlagField.Equals((object)value))
				{
					SourceFlagField = value;
					RaisePropertyChanged("SourceFlag");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string TradeNo
		{
			get
			{
				return TradeNoField;
			}
			set
			{
				if (!object.ReferenceEquals((object)TradeNoField, (object)value))
				{
					TradeNoField = value;
					RaisePropertyChanged("TradeNo");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime TradeTimeEnd
		{
			get
			{
				return TradeTimeEndField;
			}
			set
			{
				if (!TradeTimeEndField.Equals((object)value))
				{
					TradeTimeEndField = value;
					RaisePropertyChanged("TradeTimeEnd");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime TradeTimeStart
		{
			get
			{
				return TradeTimeStartField;
			}
			set
			{
				if (!TradeTimeStartField.Equals((object)value))
				{
					TradeTimeStartField = value;
					RaisePropertyChanged("TradeTimeStart");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int VoucherType
		{
			get
			{
				return VoucherTypeField;
			}
			set
			{
				if (!VoucherTypeField.Equals((object)value))
				{
					VoucherTypeField = value;
					RaisePropertyChanged("VoucherType");
				}
			}
		}

		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public int CarType
		{
			get
			{
				return CarTypeField;
			}
			set
			{
				if (!CarTypeField.Equals((object)value))
				{
					CarTypeField = value;
					RaisePropertyChanged("CarType");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string WorkStationNo
		{
			get
			{
				return WorkStationNoField;
			}
			set
			{
				if (!object.ReferenceEquals((object)WorkStationNoField, (object)value))
				{
					WorkStationNoField = value;
					RaisePropertyChanged("WorkStationNo");
				}
			}
		}

		[System.Runtime.Serialization.OptionalField]
		private ChargeType ChargeTypeField;

		[System.Runtime.Serialization.DataMember]
		public ChargeType ChargeType
		{
			get
			{
				return ChargeTypeField;
			}
			set
			{
				if (!((object)ChargeTypeField).Equals((object)value))
				{
					ChargeTypeField = value;
					RaisePropertyChanged("ChargeType");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string Remark
		{
			get
			{
				return RemarkField;
			}
			set
			{
				if (!object.ReferenceEquals((object)RemarkField, (object)value))
				{
					RemarkField = value;
					RaisePropertyChanged("Remark");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int GroupCardNum
		{
			get
			{
				return GroupCardNumField;
			}
			set
			{
				if (!GroupCardNumField.Equals((object)value))
				{
					GroupCardNumField = value;
					RaisePropertyChanged("GroupCardNum");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int GroupID
		{
			get
			{
				return GroupIDField;
			}
			set
			{
				if (!GroupIDField.Equals((object)value))
				{
					GroupIDField = value;
					RaisePropertyChanged("GroupID");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public bool IsGroupCharge
		{
			get
			{
				return IsGroupChargeField;
			}
			set
			{
				if (!IsGroupChargeField.Equals((object)value))
				{
					IsGroupChargeField = value;
					RaisePropertyChanged("IsGroupCharge");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public bool DisabledChargeJump
		{
			get
			{
				return DisabledChargeJumpField;
			}
			set
			{
				if (!DisabledChargeJumpField.Equals((object)value))
				{
					DisabledChargeJumpField = value;
					RaisePropertyChanged("DisabledChargeJump");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public bool RefundOnSubmitFailed
		{
			get
			{
				return RefundOnSubmitFailedField;
			}
			set
			{
				if (!RefundOnSubmitFailedField.Equals((object)value))
				{
					RefundOnSubmitFailedField = value;
					RaisePropertyChanged("RefundOnSubmitFailed");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int PayRequestNum
		{
			get
			{
				return PayRequestNumField;
			}
			set
			{
				if (!PayRequestNumField.Equals((object)value))
				{
					PayRequestNumField = value;
					RaisePropertyChanged("PayRequestNum");
				}
			}
		}

		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public int NoticeParkResult
		{
			get
			{
				return NoticeParkResultField;
			}
			set
			{
				if (!NoticeParkResultField.Equals((object)value))
				{
					NoticeParkResultField = value;
					RaisePropertyChanged("NoticeParkResult");
				}
			}
		}

		[System.Runtime.Serialization.DataMember(IsRequired = false)]
		public System.DateTime NoticeParkTime
		{
			get
			{
				return NoticeParkTimeField;
			}
			set
			{
				if (!NoticeParkTimeField.Equals((object)value))
				{
					NoticeParkTimeField = value;
					RaisePropertyChanged("NoticeParkTime");
				}
			}
		}

		[System.Runtime.Serialization.OptionalField]
		private decimal BeforeAmountField;

		[System.Runtime.Serialization.OptionalField]
		private decimal AfterAmountField;

		[System.Runtime.Serialization.OptionalField]
		private decimal PresentAmountField;

		[System.Runtime.Serialization.OptionalField]
		private int PurposeTypeField;

		[System.Runtime.Serialization.DataMember]
		public decimal BeforeAmount
		{
			get
			{
				return BeforeAmountField;
			}
			set
			{
				if (!BeforeAmountField.Equals((object)value))
				{
					BeforeAmountField = value;
					RaisePropertyChanged("BeforeAmount");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal PresentAmount
		{
			get
			{
				return PresentAmountField;
			}
			set
			{
				if (!PresentAmountField.Equals((object)value))
				{
					PresentAmountField = value;
					RaisePropertyChanged("PresentAmount");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal AfterAmount
		{
			get
			{
				return AfterAmountField;
			}
			set
			{
				if (!AfterAmountField.Equals((object)value))
				{
					AfterAmountField = value;
					RaisePropertyChanged("AfterAmount");
				}
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int PurposeType
		{
			get
			{
				return PurposeTypeField;
			}
			set
			{
				if (!PurposeTypeField.Equals((object)value))
				{
					PurposeTypeField = value;
					RaisePropertyChanged("PurposeType");
				}
			}
		}

		public decimal DayPaySum
		{
			get
			{
				return this.dayPaySum;
			}
			set
			{
				this.dayPaySum = value;
			}
		}

		public decimal NightPaySum
		{
			get
			{
				return this.nightPaySum;
			}
			set
			{
				this.nightPaySum = value;
			}
		}

		public int DayPayTime
		{
			get
			{
				return this.dayPayTime;
			}
			set
			{
				this.dayPayTime = value;
			}
		}

		public int NightPayTime
		{
			get
			{
				return this.nightPayTime;
			}
			set
			{
				this.nightPayTime = value;
			}
		}

		public long CalcId
		{
			get
			{
				return this.calcId;
			}
			set
			{
				this.calcId = value;
			}
		}

		public System.DateTime AutoRefundTime
		{
			get
			{
				return this.autoRefundTime;
			}
			set
			{
				this.autoRefundTime = value;
			}
		}

		public int AutoRefundTimes
		{
			get
			{
				return this.autoRefundTimes;
			}
			set
			{
				this.autoRefundTimes = value;
			}
		}

		public bool IsPayNoPsw
		{
			get
			{
				if (PayType != PayType.AbcPayNoPsw && PayType != PayType.AliPayNoPsw && PayType != PayType.CcbPayNoPsw && PayType != PayType.UmsPayNoPsw)
				{
					return PayType == PayType.WXPayNoPsw;
				}
				return true;
			}
		}
	}
}
