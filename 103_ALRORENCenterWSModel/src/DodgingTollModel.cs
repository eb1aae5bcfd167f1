namespace ALROREN.Center.WSModel
{
	[System.Serializable]
	[System.Runtime.Serialization.DataContract(Name = "DodgingTollModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.DodgingToll")]
	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	public class DodgingTollModel : ResultData
	{
		[System.Runtime.Serialization.OptionalField]
		private string CardNoField;

		[System.Runtime.Serialization.OptionalField]
		private string LicensePlateField;

		[System.Runtime.Serialization.OptionalField]
		private string InControllerNoField;

		[System.Runtime.Serialization.OptionalField]
		private string OutControllerNoField;

		[System.Runtime.Serialization.OptionalField]
		private string PayOrderField;

		[System.Runtime.Serialization.OptionalField]
		private long CardInOutIdField;

		[System.Runtime.Serialization.OptionalField]
		private int AreaIDField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime InDateTimeField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime OutDateTimeField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime InTimeStartField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime InTimeEndField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime OutTimeStartField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime OutTimeEndField;

		[System.Runtime.Serialization.OptionalField]
		private int AutoIDField;

		[System.Runtime.Serialization.OptionalField]
		private int ParkTimeField;

		[System.Runtime.Serialization.OptionalField]
		private decimal DodgingTollAmountField;

		[System.Runtime.Serialization.OptionalField]
		private decimal PaidAmountField;

		[System.Runtime.Serialization.OptionalField]
		private decimal PayAmountField;

		[System.Runtime.Serialization.OptionalField]
		private decimal TotalAmountField;

		[System.Runtime.Serialization.OptionalField]
		private int PayStatusField;

		[System.Runtime.Serialization.OptionalField]
		private System.DateTime PayDateTimeField;

		[System.Runtime.Serialization.OptionalField]
		private PayType PayTypeField;

		[System.Runtime.Serialization.OptionalField]
		private string Photo_InField;

		[System.Runtime.Serialization.OptionalField]
		private string Photo_OutField;

		[System.Runtime.Serialization.DataMember]
		public int AreaID
		{
			get
			{
				return this.AreaIDField;
			}
			set
			{
				this.AreaIDField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int AutoID
		{
			get
			{
				return this.AutoIDField;
			}
			set
			{
				this.AutoIDField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public long CardInOutId
		{
			get
			{
				return this.CardInOutIdField;
			}
			set
			{
				this.CardInOutIdField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string CardNo
		{
			get
			{
				return this.CardNoField;
			}
			set
			{
				this.CardNoField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal DodgingTollAmount
		{
			get
			{
				return this.DodgingTollAmountField;
			}
			set
			{
				this.DodgingTollAmountField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string InControllerNo
		{
			get
			{
				return this.InControllerNoField;
			}
			set
			{
				this.InControllerNoField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime InDateTime
		{
			get
			{
				return this.InDateTimeField;
			}
			set
			{
				this.InDateTimeField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime InTimeEnd
		{
			get
			{
				return this.InTimeEndField;
			}
			set
			{
				this.InTimeEndField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime InTimeStart
		{
			get
			{
				return this.InTimeStartField;
			}
			set
			{
				this.InTimeStartField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string LicensePlate
		{
			get
			{
				return this.LicensePlateField;
			}
			set
			{
				this.LicensePlateField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string OutControllerNo
		{
			get
			{
				return this.OutControllerNoField;
			}
			set
			{
				this.OutControllerNoField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime OutDateTime
		{
			get
			{
				return this.OutDateTimeField;
			}
			set
			{
				this.OutDateTimeField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime OutTimeEnd
		{
			get
			{
				return this.OutTimeEndField;
			}
			set
			{
				this.OutTimeEndField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime OutTimeStart
		{
			get
			{
				return this.OutTimeStartField;
			}
			set
			{
				this.OutTimeStartField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal PaidAmount
		{
			get
			{
				return this.PaidAmountField;
			}
			set
			{
				this.PaidAmountField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int ParkTime
		{
			get
			{
				return this.ParkTimeField;
			}
			set
			{
				this.ParkTimeField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal PayAmount
		{
			get
			{
				return this.PayAmountField;
			}
			set
			{
				this.PayAmountField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public System.DateTime PayDateTime
		{
			get
			{
				return this.PayDateTimeField;
			}
			set
			{
				this.PayDateTimeField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string PayOrder
		{
			get
			{
				return this.PayOrderField;
			}
			set
			{
				this.PayOrderField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public int PayStatus
		{
			get
			{
				return this.PayStatusField;
			}
			set
			{
				this.PayStatusField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public PayType PayType
		{
			get
			{
				return this.PayTypeField;
			}
			set
			{
				this.PayTypeField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string Photo_In
		{
			get
			{
				return this.Photo_InField;
			}
			set
			{
				this.Photo_InField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public string Photo_Out
		{
			get
			{
				return this.Photo_OutField;
			}
			set
			{
				this.Photo_OutField = value;
			}
		}

		[System.Runtime.Serialization.DataMember]
		public decimal TotalAmount
		{
			get
			{
				return this.TotalAmountField;
			}
			set
			{
				this.TotalAmountField = value;
			}
		}
	}
}
