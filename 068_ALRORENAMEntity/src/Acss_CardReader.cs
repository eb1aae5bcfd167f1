/*
 * Holds one card-reader row as plain properties and fills it from a data source keyed by column
 * name. The IDataReader constructor and GetList both turn a row into a Hashtable of column name to
 * value and hand it to ConvertEntity, which copies each known column into its backing field. Each
 * column is converted on its own, so a missing key or a value that will not convert leaves only
 * that field at its default while the rest still load.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	/// Acss_CardReader:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Acss_CardReader
	{
		/// <summary>
		/// Leaves every field at its type default (null strings, 0, false, DateTime.MinValue) for
		/// callers that set the properties themselves.
		/// </summary>
		public Acss_CardReader()
		{}
		#region Model
		private string _cardreaderno;
		private int _deviceid;
		private string _workstationno;
		private int _commtype;
		private string _channel;
		private string _address;
		private int _readertype;
		private bool _autosend;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		public virtual string CardReaderNo
		{
			set{ _cardreaderno=value;}
			get{return _cardreaderno;}
		}
		public virtual int DeviceID
		{
			set{ _deviceid=value;}
			get{return _deviceid;}
		}
		public virtual string WorkStationNo
		{
			set{ _workstationno=value;}
			get{return _workstationno;}
		}
		public virtual int CommType
		{
			set{ _commtype=value;}
			get{return _commtype;}
		}
		public virtual string Channel
		{
			set{ _channel=value;}
			get{return _channel;}
		}
		public virtual string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public virtual int ReaderType
		{
			set{ _readertype=value;}
			get{return _readertype;}
		}
		public virtual bool AutoSend
		{
			set{ _autosend=value;}
			get{return _autosend;}
		}
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model

        /// <summary>
        /// Keys must match the column names exactly, because a default Hashtable compares keys
        /// case-sensitively; a key spelled cardreaderno would not fill CardReaderNo.
        /// </summary>
        public Acss_CardReader(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so the caller must already have called Read; this
        /// constructor neither advances nor closes the reader. Hashtable.Add throws if the result
        /// set has two columns with the same name.
        /// </summary>
        public Acss_CardReader(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable list = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                list.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(list);
        }

        /// <summary>
        /// Builds one entity per row in row order and copies every column of the table into a fresh
        /// Hashtable for each row; an empty table yields an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_CardReader> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_CardReader> list
                        = new System.Collections.Generic.List<Acss_CardReader>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable dr = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    dr.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Acss_CardReader(dr));
            }
            return list;
        }

        /// <summary>
        /// Each assignment has its own try so that one bad column does not stop the rest. A missing
        /// key gives null, whose ToString throws and is swallowed. A database null prints as an
        /// empty string, which text fields keep as their value but which makes Convert.ToInt32
        /// throw, leaving the numeric field unchanged.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                _cardreaderno = dr["CardReaderNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _deviceid = System.Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch
            {
            }
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _commtype = System.Convert.ToInt32(dr["CommType"].ToString());
            }
            catch
            {
            }
            try
            {
                _channel = dr["Channel"].ToString();
            }
            catch
            {
            }
            try
            {
                _address = dr["Address"].ToString();
            }
            catch
            {
            }
            try
            {
                _readertype = System.Convert.ToInt32(dr["ReaderType"].ToString());
            }
            catch
            {
            }
            try
            {
                // Convert.ToBoolean accepts only the text True or False, in any case. A bool read
                // from the database prints as True or False, but a numeric 1 fails and leaves
                // AutoSend unchanged (false on a new object).
                _autosend = System.Convert.ToBoolean(dr["AutoSend"].ToString());
            }
            catch
            {
            }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch
            {
            }
            try
            {
                _coperid = System.Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // The date is converted to text and then parsed back, so the parse uses the
                // current culture's date format.
                _cdatetime = System.Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = System.Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = System.Convert.ToDateTime(dr["LMDateTime"].ToString());
            }

            catch
            {
            }
        }
	}
}
