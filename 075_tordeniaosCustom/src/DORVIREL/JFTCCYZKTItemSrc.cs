/*
 * Holds one owner vehicle record as private fields behind public get/set properties, mirroring
 * JFTCCYZKTItem member for member and adding an int carID. No member validates, parses or converts
 * its value, so string dates and amounts are kept exactly as assigned. The two classes are
 * separate types that share every other member name and type. Moving data between them therefore
 * means copying field by field, and carID has no counterpart in JFTCCYZKTItem.
 */
using log4net;
namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 	jftcc业主库同步返回对象
    /// </summary>
    public class JFTCCYZKTItemSrc
    {		
		/// <summary>
		/// String fields begin as null, not as empty strings.
		/// </summary>
		private string itemIdField;
		/// <summary>
		/// This is the only member JFTCCYZKTItem lacks; as an int it reads 0 until set, which
		/// cannot be told apart from a real 0.
		/// </summary>
		private int carIDField;
		private string carNoField;
		private string brandField;
		private string modelField;
		/// <summary>
		/// The fields type, owner, buyLot, fixture and cin accept any int; there is no range or
		/// allowed-value check here.
		/// </summary>
		private int typeField;
		private string personIdField;
		private string personNameField;
		private string personTelField;
		/// <summary>
		/// beginDate and endDate are independent strings; nothing checks their format or that one
		/// comes before the other.
		/// </summary>
		private string beginDateField;
		private string endDateField;
		private string lotCodeField;
		/// <summary>
		/// Money is held as text, so nothing here rejects non-numeric content or normalises
		/// decimals.
		/// </summary>
		private string zjMoneyField;
		private string buildNoField;
		private string roomNoField;
		private string driveExpiryField;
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
		
		public int carID
		{
			get
			{
				return this.carIDField;
			}
			set
			{
				this.carIDField = value;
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
