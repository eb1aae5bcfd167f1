/*
 * Holds one parking lot's identity, location, status codes, feature flags and timestamps, and can
 * compute a signature over itself. Each property is a plain get/set pair over its private field:
 * nothing is validated, converted or derived, and setting one property never changes another.
 * SetSign hands the whole instance to AltevikHelper.GetSign and stores the result in the inherited
 * sign member, so it should run after the other properties have been filled in.
 */
namespace tordenia.os.Custom.Altevik {

    /// <summary>
    /// 停车场信息模型
    /// </summary>
    public class ParkingInfo : SignBase {

        /// <summary>
        /// 社区ID
        /// </summary>
        private string _comId;

        /// <summary>
        /// 停车场ID
        /// </summary>
        private string _parkingLotId;

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string _parkingLotName;

        /// <summary>
        /// 运行状态 0-正常，1-关闭
        /// </summary>
        private int _parkingStatus;

        /// <summary>
        /// 车位数
        /// </summary>
        private int _carCount;

        /// <summary>
        /// 入口数
        /// </summary>
        private int _inEntryCount;

        /// <summary>
        /// 出口数
        /// </summary>
        private int _outEntryCount;

        /// <summary>
        /// 场内免费时间
        /// </summary>
        private long _insideFreeTime;

        /// <summary>
        /// 收费规则备注
        /// </summary>
        private string _billRulesRemark;

        /// <summary>
        /// 区域ID
        /// </summary>
        private string _areaId;

        /// <summary>
        /// 区域名字
        /// </summary>
        private string _areaName;

        /// <summary>
        /// 停车场性质 1-公路停车场，2-住宅停车场
        /// </summary>
        private int _parkingProperty;

        /// <summary>
        /// 停车场类型 1-CT场，2-智慧停车引导,3-反向寻车
        /// </summary>
        private int _parkingType;

        /// <summary>
        /// 详细地址
        /// </summary>
        private string _detailAddress;

        /// <summary>
        /// 经度
        /// </summary>
        private string _longitude;

        /// <summary>
        /// 维度
        /// </summary>
        private string _latitude;

        /// <summary>
        /// 是否支持车位预约
        /// </summary>
        private int _isStallReserve;

        /// <summary>
        /// 是否支持充电桩
        /// </summary>
        private int _isCharingPile;

        /// <summary>
        /// 是否支持室内定位
        /// </summary>
        private int _isIndoorNavigation;

        /// <summary>
        /// 是否支线上车厘子支付
        /// </summary>
        private int _isOnlinePay;

        /// <summary>
        /// 停车场状态最近修改时间 ，用于判断数据是否有改动
        /// </summary>
        private long _ms;

        /// <summary>
        /// 停车场类型 0-无增值业务，1-楚楚乐优惠券业务
        /// </summary>
        private int _ve;


        /// <summary>
        /// Creation time kept as a raw long with no unit enforced by this class; it reads 0 until
        /// something assigns it.
        /// </summary>
        private long _createTime;


        /// <summary>
        /// Update time, also a raw long; setters of other properties do not touch it.
        /// </summary>
        private long _updateTime;


        /// <summary>
        /// Free-text remark kept apart from billRulesRemark; null until assigned.
        /// </summary>
        private string _remark;

        /// <summary>
        /// Like every property below, a null or empty value is stored as given, with no checks.
        /// </summary>
        public string comId {
            get {
                return this._comId;
            }
            set {
                this._comId = value;
            }
        }

        /// <summary>
        /// 停车场ID
        /// </summary>
        public string parkingLotId {
            get {
                return this._parkingLotId;
            }
            set {
                this._parkingLotId = value;
            }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        public string parkingLotName {
            get {
                return this._parkingLotName;
            }
            set {
                this._parkingLotName = value;
            }
        }

        /// <summary>
        /// 运行状态 0-正常，1-关闭
        /// </summary>
        public int parkingStatus {
            // Any int is accepted, so a value outside the two documented codes is kept unchanged
            // and callers have to handle unknown codes themselves.
            get {
                return this._parkingStatus;
            }
            set {
                this._parkingStatus = value;
            }
        }

        /// <summary>
        /// 车位数
        /// </summary>
        public int carCount {
            get {
                return this._carCount;
            }
            set {
                this._carCount = value;
            }
        }

        /// <summary>
        /// 入口数
        /// </summary>
        public int inEntryCount {
            get {
                return this._inEntryCount;
            }
            set {
                this._inEntryCount = value;
            }
        }

        /// <summary>
        /// 出口数
        /// </summary>
        public int outEntryCount {
            get {
                return this._outEntryCount;
            }
            set {
                this._outEntryCount = value;
            }
        }

        /// <summary>
        /// 场内免费时间
        /// </summary>
        public long insideFreeTime {
            // The long is returned exactly as set; no unit conversion happens here.
            get {
                return this._insideFreeTime;
            }
            set {
                this._insideFreeTime = value;
            }
        }

        /// <summary>
        /// 收费规则备注
        /// </summary>
        public string billRulesRemark {
            get {
                return this._billRulesRemark;
            }
            set {
                this._billRulesRemark = value;
            }
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        public string areaId {
            get {
                return this._areaId;
            }
            set {
                this._areaId = value;
            }
        }

        /// <summary>
        /// 区域名字
        /// </summary>
        public string areaName {
            get {
                return this._areaName;
            }
            set {
                this._areaName = value;
            }
        }

        /// <summary>
        /// 停车场性质 1-公路停车场，2-住宅停车场
        /// </summary>
        public int parkingProperty {
            // The documented codes start at 1, so the default 0 of an unset instance matches none
            // of them.
            get {
                return this._parkingProperty;
            }
            set {
                this._parkingProperty = value;
            }
        }

        /// <summary>
        /// 停车场类型 1-CT场，2-智慧停车引导,3-反向寻车
        /// </summary>
        public int parkingType {
            // Same as parkingProperty: an unset instance reads 0, which is not one of the listed
            // types.
            get {
                return this._parkingType;
            }
            set {
                this._parkingType = value;
            }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string detailAddress {
            get {
                return this._detailAddress;
            }
            set {
                this._detailAddress = value;
            }
        }

        /// <summary>
        /// 经度
        /// </summary>
        public string longitude {
            // Coordinates are kept as strings, so no numeric parsing or range check happens here
            // and an unparsable value passes through unchanged.
            get {
                return this._longitude;
            }
            set {
                this._longitude = value;
            }
        }

        /// <summary>
        /// 维度
        /// </summary>
        public string latitude {
            get {
                return this._latitude;
            }
            set {
                this._latitude = value;
            }
        }

        /// <summary>
        /// 是否支持车位预约
        /// </summary>
        public int isStallReserve {
            // The yes/no flags here and below are ints rather than bools, so they can carry values
            // other than 0 and 1; an unset flag reads 0.
            get {
                return this._isStallReserve;
            }
            set {
                this._isStallReserve = value;
            }
        }

        /// <summary>
        /// 是否支持充电桩
        /// </summary>
        public int isCharingPile {
            get {
                return this._isCharingPile;
            }
            set {
                this._isCharingPile = value;
            }
        }

        /// <summary>
        /// 是否支持室内定位
        /// </summary>
        public int isIndoorNavigation {
            get {
                return this._isIndoorNavigation;
            }
            set {
                this._isIndoorNavigation = value;
            }
        }

        /// <summary>
        /// 是否支线上车厘子支付
        /// </summary>
        public int isOnlinePay {
            get {
                return this._isOnlinePay;
            }
            set {
                this._isOnlinePay = value;
            }
        }

        /// <summary>
        /// 停车场状态最近修改时间 ，用于判断数据是否有改动
        /// </summary>
        public long ms {
            // No setter in this class refreshes ms, so code that changes other fields must also
            // update ms itself for the change check to notice.
            get {
                return this._ms;
            }
            set {
                this._ms = value;
            }
        }

        /// <summary>
        /// 停车场类型 0-无增值业务，1-楚楚乐优惠券业务
        /// </summary>
        public int ve {
            // 0 is both the default of a new instance and the documented code for no value-added
            // business, so an unset ve reads as that case.
            get {
                return this._ve;
            }
            set {
                this._ve = value;
            }
        }

        public long createTime {
            get {
                return this._createTime;
            }
            set {
                this._createTime = value;
            }
        }

        public long updateTime {
            get {
                return this._updateTime;
            }
            set {
                this._updateTime = value;
            }
        }

        public string remark {
            get {
                return this._remark;
            }
            set {
                this._remark = value;
            }
        }

        public override void SetSign() {
            // The result replaces any previous sign, so calling again after a property change
            // recomputes it from the instance as it is then.
            this.sign = AltevikHelper.GetSign(this, true);
        }
    }
}
