/*
 * Holds one discount granted against the record identified by CardInId: a time and/or money
 * reduction, its validity window, codes and a remark. It can be built empty, from a JSON object
 * whose keys are read one by one, or from explicit values. Each path sets RecordType to 1, but
 * they stamp different time fields with the current time.
 */
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System;

namespace tordenia.os.Park.OtherSysDiscount
{
    public class OtherSysDiscountModel
    {
        private long _CardInId;

        public long CardInId
        {
            get { return _CardInId; }
            set { _CardInId = value; }
        }

        private string _CardNo;

        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; }
        }
        private string _CardId;

        public string CardId
        {
            get { return _CardId; }
            set { _CardId = value; }
        }
        private string _VipCardId;

        public string VipCardId
        {
            get { return _VipCardId; }
            set { _VipCardId = value; }
        }
        private int _DiscountTime;

        public int DiscountTime
        {
            get { return _DiscountTime; }
            set { _DiscountTime = value; }
        }
        private decimal _DiscountMoney;

        public decimal DiscountMoney
        {
            get { return _DiscountMoney; }
            set { _DiscountMoney = value; }
        }
        private bool _Used;

        public bool Used
        {
            get { return _Used; }
            set { _Used = value; }
        }
        private string _WorkstationNo;

        public string WorkstationNo
        {
            get { return _WorkstationNo; }
            set { _WorkstationNo = value; }
        }
        private DateTime _OperDateTime;

        public DateTime OperDateTime
        {
            get { return _OperDateTime; }
            set { _OperDateTime = value; }
        }
        private DateTime _CreateDateTime;

        public DateTime CreateDateTime
        {
            get { return _CreateDateTime; }
            set { _CreateDateTime = value; }
        }
        private int _VehicleType;

        public int VehicleType
        {
            get { return _VehicleType; }
            set { _VehicleType = value; }
        }
        private string _OrderNo;

        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }
        private DateTime _ChargeDateTime;

        public DateTime ChargeDateTime
        {
            get { return _ChargeDateTime; }
            set { _ChargeDateTime = value; }
        }
        private DateTime _DiscountStartTime;

        public DateTime DiscountStartTime
        {
            get { return _DiscountStartTime; }
            set { _DiscountStartTime = value; }
        }
        private DateTime _DiscountEndTime;

        public DateTime DiscountEndTime
        {
            get { return _DiscountEndTime; }
            set { _DiscountEndTime = value; }
        }
        private string _ReduceCode;

        public string ReduceCode
        {
            get { return _ReduceCode; }
            set { _ReduceCode = value; }
        }

        private string _ReduceTypeId;

        public string ReduceTypeId
        {
            get { return _ReduceTypeId; }
            set { _ReduceTypeId = value; }
        }

        private int _RecordType;
        public int RecordType
        {
            get { return _RecordType; }
            set { _RecordType = value; }
        }

        private long _CalcId;

        public long CalcId
        {
            get { return _CalcId; }
            set { _CalcId = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// The empty form stamps OperDateTime with the current time and leaves CreateDateTime at
        /// default(DateTime), the reverse of the other two constructors.
        /// </summary>
        public OtherSysDiscountModel()
        {
            this.RecordType = 1;
            this.OperDateTime = DateTime.Now;
        }
        /// <summary>
        /// Each numeric or time key is applied only when it is present and not empty text, so
        /// absent keys leave the defaults 0, 0m and default(DateTime). A null data throws on the
        /// first lookup, and non-numeric text makes the Parse calls throw FormatException.
        /// </summary>
        public OtherSysDiscountModel(long cardInId, string cardNo, string cardId, int vehicleType, JToken data)
        {
            this.CreateDateTime = DateTime.Now;
            this.RecordType = 1;
            this.CardInId = cardInId;
            this.CardNo = cardNo;
            this.CardId = cardId;
            // reduceTime must be integer text; "30" gives a DiscountTime of 30.
            if (data["reduceTime"] != null && data["reduceTime"].ToString() != "")
            {
                this.DiscountTime = int.Parse(data["reduceTime"].ToString());
            }
            if (data["reduceMoney"] != null && data["reduceMoney"].ToString() != "")
            {
                // reduceMoney is an integer count of hundredths: "250" parses to 250, dividing by
                // 100.0 gives the double 2.5, and the conversion yields 2.5m. Text such as "2.5"
                // fails int.Parse.
                this.DiscountMoney = Convert.ToDecimal(int.Parse(data["reduceMoney"].ToString()) / 100.0);
            }
            this.VehicleType = vehicleType;
            if (data["reduceFrom"] != null && data["reduceFrom"].ToString() != "")
            {
                // reduceFrom and reduceTo are millisecond timestamps converted by
                // DateUtil.FromTimestampMs. If either is missing, that end of the window stays at
                // default(DateTime).
                this.DiscountStartTime = DateUtil.FromTimestampMs(long.Parse(data["reduceFrom"].ToString()));
            }
            if (data["reduceTo"] != null && data["reduceTo"].ToString() != "")
            {
                this.DiscountEndTime = DateUtil.FromTimestampMs(long.Parse(data["reduceTo"].ToString()));
            }
            // reduceCode, reduceTypeId and remark are copied whenever the key exists, even as
            // empty text, without the emptiness check used for the numeric keys.
            if (data["reduceCode"] != null)
            {
                this.ReduceCode = data["reduceCode"].ToString();
            }
            if (data["reduceTypeId"] != null)
            {
                this.ReduceTypeId = data["reduceTypeId"].ToString();
            }
            if (data["dataTime"] != null && data["dataTime"].ToString() != "")
            {
                // Without a dataTime key, OperDateTime stays at default(DateTime); unlike in the
                // empty constructor, it is not stamped with the current time.
                this.OperDateTime = DateUtil.FromTimestampMs(long.Parse(data["dataTime"].ToString()));
            }
            if (data["remark"] != null)
            {
                this.Remark = data["remark"].ToString();
            }
        }
        /// <summary>
        /// Copies every value as given with no checks and stamps only CreateDateTime with the
        /// current time. discountMoney is taken as is, without the division by 100 that the JSON
        /// form applies.
        /// </summary>
        public OtherSysDiscountModel(long cardInId, string cardNo, string cardId, int vehicleType, string reduceTypeId, string reduceCode, decimal discountMoney, int discountTime, DateTime discountStartTime, DateTime discountEndTime, DateTime operDateTime, string remark)
        {
            this.CreateDateTime = DateTime.Now;
            this.RecordType = 1;
            this.CardInId = cardInId;
            this.CardNo = cardNo;
            this.CardId = cardId;
            this.DiscountTime = discountTime;
            this.DiscountMoney = discountMoney;
            this.VehicleType = vehicleType;
            this.DiscountStartTime = discountStartTime;
            this.DiscountEndTime = discountEndTime;
            this.ReduceCode = reduceCode;
            this.ReduceTypeId = reduceTypeId;
            this.OperDateTime = operDateTime;
            this.Remark = remark;
        }
    }
}
