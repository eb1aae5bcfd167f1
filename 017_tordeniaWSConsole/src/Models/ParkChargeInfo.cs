/*
 * A plain data holder for one parking charge record: vehicle, entry and calculation times, total
 * and receivable amounts as whole numbers, time lengths, an external record id, discount details
 * and extra text. Each property only reads or writes its backing field, with no validation,
 * conversion or events.
 */
using System;
using System.Collections.Generic;

namespace tordenia.WSConsole.Models
{
    /// <summary>
    /// No property checks another, so nothing keeps calculatedCount from exceeding totalCount or
    /// startTime from coming before enterTime.
    /// </summary>
    public class ParkChargeInfo
    {
        /// <summary>
        /// 停车场记录 ID
        /// </summary>
        private string _parkId;

        /// <summary>
        /// 车牌号码
        /// </summary>
        private string _carNo;

        /// <summary>
        /// 车辆入场时间
        /// </summary>
        private System.DateTime _enterTime;

        /// <summary>
        /// 总金额
        /// </summary>
        private long _totalCount;

        /// <summary>
        /// 应收金额
        /// </summary>
        private long _calculatedCount;

        /// <summary>
        /// 计算时间
        /// </summary>
        private System.DateTime _startTime;

        /// <summary>
        /// 第三方停车场记录 ID
        /// </summary>
        private string _refparkingRecordId;

        /// <summary>
        /// 优惠详情
        /// </summary>
        private System.Collections.Generic.List<ParkingDiscountDetail> _chargeDetails;

        /// <summary>
        /// 计费时长
        /// </summary>
        private long _chargingTimeLength;

        /// <summary>
        /// 停车时长
        /// </summary>
        private long _parkingTimeLength;

        /// <summary>
        /// 额外信息
        /// </summary>
        private string _extra;

        /// <returns>停车场记录 ID</returns>
        /// <summary>
        /// 停车场记录 ID
        /// </summary>
        public string parkId
        {
            // Returns null until it is set.
            get
            {
                return this._parkId;
            }

            set
            {
                this._parkId = value;
            }
        }

        /// <returns>车牌号码</returns>
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string carNo
        {
            get
            {
                return this._carNo;
            }

            set
            {
                this._carNo = value;
            }
        }

        /// <returns>车辆入场时间</returns>
        /// <summary>
        /// 车辆入场时间
        /// </summary>
        public System.DateTime enterTime
        {
            // An unset entry time reads as DateTime.MinValue, not null.
            get
            {
                return this._enterTime;
            }

            set
            {
                this._enterTime = value;
            }
        }

        /// <returns>总金额</returns>
        /// <summary>
        /// 总金额
        /// </summary>
        public long totalCount
        {
            // A long, so amounts are whole numbers of whatever unit the producer uses.
            get
            {
                return this._totalCount;
            }

            set
            {
                this._totalCount = value;
            }
        }

        /// <returns>应收金额</returns>
        /// <summary>
        /// 应收金额
        /// </summary>
        public long calculatedCount
        {
            get
            {
                return this._calculatedCount;
            }

            set
            {
                this._calculatedCount = value;
            }
        }

        /// <returns>计算时间</returns>
        /// <summary>
        /// 计算时间
        /// </summary>
        public System.DateTime startTime
        {
            // Like enterTime, this reads as DateTime.MinValue until it is assigned.
            get
            {
                return this._startTime;
            }

            set
            {
                this._startTime = value;
            }
        }

        /// <returns>第三方停车场记录 ID</returns>
        /// <summary>
        /// 第三方停车场记录 ID
        /// </summary>
        public string refparkingRecordId
        {
            get
            {
                return this._refparkingRecordId;
            }

            set
            {
                this._refparkingRecordId = value;
            }
        }

        /// <returns>优惠详情</returns>
        /// <summary>
        /// 优惠详情
        /// </summary>
        public System.Collections.Generic.List<ParkingDiscountDetail> chargeDetails
        {
            // Returns the stored list itself, so a caller that adds to it changes this object; it
            // is null until assigned.
            get
            {
                return this._chargeDetails;
            }

            set
            {
                // Stores the given reference without copying, so later changes to that list show
                // through this property.
                this._chargeDetails = value;
            }
        }

        /// <returns>计费时长</returns>
        /// <summary>
        /// 计费时长
        /// </summary>
        public long chargingTimeLength
        {
            get
            {
                // Kept apart from parkingTimeLength; nothing here ties the two values together.
                return this._chargingTimeLength;
            }

            set
            {
                this._chargingTimeLength = value;
            }
        }

        /// <returns>停车时长</returns>
        /// <summary>
        /// 停车时长
        /// </summary>
        public long parkingTimeLength
        {
            get
            {
                return this._parkingTimeLength;
            }

            set
            {
                this._parkingTimeLength = value;
            }
        }

        /// <returns>额外信息</returns>
        /// <summary>
        /// 额外信息
        /// </summary>
        public string extra
        {
            get
            {
                // Free text, stored and returned unchanged.
                return this._extra;
            }

            set
            {
                this._extra = value;
            }
        }
    }
}
