/*
 * Holds one self-service refund record (card number, amount, state, time, operator, order number
 * and device name). It is loaded from a Hashtable, a data reader row or each row of a DataTable
 * through ConvertEntity. Each column is read in its own try block, so a bad or missing column
 * leaves just that field at its default.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 自助退费记录
	/// </summary>
	[Serializable]
	public class Park_SelfRefund
	{
		private long _autoid;
		private string _cardNo;
		private decimal _refundMoney;
		private int _refundState;
		private DateTime _refundTime;
		private int _operator;
		private string _refundOrder;
        private string _deviceName;

		public Park_SelfRefund()
		{ }
		public Park_SelfRefund(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Park_SelfRefund(System.Data.IDataReader dr)
		{
			Hashtable Add = new Hashtable();
			for (int ii = 0; ii < dr.FieldCount; ii++)
			{
				Add.Add(dr.GetName(ii), dr[ii]);
			}
			ConvertEntity(Add);
		}

		public static IList<Park_SelfRefund> GetList(DataTable dt)
		{
			IList<Park_SelfRefund> list = new List<Park_SelfRefund>();
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName, dt.Rows[ii][dr.ColumnName]);
				}

				list.Add(new Park_SelfRefund(ht));
			}

			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// This is an unboxing cast, so AutoID loads only if the column holds Int64. An int
				// column makes the cast throw, and AutoID stays 0 without any error surfacing.
				_autoid = (long)dr["AutoID"];
			}
			catch { }
			try
			{
				_cardNo = dr["CardNo"].ToString();
			}
			catch { }
			try
			{
				// The amount is parsed from its text form in the current culture. A DBNull becomes
				// "", fails to parse, and leaves RefundMoney at 0.
				_refundMoney = Convert.ToDecimal(dr["RefundMoney"].ToString());
			}
			catch { }
			try
			{
				// A missing or null state leaves 0, which the property's own legend reads as
				// unfinished.
				_refundState = Convert.ToInt32(dr["RefundState"].ToString());
			}
			catch { }
			try
			{
				_refundTime = Convert.ToDateTime(dr["RefundTime"].ToString());
			}
			catch { }
			try
			{
				_operator = Convert.ToInt32(dr["Operator"].ToString());
			}
			catch { }
			try
			{
				_refundOrder = dr["RefundOrder"].ToString();
			}
			catch { }
            try
            {
                // This goes through the DeviceName property rather than the field, with the same
                // effect, since the property is a plain accessor.
                this.DeviceName = dr["DeviceName"].ToString();
            }
            catch { }
		}

		/// <summary>
		/// 主键
		/// </summary>
		public virtual long AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}
        public virtual string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }
        /// <summary>
        /// 退款金额
        /// </summary>
        public virtual decimal RefundMoney
        {
            get { return _refundMoney; }
            set { _refundMoney = value; }
        }
        /// <summary>
        /// 0未完成1完成-1失败
        /// </summary>
        public virtual int RefundState
        {
            get { return _refundState; }
            set { _refundState = value; }
        }
        /// <summary>
        /// 记录时间
        /// </summary>
        public virtual DateTime RefundTime
        {
            get { return _refundTime; }
            set { _refundTime = value; }
        }
		public virtual int Operator
		{
			get { return _operator; }
			set { _operator = value; }
		}
        /// <summary>
        /// 流水
        /// </summary>
         public virtual string RefundOrder
		{
			get { return _refundOrder; }
			set { _refundOrder = value; }
		}
         public string DeviceName { get => _deviceName; set => _deviceName = value; }
    }
}
