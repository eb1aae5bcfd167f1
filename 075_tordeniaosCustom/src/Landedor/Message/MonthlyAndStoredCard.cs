/*
 * Models a payload with two lists of payment records: monthly-plan payments and stored-value
 * deposits. Both record types share car, customer and property identifiers, a fee, a payment type
 * and a payment time. Each then adds its own plan fields or balance fields. The classes carry no
 * serialization attributes, so any name-based mapping uses the property names exactly as written,
 * including their lowercase spelling.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Landedor.Message
{
    /// <summary>
    /// Each property shares its name with its element class. C# reads monthList as the type where a
    /// type is expected and as the property where a value is expected.
    /// </summary>
    public class MonthlyAndStoredCard
    {
        /// <summary>
        /// Both lists start null, so a reader must check for null as well as for an empty list when
        /// one section is absent.
        /// </summary>
        private List<monthList> _monthList;
        private List<depositList> _depositList;

        public List<monthList> monthList
        {
            set { _monthList = value; }
            get { return _monthList; }
        }

        public List<depositList> depositList
        {
            set { _depositList = value; }
            get { return _depositList; }
        }
    }

    public class monthList
    {
        private string _carNo;
        private string _custCode;
        private string _propertyCode;
        private string _custName;
        private string _propertyName;
        private string _monthTypeId;
        private string _monthTypeName;
        /// <summary>
        /// Numeric fields are value types, so an unset payFee, payType or monthCount reads 0 and
        /// cannot be told apart from a real zero.
        /// </summary>
        private int _payFee;
        private int _payType;
        private int _monthCount;
        /// <summary>
        /// The three time fields are long, wide enough for millisecond epoch values like those
        /// CovertDatetimeToUnixTimeStamp returns. Nothing here converts or checks them, and each
        /// defaults to 0.
        /// </summary>
        private long _payTime;
        private long _startTime;
        private long _endTime;
        /// <summary>
        /// invoice is a string and stays null when unset, unlike the numeric fields before it.
        /// </summary>
        private string _invoice;

        public string carNo
        {
            set { _carNo = value; }
            get { return _carNo; }
        }

        public string custCode
        {
            set { _custCode = value; }
            get { return _custCode; }
        }

        public string propertyCode
        {
            set { _propertyCode = value; }
            get { return _propertyCode; }
        }

        public string custName
        {
            set { _custName = value; }
            get { return _custName; }
        }

        public string propertyName
        {
            set { _propertyName = value; }
            get { return _propertyName; }
        }

        public string monthTypeId
        {
            set { _monthTypeId = value; }
            get { return _monthTypeId; }
        }

        public string monthTypeName
        {
            set { _monthTypeName = value; }
            get { return _monthTypeName; }
        }

        public int payFee
        {
            set { _payFee = value; }
            get { return _payFee; }
        }

        public int payType
        {
            set { _payType = value; }
            get { return _payType; }
        }

        public int monthCount
        {
            set { _monthCount = value; }
            get { return _monthCount; }
        }

        public long payTime
        {
            set { _payTime = value; }
            get { return _payTime; }
        }

        public long startTime
        {
            set { _startTime = value; }
            get { return _startTime; }
        }

        public long endTime
        {
            set { _endTime = value; }
            get { return _endTime; }
        }

        public string invoice
        {
            set { _invoice = value; }
            get { return _invoice; }
        }
    }

    public class depositList
    {
        /// <summary>
        /// type is a plain int; this class gives its values no meaning and does not restrict them.
        /// </summary>
        private int _type;
        private string _carNo;
        private string _custCode;
        private string _propertyCode;
        private string _custName;
        private string _propertyName;
        private string _depositTypeId;
        private string _depositTypeName;
        private int _payFee;
        private int _payType;
        private long _payTime;
        /// <summary>
        /// preBlance and blance are set independently and never derived from payFee here; both
        /// default to 0.
        /// </summary>
        private int _preBlance;
        private int _blance;

        public int type
        {
            set { _type = value; }
            get { return _type; }
        }

        public string carNo
        {
            set { _carNo = value; }
            get { return _carNo; }
        }

        public string custCode
        {
            set { _custCode = value; }
            get { return _custCode; }
        }

        public string propertyCode
        {
            set { _propertyCode = value; }
            get { return _propertyCode; }
        }

        public string custName
        {
            set { _custName = value; }
            get { return _custName; }
        }

        public string propertyName
        {
            set { _propertyName = value; }
            get { return _propertyName; }
        }

        public string depositTypeId
        {
            set { _depositTypeId = value; }
            get { return _depositTypeId; }
        }

        public string depositTypeName
        {
            set { _depositTypeName = value; }
            get { return _depositTypeName; }
        }

        public int payFee
        {
            set { _payFee = value; }
            get { return _payFee; }
        }

        public int payType
        {
            set { _payType = value; }
            get { return _payType; }
        }

        public long payTime
        {
            set { _payTime = value; }
            get { return _payTime; }
        }

        public int preBlance
        {
            set { _preBlance = value; }
            get { return _preBlance; }
        }

        public int blance
        {
            set { _blance = value; }
            get { return _blance; }
        }
    }
}
