/*
 * Holds one row of charge figures (workstation, operator, work and exchange dates, charge item
 * type, park time, two counts, price, amount, remark and two names). The figures are copied from
 * the current row of an IDataReader in the constructor. After that, the properties only read and
 * write their private fields, and nothing recomputes or checks them. A column that is missing or
 * fails to convert leaves its property at the type default: null for strings, 0 for numbers.
 * Callers therefore cannot tell a missing value from a real zero.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    public class GetChargeByOperIdAndWsNo
    {
        private string _WorkStationNo;

        private int _OperId;

        private string _WorkDate;

        private string _ExchangeDate;

        private string _ChargeItemType;

        private decimal _ParkTime;

        private decimal _Count1;

        private int _Count2;

        private int _Price;

        private decimal _Amount;

        private string _Remark;

        private string _OperName;
        private string _FullName;

        /// <summary>
        /// The caller must already have advanced the reader onto a row. Each column is read by name
        /// inside its own try/catch, so one failing column neither stops the others nor reaches the
        /// caller. Every value goes through ToString first and then through Convert, which parses
        /// it with the current culture.
        /// </summary>
        public GetChargeByOperIdAndWsNo(IDataReader dr)
        {
            try
            {
                this.WorkStationNo = dr["WorkStationNo"].ToString();
            }
            catch
            {
            }
            try
            {
                // A database NULL arrives as DBNull, whose text is empty, so Convert.ToInt32("")
                // throws FormatException and OperID stays 0.
                this.OperID =Convert.ToInt32( dr["OperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Both date columns are kept as the text ToString produced, so their format
                // follows the value's type and the current culture rather than a fixed pattern.
                this.WorkDate = dr["WorkDate"].ToString();
            }
            catch
            {
            }
            try
            {
                this.ExchangeDate =  dr["ExchangeDate"].ToString();
            }
            catch
            {
            }
            try
            {
                this.ChargeItemType = dr["ChargeItemType"].ToString();
            }
            catch
            {
            }
            try
            {
                this.ParkTime = Convert.ToDecimal(dr["ParkTime"].ToString());
            }
            catch
            {
            }
            try
            {
                this.Count1 = Convert.ToDecimal(dr["Count1"].ToString());
            }
            catch
            {
            }
            try
            {
                this.Count2 = Convert.ToInt32(dr["Count2"].ToString());
            }
            catch
            {
            }
            try
            {
                // Price and Count2 are ints parsed from text. A value whose text is "12.50" fails
                // to parse and leaves Price at 0, while Amount and Count1 are decimals and would
                // keep 12.50.
                this.Price = Convert.ToInt32(dr["Price"].ToString());
            }
            catch
            {
            }
            try
            {
                this.Amount =Convert.ToDecimal(dr["Amount"].ToString());
            }
            catch
            {
            }
            try
            {
                this.Remark = dr["Remark"].ToString();
            }
            catch
            {
            }
            try
            {
                this.OperName = dr["OperName"].ToString();
            }
            catch
            {
            }
            try
            {
                this.FullName = dr["FullName"].ToString();
            }
            catch
            {
            }
        }
        public string WorkStationNo
        {
            get { return _WorkStationNo; }
            set { _WorkStationNo = value; }
        }

        public int OperID
        {
            get { return _OperId; }
            set { _OperId = value; }
        }

        public string WorkDate
        {
            get { return _WorkDate; }
            set { _WorkDate = value; }
        }

        public string ExchangeDate
        {
            get { return _ExchangeDate; }
            set { _ExchangeDate = value; }
        }
        public string ChargeItemType
        {
            get { return _ChargeItemType; }
            set { _ChargeItemType = value; }
        }
        public decimal ParkTime
        {
            get { return _ParkTime; }
            set { _ParkTime = value; }
        }
        public decimal Count1
        {
            get { return _Count1; }
            set { _Count1 = value; }
        }
        public int Count2
        {
            get { return _Count2; }
            set { _Count2 = value; }
        }
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        public string OperName
        {
            get { return _OperName; }
            set { _OperName = value; }
        }
        public string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }
    }
}
