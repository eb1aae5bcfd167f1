/*
 * Holds plain data for park-card service records: an operation record with money, dates and a
 * state change, a wrapper that carries a list of service items, the service item itself, and a
 * smaller processing row keyed by AutoID. The classes contain no logic. The only link between them
 * is the wrapper's list of service items. Every property just reads or writes its backing field,
 * so no value is validated or converted on assignment.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using tordenia.os.Util;


namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 包季车辆服务
    /// </summary>
    public class DORVIRELParkServiceOperatorItemSrc
    {
        /// <summary>
        /// AutoID and CardNo identify the record. The remaining fields describe one service
        /// operation, and all dates and times are strings in no enforced format.
        /// </summary>
        private int _AutoID;
        private string _CardNo;
        private string _itemId;
        private string _serviceId;
        /// <summary>
        /// Decimal keeps the money amount exact, so adding amounts together does not pick up the
        /// binary rounding error of float or double.
        /// </summary>
        private decimal _operateMoney;
        private string _operateType;
        private string _beginDate;
        private string _endDate;
        /// <summary>
        /// oldState and newState hold the card state before and after the operation; this class
        /// does not check their values.
        /// </summary>
        private string _oldState;
        private string _newState;
        private string _operateTime;
        private string _operatorName;
        private string _payType;
        /// <summary>
        /// The timestamp is a raw long; this class fixes no unit or epoch for it.
        /// </summary>
        private long _timestamp;

        /// <summary>
        /// 流水号
        /// </summary>
        public int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        public string serviceId
        {
            get { return _serviceId; }
            set { _serviceId = value; }
        }
        public decimal operateMoney
        {
            get { return _operateMoney; }
            set { _operateMoney = value; }
        }
        public string operateType
        {
            get { return _operateType; }
            set { _operateType = value; }
        }
        public string beginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }
        public string endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public string oldState
        {
            get { return _oldState; }
            set { _oldState = value; }
        }
        public string newState
        {
            get { return _newState; }
            set { _newState = value; }
        }
        public string operateTime
        {
            get { return _operateTime; }
            set { _operateTime = value; }
        }
        public string operatorName
        {
            get { return _operatorName; }
            set { _operatorName = value; }
        }
        public string payType
        {
            get { return _payType; }
            set { _payType = value; }
        }
        
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }

    /// <summary>
    /// 上传包季信息
    /// </summary>
    public class DORVIRELParkCardServiceParm
    {
        private List<DORVIRELParkCardServiceItem> _dataItems;
        /// <summary>
        /// Because the constructor creates the list, dataItems starts empty rather than null and
        /// items can be added straight away. Assigning null through the setter would leave it null
        /// again.
        /// </summary>
        public DORVIRELParkCardServiceParm() {
            this._dataItems = new List<DORVIRELParkCardServiceItem>();
        }
        /// <summary>
        /// 包季信息
        /// </summary>
        public List<DORVIRELParkCardServiceItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }
    }

    /// <summary>
    /// 包季信息
    /// </summary>
    public class DORVIRELParkCardServiceItem
    {
        private string _itemId;
        private string _cardId;
        private string _serviceId;
        /// <summary>
        /// isDeleted is a flag that travels with the item; nothing in this class acts on it.
        /// </summary>
        private bool _isDeleted;
        private long _timestamp;
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        public string cardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }
        public string serviceId
        {
            get { return _serviceId; }
            set { _serviceId = value; }
        }
        public bool isDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }

        }
    }

    /// <summary>
    /// 上传车辆服务处理表
    /// </summary>
    public class DORVIRELParkCardServiceItemProc
    {
        /// <summary>
        /// A lighter row than DORVIRELParkCardServiceItem: it has no itemId or timestamp and adds
        /// an int AutoID.
        /// </summary>
        private int _AutoID;
        private string _cardId;
        private string _serviceId;
        private bool _isDeleted;

        public int AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        public string cardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }
        public string serviceId
        {
            get { return _serviceId; }
            set { _serviceId = value; }
        }
        public bool isDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }

        }
    }
}
