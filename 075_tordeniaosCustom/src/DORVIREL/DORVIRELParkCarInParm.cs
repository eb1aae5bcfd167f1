/*
 * Carries vehicle-entry records as a list of DORVIRELParkCarInItem objects inside a
 * DORVIRELParkCarInParm wrapper. The wrapper's constructor creates the list empty, and callers
 * append one item per entry event. Every item field is a plain property with no validation or
 * conversion. Times stay strings and codes stay raw strings or ints, so any format rules live with
 * whoever fills or reads these objects.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkCarInParm
    {
        private List<DORVIRELParkCarInItem> _dataItems;

        /// <summary>
        /// Goes through the dataItems setter rather than the field, so a newly built wrapper
        /// already has an empty list and Add works at once.
        /// </summary>
        public DORVIRELParkCarInParm()
        {
            this.dataItems = new List<DORVIRELParkCarInItem>();
        }

        public List<DORVIRELParkCarInItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }

    }

    /// <summary>
    /// One entry event. Unset strings are null, and unset ints and the long timestamp are 0, so a
    /// caller that never sets isCarPlaceShare or parkType leaves it at 0 rather than blank.
    /// </summary>
    public class DORVIRELParkCarInItem
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 卡片编号
        /// </summary>
        private string _cardId;

        /// <summary>
        /// IN-进场 TEMPIN-临时进场
        /// </summary>
        private string _eventType;

        /// <summary>
        /// 车牌编号
        /// </summary>
        private string _carNo;

        /// <summary>
        /// 车牌颜色
        /// </summary>
        private string _plateColor;

        /// <summary>
        /// 车辆类型
        /// </summary>
        private string _userTypeId;

        /// <summary>
        /// 车辆入场时间
        /// </summary>
        private string _inTime;

        /// <summary>
        /// 操作员姓名
        /// </summary>
        private string _operatorName;

        /// <summary>
        /// 设备编号
        /// </summary>
        private string _equipmentId;

        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _parkId;

        /// <summary>
        /// 是否展示共享车位
        /// </summary>
        private int _isCarPlaceShare;

        /// <summary>
        /// 共享订单号
        /// </summary>
        private string _shareOrderId;

        /// <summary>
        /// 车场类型
        /// </summary>
        private int _parkType;

        /// <summary>
        /// 车场自有类型 车场类型为0(自有车场)时 才有的类型 0-全部 1-地面 2-地下 3-路内
        /// </summary>
        private string _parkValue;

        /// <summary>
        /// 时间摽
        /// </summary>
        private long _timestamp;

        /// <summary>
        /// 车辆外观图片编号
        /// </summary>
        private string _carImageId;

        /// <summary>
        /// 驾驶员图片编号
        /// </summary>
        private string _personImageId;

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

        /// <summary>
        /// Accepts any string; nothing here limits it to the two event codes named on the field.
        /// </summary>
        public string eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        public string plateColor
        {
            get { return _plateColor; }
            set { _plateColor = value; }
        }

        public string userTypeId
        {
            get { return _userTypeId; }
            set { _userTypeId = value; }
        }

        /// <summary>
        /// A string, not a DateTime, so the time text is kept exactly as given and never parsed
        /// here.
        /// </summary>
        public string inTime
        {
            get { return _inTime; }
            set { _inTime = value; }
        }

        public string operatorName
        {
            get { return _operatorName; }
            set { _operatorName = value; }
        }

        public string equipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }

        public string parkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

        /// <summary>
        /// An int rather than a bool, so any integer the caller sets is kept; it defaults to 0.
        /// </summary>
        public int isCarPlaceShare
        {
            get { return _isCarPlaceShare; }
            set { _isCarPlaceShare = value; }
        }

        public string shareOrderId
        {
            get { return _shareOrderId; }
            set { _shareOrderId = value; }
        }

        public int parkType
        {
            get { return _parkType; }
            set { _parkType = value; }
        }

        /// <summary>
        /// Nothing ties this to parkType: the setter keeps whatever string it gets, even when
        /// parkType is not 0.
        /// </summary>
        public string parkValue
        {
            get { return _parkValue; }
            set { _parkValue = value; }
        }

        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public string carImageId
        {
            get { return _carImageId; }
            set { _carImageId = value; }
        }

        public string personImageId
        {
            get { return _personImageId; }
            set { _personImageId = value; }
        }
    }
}
