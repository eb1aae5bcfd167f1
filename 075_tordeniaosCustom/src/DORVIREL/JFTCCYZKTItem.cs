/*
 * Carries one owner vehicle record as a flat set of private fields behind public get/set
 * properties, with no logic, checks or conversions. Dates, the amount in zjMoney and the other
 * text values are kept as strings exactly as assigned. The fields type, owner, buyLot, fixture and
 * cin are ints, and timestamp is a long. JFTCCYZKTItemSrc declares the same members plus an int
 * carID, which this class has no place for.
 */
using log4net;
namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 	jftcc业主库同步原对象
    /// </summary>
    public class JFTCCYZKTItem
    {		
		/// <summary>
		/// Like every string field here, this starts as null, not empty, until set.
		/// </summary>
		private string itemIdField;
		private string carNoField;
		private string brandField;
		private string modelField;
		/// <summary>
		/// Int fields such as this start at 0 on a new object, so an unset value cannot be told
		/// apart from an explicit 0.
		/// </summary>
		private int typeField;
		private string personIdField;
		private string personNameField;
		private string personTelField;
		/// <summary>
		/// The begin and end dates are plain strings; no parsing or ordering check happens here.
		/// </summary>
		private string beginDateField;
		private string endDateField;
		private string lotCodeField;
		/// <summary>
		/// A string, not a number: nothing here parses it, so any formatting or rounding is left to
		/// whoever fills or reads it.
		/// </summary>
		private string zjMoneyField;
		private string buildNoField;
		private string roomNoField;
		private string driveExpiryField;
		/// <summary>
		/// The fields owner, buyLot, fixture and cin take any int; there are no range checks.
		/// </summary>
		private int ownerField;
		private int buyLotField;
		private int fixtureField;
		private int cinField;
		private string bookDateField;
		private string remarkField;
		private string contentField;
		private string operatorNameField;
		private string operatorTimeField;
		/// <summary>
		/// Starts at 0 until assigned.
		/// </summary>
		private long timestampField;
		
		public string itemId
		{
			get
			{
				return this.itemIdField;
			}
			set
			{
				this.itemIdField = value;
			}
		}
		
		public string carNo
		{
			get
			{
				return this.carNoField;
			}
			set
			{
				this.carNoField = value;
			}
		}
		
		public string brand
		{
			get
			{
				return this.brandField;
			}
			set
			{
				this.brandField = value;
			}
		}
		
		public string model
		{
			get
			{
				return this.modelField;
			}
			set
			{
				this.modelField = value;
			}
		}
		
		public int type
		{
			get
			{
				return this.typeField;
			}
			set
			{
				this.typeField = value;
			}
		}
		
		public string personId
		{
			get
			{
				return this.personIdField;
			}
			set
			{
				this.personIdField = value;
			}
		}
		
		public string personName
		{
			get
			{
				return this.personNameField;
			}
			set
			{
				this.personNameField = value;
			}
		}
		
		public string personTel
		{
			get
			{
				return this.personTelField;
			}
			set
			{
				this.personTelField = value;
			}
		}
		
		public string beginDate
		{
			get
			{
				return this.beginDateField;
			}
			set
			{
				this.beginDateField = value;
			}
		}
		
		public string endDate
		{
			get
			{
				return this.endDateField;
			}
			set
			{
				this.endDateField = value;
			}
		}
		
		public string lotCode
		{
			get
			{
				return this.lotCodeField;
			}
			set
			{
				this.lotCodeField = value;
			}
		}
		
		public string zjMoney
		{
			get
			{
				return this.zjMoneyField;
			}
			set
			{
				this.zjMoneyField = value;
			}
		}
		
		public string buildNo
		{
			get
			{
				return this.buildNoField;
			}
			set
			{
				this.buildNoField = value;
			}
		}
		
		public string roomNo
		{
			get
			{
				return this.roomNoField;
			}
			set
			{
				this.roomNoField = value;
			}
		}
		
		public string driveExpiry
		{
			get
			{
				return this.driveExpiryField;
			}
			set
			{
				this.driveExpiryField = value;
			}
		}
		
		public int owner
		{
			get
			{
				return this.ownerField;
			}
			set
			{
				this.ownerField = value;
			}
		}
		
		public int buyLot
		{
			get
			{
				return this.buyLotField;
			}
			set
			{
				this.buyLotField = value;
			}
		}
		
		public int fixture
		{
			get
			{
				return this.fixtureField;
			}
			set
			{
				this.fixtureField = value;
			}
		}
		
		public int cin
		{
			get
			{
				return this.cinField;
			}
			set
			{
				this.cinField = value;
			}
		}
		
		public string bookDate
		{
			get
			{
				return this.bookDateField;
			}
			set
			{
				this.bookDateField = value;
			}
		}
		
		public string remark
		{
			get
			{
				return this.remarkField;
			}
			set
			{
				this.remarkField = value;
			}
		}
		
		public string content
		{
			get
			{
				return this.contentField;
			}
			set
			{
				this.contentField = value;
			}
		}
		
		public string operatorName
		{
			get
			{
				return this.operatorNameField;
			}
			set
			{
				this.operatorNameField = value;
			}
		}
		
		public string operatorTime
		{
			get
			{
				return this.operatorTimeField;
			}
			set
			{
				this.operatorTimeField = value;
			}
		}
		
		public long timestamp
		{
			get
			{
				return this.timestampField;
			}
			set
			{
				this.timestampField = value;
			}
		}
    }
}
