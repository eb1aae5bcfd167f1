/*
 * Plain data holders for park cards, card operations, fixed cars and park services. Each Parm
 * class wraps a list of one item type. The Proc and Src classes repeat an item's properties and
 * add an integer key, and in one case a card number. No class holds logic and no call order is
 * needed: every property reads or writes its own backing field unchanged. Dates, times and one
 * money amount are kept as strings, so nothing here parses or checks their format.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Card record carrying an integer AutoID next to string ids. Among the classes here, only
    /// DORVIRELParkCardOperatorItem refers to a card, and it does so through cardId, not through
    /// this class.
    /// </summary>
    public class DORVIRELParkCardItemProc
    {
        /// <summary>
        /// Its property is AutoID, capital A. DORVIRELParkCardOperatorItemSrc spells the same idea
        /// autoID, so any case-sensitive match by name treats the two as different members.
        /// </summary>
        private int autoID;
        private string _itemId;
        private string _code;
        private string _physcalCode;
        private string _personId;
        private string _mediumType;
        private string _state;
        private string _openDate;
        /// <summary>
        /// Deposit is a string, while operation amounts elsewhere are decimal. Any sum or
        /// comparison needs a parse first, and that parse can fail on empty or badly formed text.
        /// </summary>
        private string _depositMoney;
        private string _operatorId;
        private string _operatorName;
        private string _remark;
        /// <summary>
        /// Unset, this reads as 0, the same as a timestamp explicitly set to 0, so 0 cannot tell
        /// "never set" apart from a real value.
        /// </summary>
        private long _timestamp = 0;
        public int AutoID { get { return autoID; } set { autoID = value; } }
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string code { get { return _code; } set { _code = value; } }
        public string physcalCode { get { return _physcalCode; } set { _physcalCode = value; } }
        public string personId { get { return _personId; } set { _personId = value; } }
        public string mediumType { get { return _mediumType; } set { _mediumType = value; } }
        public string state { get { return _state; } set { _state = value; } }
        /// <summary>
        /// Held as text exactly as given. A malformed or null date is stored without complaint and
        /// only fails wherever it is later parsed.
        /// </summary>
        public string openDate { get { return _openDate; } set { _openDate = value; } }
        public string depositMoney { get { return _depositMoney; } set { _depositMoney = value; } }
        public string operatorId { get { return _operatorId; } set { _operatorId = value; } }
        public string operatorName { get { return _operatorName; } set { _operatorName = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }

    }
    /// <summary>
    /// Envelope for a batch of card operations. Callers read or fill dataItems, and the class adds
    /// nothing else.
    /// </summary>
    public class DORVIRELParkCardOperatorParm
    {
        /// <summary>
        /// Starting with an empty list means a freshly built Parm never yields null from dataItems.
        /// The setter can still assign null.
        /// </summary>
        private List<DORVIRELParkCardOperatorItem> dataItemsr = new List<DORVIRELParkCardOperatorItem>();
        /// <summary>
        /// The getter hands back the live list, so Add or Remove through it changes this Parm
        /// directly. The setter stores the caller's list reference as is, and later changes through
        /// either reference show up in both.
        /// </summary>
        public List<DORVIRELParkCardOperatorItem> dataItems { get { return dataItemsr; } set { dataItemsr = value; } }
    }

    /// <summary>
    /// One operation on a card. cardId links it to a card by string value, and oldState and
    /// newState record the state before and after.
    /// </summary>
    public class DORVIRELParkCardOperatorItem
    {
        private string _itemId;
        private string _cardId;
        private string _operateType;
        /// <summary>
        /// Decimal defaults to 0, so an item whose amount was never set cannot be told apart from a
        /// zero-amount operation.
        /// </summary>
        private decimal _operateMoney;
        private string _oldState;
        private string _newState;
        /// <summary>
        /// Stored as a string, like the other times in this file. Ordering these values as text
        /// only matches time order if every value shares one fixed-width format.
        /// </summary>
        private string _operateTime;
        private string _operatorName;
        /// <summary>
        /// Same default-0 rule as the card timestamp: unset and zero look alike.
        /// </summary>
        private long _timestamp = 0;
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string cardId { get { return _cardId; } set { _cardId = value; } }
        public string operateType { get { return _operateType; } set { _operateType = value; } }
        public decimal operateMoney { get { return _operateMoney; } set { _operateMoney = value; } }
        public string oldState { get { return _oldState; } set { _oldState = value; } }
        public string newState { get { return _newState; } set { _newState = value; } }
        public string operateTime { get { return _operateTime; } set { _operateTime = value; } }
        public string operatorName { get { return _operatorName; } set { _operatorName = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }
    }
    public class DORVIRELParkCardOperatorItemSrc
    {
        /// <summary>
        /// This record matches DORVIRELParkCardOperatorItem member for member except autoID.
        /// Renaming a shared property on only one side breaks any name-based copy between them.
        /// </summary>
        private int _autoID;
        private string _itemId;
        private string _cardId;
        private string _operateType;
        private decimal _operateMoney;
        private string _oldState;
        private string _newState;
        private string _operateTime;
        private string _operatorName;
        private long _timestamp = 0;
        /// <summary>
        /// Lower-case autoID here, against AutoID in the other keyed classes. Code that looks
        /// members up by exact name must use this spelling for this class.
        /// </summary>
        public int autoID { get { return _autoID; } set { _autoID = value; } }
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string cardId { get { return _cardId; } set { _cardId = value; } }
        public string operateType { get { return _operateType; } set { _operateType = value; } }
        public decimal operateMoney { get { return _operateMoney; } set { _operateMoney = value; } }
        public string oldState { get { return _oldState; } set { _oldState = value; } }
        public string newState { get { return _newState; } set { _newState = value; } }
        public string operateTime { get { return _operateTime; } set { _operateTime = value; } }
        public string operatorName { get { return _operatorName; } set { _operatorName = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }
    }

    /// <summary>
    /// Batch wrapper for fixed-car items. Its list rules match the card operation Parm: it starts
    /// empty, and the getter returns the live list.
    /// </summary>
    public class DORVIRELParkFixedCarParm
    {
        private List<DORVIRELParkFixedCarItem> dataItemsr = new List<DORVIRELParkFixedCarItem>();
        /// <summary>
        /// The setter replaces the reference without copying. Assigning null makes later reads of
        /// dataItems return null.
        /// </summary>
        public List<DORVIRELParkFixedCarItem> dataItems { get { return dataItemsr; } set { dataItemsr = value; } }
    }

    /// <summary>
    /// Fixed-car record linking a plate (carNo) to a card, a place, a person and a park by string
    /// ids. It also carries the parking period and some person contact fields.
    /// </summary>
    public class DORVIRELParkFixedCarItem
    {
        private string _itemId;
        private string _carNo;
        private string _color;
        /// <summary>
        /// A deleted record still stays in any list that holds it. The flag only marks it, so
        /// readers of dataItems must check isDeleted themselves.
        /// </summary>
        private bool _isDeleted;
        private string _remark;
        private string _cardId;
        private string _cardNo;
        private string _placeId;
        private string _personId;
        /// <summary>
        /// No initializer here, unlike the other timestamps in this file, but a long field still
        /// starts at 0, so the result is the same.
        /// </summary>
        private long _timestamp;
        private string _parkCode;
        private string _parkName;
        /// <summary>
        /// The start, end and will-expire dates are three independent strings. Nothing here keeps
        /// the start before the end or the expiry within the period.
        /// </summary>
        private string _parkingStartDate;
        private string _parkingEndDate;
        private string _willExpireDate;
        private string _personName;
        private string _personPhone;
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string carNo { get { return _carNo; } set { _carNo = value; } }
        public string color { get { return _color; } set { _color = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }
        public string cardId { get { return _cardId; } set { _cardId = value; } }
        public string cardNo { get { return _cardNo; } set { _cardNo = value; } }
        public string placeId { get { return _placeId; } set { _placeId = value; } }
        public string personId { get { return _personId; } set { _personId = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }
        public string parkCode { get { return _parkCode; } set { _parkCode = value; } }
        public string parkName { get { return _parkName; } set { _parkName = value; } }
        public string parkingStartDate { get { return _parkingStartDate; } set { _parkingStartDate = value; } }
        public string parkingEndDate { get { return _parkingEndDate; } set { _parkingEndDate = value; } }
        public string willExpireDate { get { return _willExpireDate; } set { _willExpireDate = value; } }
        public string personName { get { return _personName; } set { _personName = value; } }
        public string personPhone { get { return _personPhone; } set { _personPhone = value; } }

    }
    /// <summary>
    /// Same fields as DORVIRELParkFixedCarItem plus an integer CarID. cardNo is declared in a
    /// different position, and that has no effect on matching by name.
    /// </summary>
    public class DORVIRELParkFixedCarItemProc
    {
        /// <summary>
        /// CarID is the only member with no counterpart in DORVIRELParkFixedCarItem. Every other
        /// property name matches, so a field-by-field copy between the two shapes leaves CarID
        /// behind.
        /// </summary>
        private int carID;
        private string _itemId;
        private string _carNo;
        private string _cardNo;
        private string _color;
        private bool _isDeleted;
        private string _remark;
        private string _cardId;
        private string _placeId;
        private string _personId;
        private long _timestamp = 0;
        private string _parkCode;
        private string _parkName;
        private string _parkingStartDate;
        private string _parkingEndDate;
        private string _willExpireDate;
        private string _personName;
        private string _personPhone;

        /// <summary>
        /// A default int of 0 means a record built without setting CarID carries 0 as its key.
        /// </summary>
        public int CarID { get { return carID; } set { carID = value; } }
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string carNo { get { return _carNo; } set { _carNo = value; } }
        public string cardNo { get { return _cardNo; } set { _cardNo = value; } }
        public string color { get { return _color; } set { _color = value; } }
        public bool isDeleted { get { return _isDeleted; } set { _isDeleted = value; } }
        public string remark { get { return _remark; } set { _remark = value; } }
        public string cardId { get { return _cardId; } set { _cardId = value; } }
        public string placeId { get { return _placeId; } set { _placeId = value; } }
        public string personId { get { return _personId; } set { _personId = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }
        public string parkCode { get { return _parkCode; } set { _parkCode = value; } }
        public string parkName { get { return _parkName; } set { _parkName = value; } }
        public string parkingStartDate { get { return _parkingStartDate; } set { _parkingStartDate = value; } }
        public string parkingEndDate { get { return _parkingEndDate; } set { _parkingEndDate = value; } }
        public string willExpireDate { get { return _willExpireDate; } set { _willExpireDate = value; } }
        public string personName { get { return _personName; } set { _personName = value; } }
        public string personPhone { get { return _personPhone; } set { _personPhone = value; } }
    }

    /// <summary>
    /// Batch wrapper for park-service items, with the same live-list and replaceable-reference
    /// rules as the other Parm classes.
    /// </summary>
    public class DORVIRELParkServiceParm
    {
        private List<DORVIRELParkServiceItem> dataItemsr = new List<DORVIRELParkServiceItem>();
        /// <summary>
        /// Reads return the same list instance each time until a new one is assigned.
        /// </summary>
        public List<DORVIRELParkServiceItem> dataItems { get { return dataItemsr; } set { dataItemsr = value; } }
    }

    /// <summary>
    /// One service held by a person, with a type, a user type, a state, a validity window and a
    /// decimal balance.
    /// </summary>
    public class DORVIRELParkServiceItem
    {
        private string _itemId;
        private string _serviceType;
        private string _userType;
        private string _personId;
        /// <summary>
        /// Balance is decimal, so it avoids binary rounding. Unset, it reads as 0.
        /// </summary>
        private decimal _balance;
        private string _state;
        private string _startTime;
        private string _endTime;
        private long _timestamp = 0;
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string serviceType { get { return _serviceType; } set { _serviceType = value; } }
        public string userType { get { return _userType; } set { _userType = value; } }
        public string personId { get { return _personId; } set { _personId = value; } }
        public decimal balance { get { return _balance; } set { _balance = value; } }
        public string state { get { return _state; } set { _state = value; } }
        public string startTime { get { return _startTime; } set { _startTime = value; } }
        public string endTime { get { return _endTime; } set { _endTime = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }

    }
    /// <summary>
    /// Service record extended with AutoID and CardNo. Its other properties match
    /// DORVIRELParkServiceItem by name and type.
    /// </summary>
    public class DORVIRELParkServiceItemSrc
    {
        /// <summary>
        /// The key is exposed as AutoID, capital A, matching DORVIRELParkCardItemProc but not
        /// DORVIRELParkCardOperatorItemSrc.
        /// </summary>
        private int autoID;
        /// <summary>
        /// CardNo has no counterpart in DORVIRELParkServiceItem, and neither does AutoID. Copying
        /// into the item shape drops both, so anything that needs them must read them from this
        /// record.
        /// </summary>
        private string cardNo;
        private string _itemId;
        private string _serviceType;
        private string _userType;
        private string _personId;
        private decimal _balance;
        private string _state;
        private string _startTime;
        private string _endTime;
        private long _timestamp = 0;
        public int AutoID { get { return autoID; } set { autoID = value; } }
        /// <summary>
        /// A string card number kept beside personId. Nothing here checks that it matches any card
        /// record.
        /// </summary>
        public string CardNo { get { return cardNo; } set { cardNo = value; } }

        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string serviceType { get { return _serviceType; } set { _serviceType = value; } }
        public string userType { get { return _userType; } set { _userType = value; } }
        public string personId { get { return _personId; } set { _personId = value; } }
        public decimal balance { get { return _balance; } set { _balance = value; } }
        public string state { get { return _state; } set { _state = value; } }
        public string startTime { get { return _startTime; } set { _startTime = value; } }
        public string endTime { get { return _endTime; } set { _endTime = value; } }
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }

    }

    /// <summary>
    /// Batch wrapper for service operations. Like the other Parm classes, it exposes one
    /// replaceable list that starts out empty.
    /// </summary>
    public class DORVIRELParkServiceOperatorParm
    {
        private List<DORVIRELParkServiceOperatorItem> dataItemsr = new List<DORVIRELParkServiceOperatorItem>();
        /// <summary>
        /// Mutating the returned list changes this object. Assigning replaces the whole list.
        /// </summary>
        public List<DORVIRELParkServiceOperatorItem> dataItems { get { return dataItemsr; } set { dataItemsr = value; } }
    }

    /// <summary>
    /// One operation on a service. serviceId links it by string value, and it adds beginDate,
    /// endDate and payType beyond the card operation shape.
    /// </summary>
    public class DORVIRELParkServiceOperatorItem
    {
        private string _itemId;
        private string _serviceId;
        /// <summary>
        /// Default 0 applies, so a missing amount reads as zero money.
        /// </summary>
        private decimal _operateMoney;
        private string _operateType;
        /// <summary>
        /// beginDate and endDate are free text. Nothing relates them to each other or to the
        /// service's startTime and endTime.
        /// </summary>
        private string _beginDate;
        private string _endDate;
        private string _oldState;
        private string _newState;
        private string _operateTime;
        private string _operatorName;
        /// <summary>
        /// payType is an unconstrained string, so any value, including null, is accepted.
        /// </summary>
        private string _payType;
        private long _timestamp = 0;
        public string itemId { get { return _itemId; } set { _itemId = value; } }
        public string serviceId { get { return _serviceId; } set { _serviceId = value; } }
        public decimal operateMoney { get { return _operateMoney; } set { _operateMoney = value; } }
        public string operateType { get { return _operateType; } set { _operateType = value; } }
        public string beginDate { get { return _beginDate; } set { _beginDate = value; } }
        public string endDate { get { return _endDate; } set { _endDate = value; } }
        public string oldState { get { return _oldState; } set { _oldState = value; } }
        public string newState { get { return _newState; } set { _newState = value; } }
        public string operateTime { get { return _operateTime; } set { _operateTime = value; } }
        public string operatorName { get { return _operatorName; } set { _operatorName = value; } }
        public string payType { get { return _payType; } set { _payType = value; } }
        /// <summary>
        /// Unset reads as 0, like every other timestamp in this file.
        /// </summary>
        public long timestamp { get { return _timestamp; } set { _timestamp = value; } }
    }

}
