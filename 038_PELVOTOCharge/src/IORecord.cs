/*
 * Represents one entry/exit visit together with its payments. Payments are kept sorted by payment
 * time, so the last element is the latest payment. Park duration, paid duration and paid end time
 * are derived from InTime, OutTime and that latest payment. Records compare by entry time. The
 * Computed flag lets the start-time handlers count each record once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace PELVOTO.Charge
{
    public class IORecord : IComparable<IORecord>
    {
        /// <summary>
        /// Sorted ascending by PayDateTime. AddPayRecord is the only way entries get in.
        /// </summary>
        List<PayRecord> _payRecords;

        public IEnumerable<PayRecord> PayRecords
        {
            get { return _payRecords; }
        }

        public PayRecord Current
        {
            get
            {
                // Last() throws InvalidOperationException when there are no payments, so check
                // HasPayed first.
                return _payRecords.Last();
            }
        }

        public IORecord()
        {
            this._payRecords = new List<PayRecord>();
        }

        public string GroupId { get; set; }

        /// <summary>
        /// 记录号
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 所属区域
        /// </summary>
        public int AreaId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 卡材质
        /// </summary>
        public int CardMaterial { get; set; }
        /// <summary>
        ///  进场时间
        /// </summary>
        public DateTime InTime { get; set; }
        /// <summary>
        /// 出场时间 
        /// </summary>
        public DateTime? OutTime { get; set; }

        /// <summary>
        /// 停车时间
        /// </summary>
        public TimeSpan ParkTimeSpan
        {
            get
            {
                // An open visit has no park duration. Callers must branch on OutTime, as
                // ComputePayedRecordHandler does.
                if (!OutTime.HasValue) throw new Exception("没有对应的出场时间");
                return OutTime.Value - InTime;
            }
        }
        /// <summary>
        /// 出场当前计费车牌
        /// </summary>
        public string LicensePlate { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public Area Area { get; set; }

        /// <summary>
        /// 总缴费金额
        /// </summary>
        public decimal Amount
        {
            get { return _payRecords.Sum(i => i.PayAmount); }
        }

        /// <summary>
        /// 有序插入
        /// </summary>
        /// <param name="record"></param>
        public void AddPayRecord(PayRecord record)
        {
            // BinarySearch uses PayRecord.CompareTo, which compares PayDateTime only. A
            // non-negative result means a payment with the same time already exists, so the new
            // record is silently dropped. Otherwise the bitwise complement gives the insertion
            // point that keeps the list sorted.
            var idx = this._payRecords.BinarySearch(record);
            if (idx < 0)
            {
                this._payRecords.Insert(~idx, record);
            }
        }

        /// <summary>
        /// 缴费
        /// </summary>
        public TimeSpan ChargeTimeSpan
        {
            get
            {
                // Sums the park duration recorded at each payment. Zero when there are no
                // payments.
                var span = TimeSpan.Zero;
                foreach (var item in this._payRecords)
                {
                    span += item.PayParkSpan;
                }
                return span;
            }
        }

        /// <summary>
        /// 已缴费时间
        /// </summary>
        public TimeSpan ParkSpanPayed
        {
            get
            {
                var span = TimeSpan.Zero;
                if (_payRecords.Count > 0)
                {
                    // Measures from entry to the latest payment. For example, entry 08:00 and last
                    // payment 10:30 give 2h30m. With no payments the result is zero.
                    span = _payRecords.Last().PayDateTime - InTime;
                }
                return span;
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime CalcEndDateTime
        {
            get
            {
                if (!HasPayed) throw new Exception("还未付过款");
                // Throws when there are no payments. Value also throws if the latest payment has
                // no CalcEndTime.
                return _payRecords.Last().CalcEndTime.Value;
            }
        }

        public bool HasPayed
        {
            get { return _payRecords.Count > 0; }
        }

        /// <summary>
        /// Orders visits by entry time only, so visits with equal InTime compare as equal.
        /// </summary>
        public int CompareTo(IORecord other)
        {
            return this.InTime.CompareTo(other.InTime);
        }

        /// <summary>
        /// 计算是否计算过
        /// </summary>
        internal Boolean Computed { get; set; }
    }
}
