/*
 * Builds a payment record from one of two park deal models and fills the remaining values from
 * BravotraConfig. Each From method sets every property, so a single instance can be filled by
 * either method and fully overwritten. Times are stored as DateTime.Ticks, in 100-nanosecond units
 * since 0001-01-01. Any time a payment type does not use is sent as 0. The class carries no
 * serialization attributes, so any serializer sees the lower-case property names exactly as
 * written.
 */
using tordenia.os.Park.Deal;
using System;

namespace tordenia.os.Custom.Bravotra {
    /**
     * 缴费信息
     */
    public class BravotraPaymentReq {


        /**
         * 缴费UUID
         */
        private String _payUuid;

        /**
         * 操作类型	Integer	0-添加；1-更新;2-删除
         */
        private int _operatiorType;

        /**
         * 车场编号
         */
        private String _orgUuid;

        /**
         * 收费对象UUID 散客编号，车位编号
         */
        private String _certificateReleaseUuid;

        /**
         * 车场UUID
         */
        private String _parkingUuid;

        /**
         * 识别车牌
         */
        private String _regAutoPlate;

        /**
         * 缴费类型
         */
        private int _payTypeValue;

        /**
         * 缴费类型名称
         */
        private String _payTypeText;

        /**
         * 缴费金额
         */
        private Decimal _totalMoney;

        /**
         * 实缴金额
         */
        private Decimal _actualMoney;

        /**
         * 缴费时间
         */
        private long _tollTime;

        /**
         * 缴费有效起时时间
         */
        private long _effectiveBTime;

        /**
         * 缴费有效止时时间 月租产生的数据有效止时时间为空
         */
        private long _effectiveEtime;

        /**
         * 包月租赁开始时间
         */
        private long _monthlyRentBTime;

        /**
         * 包月租赁截止时间
         */
        private long _monthlyRentETime;

        /**
         * 操作人员UUID
         */
        private String _operUuid;

        /**
         * 操作人员姓名
         */
        private String _operName;

        /**
         * 厂家编码
         */
        private String _factoryCode;

        /**
         * 数据来源数据来源格式（厂商编码+车场编码_车场编码）
         */
        private String _dataSource;

        /// <summary>
        /// Each property reads and writes its underscore-prefixed field directly, with no
        /// conversion.
        /// </summary>
        public string payUuid {
            get { return this._payUuid; }
            set { this._payUuid = value; }
        }

        public int operatiorType {
            get { return this._operatiorType; }
            set { this._operatiorType = value; }
        }

        public string orgUuid {
            get { return this._orgUuid; }
            set { this._orgUuid = value; }
        }

        public string certificateReleaseUuid {
            get { return this._certificateReleaseUuid; }
            set { this._certificateReleaseUuid = value; }
        }

        public string parkingUuid {
            get { return this._parkingUuid; }
            set { this._parkingUuid = value; }
        }

        public string regAutoPlate {
            get { return this._regAutoPlate; }
            set { this._regAutoPlate = value; }
        }

        public int payTypeValue {
            get { return this._payTypeValue; }
            set { this._payTypeValue = value; }
        }

        public string payTypeText {
            get { return this._payTypeText; }
            set { this._payTypeText = value; }
        }

        public Decimal totalMoney {
            get { return this._totalMoney; }
            set { this._totalMoney = value; }
        }

        public Decimal actualMoney {
            get { return this._actualMoney; }
            set { this._actualMoney = value; }
        }

        public long tollTime {
            get { return this._tollTime; }
            set { this._tollTime = value; }
        }

        public long effectiveBTime {
            get { return this._effectiveBTime; }
            set { this._effectiveBTime = value; }
        }

        public long effectiveEtime {
            get { return this._effectiveEtime; }
            set { this._effectiveEtime = value; }
        }

        public long monthlyRentBTime {
            get { return this._monthlyRentBTime; }
            set { this._monthlyRentBTime = value; }
        }

        public long monthlyRentETime {
            get { return this._monthlyRentETime; }
            set { this._monthlyRentETime = value; }
        }

        public string operUuid {
            get { return this._operUuid; }
            set { this._operUuid = value; }
        }

        public string operName {
            get { return this._operName; }
            set { this._operName = value; }
        }

        public string factoryCode {
            get { return this._factoryCode; }
            set { this._factoryCode = value; }
        }

        public string dataSource {
            get { return this._dataSource; }
            set { this._dataSource = value; }
        }

        /// <summary>
        /// Maps a monthly-rent payment. The amounts are copied unchanged. The rental expiry goes
        /// into monthlyRentETime, while the effective window keeps only a start time.
        /// </summary>
        public void FromMonthlyPaymentModel(MonthlyPaymentModel model) {
            // Both UUIDs are built from BravotraConfig.ParkId: this one with the payment's SeqNo, the
            // next one with the card number.
            this.payUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.SeqNo);
            // Both From methods send operation type 0, so callers that need an update or a delete
            // must overwrite it afterwards.
            this.operatiorType = 0;
            this.orgUuid = BravotraConfig.ParkOrgGuuid;
            this.certificateReleaseUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.CardNo);

            // Blank strings, not null, go out for the parking UUID and the operator fields.
            this.parkingUuid = "";

            this.regAutoPlate = model.LicensePlate;

            // The numeric type and its text label travel as a pair: 2 here, 3 for recharge. Change
            // both together.
            this.payTypeValue = 2;
            this.payTypeText = "月租缴费";

            this.totalMoney = model.Receivable;
            this.actualMoney = model.Paicl;

            // Ticks turns the payment time into a long; for example, one second after 0001-01-01
            // gives 10000000.
            this.tollTime = model.PayDateTime.Ticks;
            // A null start time falls back to default(DateTime), whose Ticks is 0. A missing start
            // therefore looks the same as an unused time.
            this.effectiveBTime = model.StartDateTime.GetValueOrDefault().Ticks;
            this.effectiveEtime = 0;
            this.monthlyRentBTime = 0;
            this.monthlyRentETime = model.CurExpiry.Ticks;

            this.operUuid = "";
            this.operName = "";
            this.factoryCode = BravotraConfig.FactoryCode;
            this.dataSource = BravotraConfig.FactoryName;
        }

        /// <summary>
        /// Maps a stored-value recharge. It has no validity window, so all four effective and rent
        /// times are 0, and only tollTime carries a time.
        /// </summary>
        public void FromRechargeModel(RechargeModel model) {
            this.payUuid = BravotraUtil.GetGuidById(BravotraConfig.ParkId, model.SeqNo);
            this.operatiorType = 0;
            this.orgUuid = BravotraConfig.ParkOrgGuuid;
            this.certificateReleaseUuid = BravotraUtil.GetGuidByNo(BravotraConfig.ParkId, model.CardNo);

            this.parkingUuid = "";

            this.regAutoPlate = model.LicensePlate;

            this.payTypeValue = 3;
            this.payTypeText = "储值缴费";

            // Both amounts take the same value, RealAmount divided by 100 before conversion (5000
            // gives 50). Total and actual money therefore always match for a recharge.
            this.totalMoney = Convert.ToDecimal(model.RealAmount / 100);
            this.actualMoney = Convert.ToDecimal(model.RealAmount / 100);

            // The recharge date, not a payment date, becomes the toll time.
            this.tollTime = model.RechargeDate.Ticks;
            this.effectiveBTime = 0;
            this.effectiveEtime = 0;
            this.monthlyRentBTime = 0;
            this.monthlyRentETime = 0;

            this.operUuid = "";
            this.operName = "";
            this.factoryCode = BravotraConfig.FactoryCode;
            this.dataSource = BravotraConfig.FactoryName;
        }
    }
}
