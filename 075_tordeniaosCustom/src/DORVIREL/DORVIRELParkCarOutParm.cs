/*
 * Carries vehicle-exit records: a DORVIRELParkCarOutParm holds a list of DORVIRELParkCarOutItem
 * entries. Beside that list it holds discount fields (rate, deduction amount or time, customer
 * name, merchant order number) that sit once on the wrapper rather than on each item. The
 * constructor makes the list empty, so items can be added straight away. All values are stored as
 * given with no checks. Item amounts are doubles, while times and the discount fields are strings,
 * so parsing and rounding happen outside these classes.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELParkCarOutParm
    {
        private List<DORVIRELParkCarOutItem> _dataItems;

        /// <summary>
        /// 优惠比率
        /// </summary>
        private string _discountRate;

        /// <summary>
        /// 扣除金额
        /// 固定积分扣除使用
        /// </summary>
        private string _deductQty;

        /// <summary>
        /// 扣除时间
        /// 时长型积分使用
        /// </summary>
        private string _deductDate;

        /// <summary>
        /// 折扣客户名
        /// 新增参数(必填)
        /// </summary>
        private string _customName;

        /// <summary>
        /// 商户订单号
        /// </summary>
        private string _orderNumb;

        /// <summary>
        /// Sets the list through the property, so a new wrapper never starts with a null dataItems.
        /// </summary>
        public DORVIRELParkCarOutParm()
        {
            this.dataItems = new List<DORVIRELParkCarOutItem>();
        }

        public List<DORVIRELParkCarOutItem> dataItems
        {
            get { return _dataItems; }
            set { _dataItems = value; }
        }

        /// <summary>
        /// Held as a string, so a rate is kept in whatever text form the caller writes, and no
        /// range check happens here.
        /// </summary>
        public string discountRate
        {
            get { return _discountRate; }
            set { _discountRate = value; }
        }

        /// <summary>
        /// Per the field notes, this and deductDate serve different kinds of deduction; the class
        /// does not stop both being set at once.
        /// </summary>
        public string deductQty
        {
            get { return _deductQty; }
            set { _deductQty = value; }
        }

        public string deductDate
        {
            get { return _deductDate; }
            set { _deductDate = value; }
        }

        /// <summary>
        /// The field note marks this as required, yet it defaults to null and nothing here checks
        /// that it has been set.
        /// </summary>
        public string customName
        {
            get { return _customName; }
            set { _customName = value; }
        }

        public string orderNumb
        {
            get { return _orderNumb; }
            set { _orderNumb = value; }
        }
    }

    /// <summary>
    /// One exit event. Unset strings are null and unset numbers are 0, so a skipped amount reads as
    /// 0.0 rather than missing.
    /// </summary>
    public class DORVIRELParkCarOutItem
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _parkId;

        /// <summary>
        /// OUT-出场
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
        /// 车辆出场时间
        /// </summary>
        private string _outTime;

        /// <summary>
        /// 车辆出场方式(fee-收费结算 free-免费放行)
        /// </summary>
        private string _outMode;

        /// <summary>
        /// 车辆类型
        /// </summary>
        private string _userTypeId;

        /// <summary>
        /// 车辆类型名称
        /// </summary>
        private string _userTypeName;

        /// <summary>
        /// 设备编号
        /// </summary>
        private string _equipmentId;

        /// <summary>
        /// 应收金额
        /// </summary>
        private double _ysMoney;

        /// <summary>
        /// 实收金额
        /// </summary>
        private double _ssMoney;

        /// <summary>
        /// 优惠金额
        /// </summary>
        private double _yhMoney;

        /// <summary>
        /// 豁免金额
        /// </summary>
        private double _hgMoney;

        /// <summary>
        /// 车辆入场时间
        /// </summary>
        private string _parkInId;

        /// <summary>
        /// 操作员编号
        /// </summary>
        private string _operatorId;

        /// <summary>
        /// 是否车位共享
        /// </summary>
        private int _isCarPlaceShare;

        /// <summary>
        /// 共享订单号
        /// </summary>
        private string _shareOrderId;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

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
        /// 卡片编号
        /// </summary>
        private string _cardId;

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

        public string parkId
        {
            get { return _parkId; }
            set { _parkId = value; }
        }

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

        public string outTime
        {
            get { return _outTime; }
            set { _outTime = value; }
        }

        /// <summary>
        /// A free string; nothing here checks that it matches the two modes named on the field or
        /// that free exits carry zero amounts.
        /// </summary>
        public string outMode
        {
            get { return _outMode; }
            set { _outMode = value; }
        }

        public string userTypeId
        {
            get { return _userTypeId; }
            set { _userTypeId = value; }
        }

        public string userTypeName
        {
            get { return _userTypeName; }
            set { _userTypeName = value; }
        }

        public string equipmentId
        {
            get { return _equipmentId; }
            set { _equipmentId = value; }
        }

        /// <summary>
        /// The four amounts are independent doubles that the class never computes from one another.
        /// Being binary floating point, a value such as 0.1 is held only approximately, unlike the
        /// decimal amounts on DORVIRELParkChargeItem.
        /// </summary>
        public double ysMoney
        {
            get { return _ysMoney; }
            set { _ysMoney = value; }
        }

        public double ssMoney
        {
            get { return _ssMoney; }
            set { _ssMoney = value; }
        }

        public double yhMoney
        {
            get { return _yhMoney; }
            set { _yhMoney = value; }
        }

        public double hgMoney
        {
            get { return _hgMoney; }
            set { _hgMoney = value; }
        }

        /// <summary>
        /// A string like the other time fields, stored exactly as given.
        /// </summary>
        public string parkInId
        {
            get { return _parkInId; }
            set { _parkInId = value; }
        }

        public string operatorId
        {
            get { return _operatorId; }
            set { _operatorId = value; }
        }

        /// <summary>
        /// An int, not a bool, defaulting to 0; any integer is kept.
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

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// Stored independently of parkValue; a parkValue given with a parkType other than 0 is
        /// kept, not cleared.
        /// </summary>
        public int parkType
        {
            get { return _parkType; }
            set { _parkType = value; }
        }

        public string parkValue
        {
            get { return _parkValue; }
            set { _parkValue = value; }
        }

        /// <summary>
        /// The class assigns no value of its own, so an unset timestamp reads 0.
        /// </summary>
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public string cardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        /// <summary>
        /// Holds an image identifier only; no image data passes through this class.
        /// </summary>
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
