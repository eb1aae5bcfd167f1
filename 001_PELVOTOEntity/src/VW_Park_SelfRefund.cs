/*
 * Holds one row of a self-service refund view: card number, refund amount, state and time,
 * operator ID and name, refund order number, workstation, charge time and device name. The reader
 * and DataTable paths copy columns into a Hashtable keyed by column name and pass it to
 * ConvertEntity. ConvertEntity fills each field in its own try block, so a failing column leaves
 * only that field unchanged. DeviceName is an auto-property and is filled last, after all the
 * backing fields.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    ///自助退款 : 视图
    ///</summary>
  [Serializable]
    public class VW_Park_SelfRefund
	{
		// 注释：字段属性

		private long _autoid;
		private string _cardNo;
		private decimal _refundMoney;
		private int _refundState;
		private DateTime _refundTime;
		private int _operators;
		private string _operName;
		private string _refundOrder;
		private string _workStationNo;
		private DateTime _chargeTime;
		
		/// <summary>
        ///构造函数
        /// </summary>
		public VW_Park_SelfRefund()
		{
		}

		/// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">HashTable的参数</param>
		public VW_Park_SelfRefund(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public VW_Park_SelfRefund(System.Data.IDataReader dr)
		{
			// Reads only the reader's current row. A repeated column name makes Add throw outside
			// any catch.
			Hashtable ht = new Hashtable();
				
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i),dr[i]);
			}

			ConvertEntity(ht);
		}

		/// <summary>
        /// 注释:根据DataTable初始化对象列表
        /// </summary>
        /// <param name="dt">DataTable的参数</param>
		public static IList<VW_Park_SelfRefund> GetList(DataTable dt)
        {
			IList<VW_Park_SelfRefund> entyList = new List<VW_Park_SelfRefund>();

			// One object is built per row; an empty table gives an empty list.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();

				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName,dt.Rows[i][dr.ColumnName]);
				}

                entyList.Add(new VW_Park_SelfRefund(ht));
			}

			return entyList;
		}

		///注释：实体转换函数
		public  void ConvertEntity(Hashtable dr)
		{
			try
            {
                // Unboxing cast: only a boxed Int64 succeeds. A boxed Int32 or a DBNull leaves
                // AutoID at 0.
                _autoid = (Int64)dr["AutoID"];
            }
            catch
            {
            }
            try
            {
                _cardNo = dr["CardNo"].ToString();
            }
            catch
            {
            }
            try
            {
                // Parsed from the string form using the current culture, so "12.50" gives 12.50m
                // where the decimal separator is a period. A NULL gives "", which throws and
                // leaves 0.
                _refundMoney = Convert.ToDecimal(dr["RefundMoney"].ToString());
            }
            catch
            {
            }
            try
            {
                // A value "1" yields 1, and a NULL leaves 0.
                _refundState = Convert.ToInt32(dr["RefundState"].ToString());
            }
            catch
            {
            }
            try
            {
                _refundTime = Convert.ToDateTime(dr["RefundTime"].ToString());
            }
            catch
            {
            }
            try
            {
                // The column is named Operator while the property is Operators, so a source must
                // supply the singular name.
                _operators = Convert.ToInt32(dr["Operator"].ToString());
            }
            catch
            {
            }
            try
            {
                _operName = dr["OperName"].ToString();
            }
            catch
            {
            }
            try
            {
                _refundOrder = dr["RefundOrder"].ToString();
            }
            catch
            {
            }
            try
            {
                _workStationNo = dr["WorkStationNo"].ToString();
            }
            catch
            {
            }
            try
            {
                // Same rule as RefundTime: an empty or missing value leaves DateTime.MinValue on a
                // new object.
                _chargeTime = Convert.ToDateTime(dr["ChargeTime"].ToString());
            }
            catch
            {
            }

            try
            {
                // Set through the auto-property. A missing key throws on ToString and leaves
                // DeviceName null; a DBNull gives an empty string.
                DeviceName = dr["DeviceName"].ToString();
            }
            catch
            {

            }
		}



	  	#region Get Set  方法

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

        public virtual decimal RefundMoney
        {
            get { return _refundMoney; }
            set { _refundMoney = value; }
        }

        public virtual int RefundState
        {
            get { return _refundState; }
            set { _refundState = value; }
        }

        public virtual DateTime RefundTime
        {
            get { return _refundTime; }
            set { _refundTime = value; }
        }

        public virtual int Operators
        {
            get { return _operators; }
            set { _operators = value; }
        }

        public virtual string OperName
        {
            get { return _operName; }
            set { _operName = value; }
        }

        public virtual string RefundOrder
        {
            get { return _refundOrder; }
            set { _refundOrder = value; }
        }

        public virtual string WorkStationNo
        {
            get { return _workStationNo; }
            set { _workStationNo = value; }
        }

        public virtual DateTime ChargeTime
        {
            get { return _chargeTime; }
            set { _chargeTime = value; }
        }

        /// <summary>
        /// An auto-property with no explicit backing field, unlike the other members.
        /// </summary>
        public string DeviceName { get; set; }
		#endregion
	}
}
