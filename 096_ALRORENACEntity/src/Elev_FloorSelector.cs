/*
 * Holds one row of the elevator module table and builds it from data rows by the same route as the
 * controller entity. A reader row, or each DataTable row, is copied into a name-keyed Hashtable
 * and passed to ConvertEntity. Every column converts in its own try block whose exception is
 * swallowed, so a bad or missing column leaves only that one value unset.
 */
using System;
using System.Collections ;
using System.Data ;
using System.Xml.Serialization ;
using System.Collections.Generic ;
namespace ALROREN.AC.Entity
{


	/// <summary>
	/// 电梯模块配置表，锁定参数正确的情况下其它参数可有可能不再用了
	/// </summary>
	[Serializable]
	public class Elev_FloorSelector
	{
        public Elev_FloorSelector()
		{}
        public Elev_FloorSelector(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the row the reader is already positioned on; duplicate column names make
        /// Hashtable.Add throw ArgumentException out of the constructor.
        /// </summary>
        public Elev_FloorSelector(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(htb);
        }

		#region Model
		private int _autoid ;
		private string _controllerno ;
		private int _address ;
		private string _name ;
		private int _coperid ;
		private DateTime _cdatetime ;
		private int _lmoperid ;
		private DateTime _lmdatetime ;
        /// <summary>
        /// Builds one entity per table row, in order; an empty table gives an empty list.
        /// </summary>
        public static IList<Elev_FloorSelector> GetList(DataTable dt)
        {
            IList<Elev_FloorSelector> lst = new List<Elev_FloorSelector>();
            int i = 0;
            while (i < dt.Rows.Count)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lst.Add(new Elev_FloorSelector(dr));
                i++;
            }
            return lst;
        }
        /// <summary>
        /// Unlike the controller entity, this assigns through the virtual properties. A subclass
        /// that overrides a setter therefore sees each value, even during construction, before its
        /// own constructor body has run.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A NULL AutoID becomes an empty string, fails to parse and leaves 0, the same as
                // a row that has no such column.
                this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());

            }
            catch { }
            try
            {
                this.ControllerNo = (string)dr["ControllerNo"];

            }
            catch { }
            try
            {
                this.Address = Convert.ToInt32(dr["Address"].ToString());

            }
            catch { }
            try
            {
                this.Name = (string)dr["Name"];

            }
            catch { }
            try
            {
                this.COperID = Convert.ToInt32(dr["COperID"].ToString());

            }
            catch { }
            try
            {
                // Round-trips through the current culture's default text form, losing fractional
                // seconds; a NULL leaves DateTime.MinValue.
                this.CDateTime = Convert.ToDateTime(dr["CDateTime"].ToString());

            }
            catch { }
            try
            {
                this.LMOperID = Convert.ToInt32(dr["LMOperID"].ToString());

            }
            catch { }
            try
            {
                this.LMDateTime = Convert.ToDateTime(dr["LMDateTime"].ToString());

            }
            catch { }
        }
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		public virtual string ControllerNo
		{
			set{ _controllerno=value;}
			get{return _controllerno;}
		}
		public virtual int Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public virtual string Name
		{
			set{ _name=value;}
			get{return _name;}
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

	}
}
