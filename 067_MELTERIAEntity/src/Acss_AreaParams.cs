/*
 * Holds one row of area parameters and fills it from a Hashtable, an IDataReader or each row of a
 * DataTable. The reader and table paths first copy every column into a Hashtable keyed by column
 * name, then call ConvertEntity. ConvertEntity reads keys by their exact name and sets each field
 * in its own try block, so a missing, null or unparsable value leaves that field at its earlier
 * value without stopping the others. LocationStr and AreaIDSName are never set here and stay as
 * the caller leaves them.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
    /// Entity class for Acss_AreaParams
	/// </summary>
	[Serializable]
	public class Acss_AreaParams
	{
		#region Variables

			private  string _areano ;
			private  int _location ;
			private  int _areaid ;
			private  string _remark ;
			private  int _coperid ;
			private  DateTime _cdatetime ;
			private  int _lmoperid ;
			private  DateTime _lmdatetime ;
            /// <summary>
            /// 支持多个分区
            /// </summary>
            public string LocationStr;
            /// <summary>
            /// 支持多个父亲区域；适用多父分区
            /// </summary>
            private string _areaids;
            /// <summary>
            /// 将各父分区的名称赋到此变量；用于显示各分区名称
            /// </summary>
            public string AreaIDSName = "";
		#endregion

		#region Constructors

			public Acss_AreaParams()
			{
			}

            public Acss_AreaParams(Hashtable dr)
			{
                ConvertEntity(dr);
			}

            public Acss_AreaParams(IDataReader dr)
            {
                // Hashtable.Add throws ArgumentException if the reader returns two columns with
                // the same name, so such a query fails before any field is set.
                Hashtable ht = new Hashtable();
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    ht.Add(dr.GetName(i), dr[i]);
                }
                ConvertEntity(ht);
            }
            public static IList<Acss_AreaParams> GetList(System.Data.DataTable dt)
            {
                IList<Acss_AreaParams> result = new List<Acss_AreaParams>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Hashtable ht = new Hashtable();
                    foreach (System.Data.DataColumn column in dt.Columns)
                    {
                        ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
                    }
                    result.Add(new Acss_AreaParams(ht));
                }

                return result;
            }

            public void ConvertEntity(Hashtable dr)
            {
                // A missing key gives null, and the ToString call then throws, which is swallowed.
                // A DBNull value gives an empty string, so AreaNo becomes "" rather than staying
                // null.
                try { _areano = ((dr["AreaNo"].ToString())); }
                catch { }
                // For numbers, a DBNull becomes "" and Convert.ToInt32 throws FormatException, so
                // the field stays 0 on a new object. A value of 12 passes through as "12" and
                // becomes 12.
                try { _location = (Convert.ToInt32(dr["Location"].ToString())); }
                catch { }
                try { _areaid = (Convert.ToInt32(dr["AreaID"].ToString())); }
                catch { }
                try { _remark = ((dr["Remark"].ToString())); }
                catch { }
                try { _coperid = (Convert.ToInt32(dr["COperID"].ToString())); }
                catch { }
                // The date is parsed from its string form using the current culture, so a DBNull
                // or empty value leaves DateTime.MinValue on a new object.
                try { _cdatetime = (Convert.ToDateTime(dr["CDateTime"].ToString())); }
                catch { }
                try { _lmoperid = (Convert.ToInt32(dr["LMOperID"].ToString())); }
                catch { }
                try { _lmdatetime = (Convert.ToDateTime(dr["LMDateTime"].ToString())); }
                catch { }
                try { 
                    _areaids = ((dr["AreaIDS"].ToString())); 
                }
                catch { }
            }

            #endregion
		#region Public Properties
			
			public virtual string AreaNo 
			{
				get {return _areano;}
				set {_areano= value;}
			}
			
			public virtual int Location 
			{
				get {return _location;}
				set {_location= value;}
			}
			
			public virtual int AreaID 
			{
				get {return _areaid;}
				set {_areaid= value;}
			}
			
			public virtual string Remark 
			{
				get {return _remark;}
				set {_remark= value;}
			}
			
			public virtual int COperID 
			{
				get {return _coperid;}
				set {_coperid= value;}
			}
			
			public virtual DateTime CDateTime 
			{
				get {return _cdatetime;}
				set {_cdatetime= value;}
			}
			
			public virtual int LMOperID 
			{
				get {return _lmoperid;}
				set {_lmoperid= value;}
			}
			
			public virtual DateTime LMDateTime 
			{
				get {return _lmdatetime;}
				set {_lmdatetime= value;}
			}

            public virtual string AreaIDS
            {
                get { return _areaids; }
                set { _areaids = value; }
            }
		#endregion
	}
}
