/*
 * Turns one row of an operation-log view into an object, by the same route as the other
 * Hashtable-based entities. Reader rows and DataTable rows are first copied into a column-name
 * Hashtable, then ConvertEntity converts each known column on its own. A column that is absent or
 * does not convert leaves only its own field unchanged, so a partial result set still yields an
 * object. The properties are virtual and do no validation.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Marked Serializable, so all its fields, each a string, int or DateTime, take part in binary
    /// serialization.
    /// </summary>
    [Serializable]
    public class vw_Sys_OperLog
	{

        private int _autoid;
        private int _operid;
        private DateTime _operdatetime;
        private String _workstationno;
        /// <summary>
        /// LogID1 is text, while LogID2 and LogID3 are integers, so only LogID1 can hold a value
        /// that is not a plain integer.
        /// </summary>
        private String _logid1;
        private int _logid2;
        private int _logid3;
        private String _description;
        private int _operresult;
        private int _errorid;
        private String _errordesc;
        private String _fullname;
        private String _logtype;
        private String _opername;
        private String _optype;

		public vw_Sys_OperLog()
        {
        }

        public vw_Sys_OperLog(Hashtable dr)
        {
			ConvertEntity(dr);
        }

		/// <summary>
		/// Needs a reader already positioned on a row. Column names must be distinct, or
		/// Hashtable.Add throws before any field is set.
		/// </summary>
		public vw_Sys_OperLog(IDataReader dr)
		{
			Hashtable _ht = new Hashtable();
			for (int i= 0;i<dr.FieldCount;i++)
            {
				_ht.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(_ht);
		}

		/// <summary>
		/// Builds one object per row, in row order; an empty table yields an empty list.
		/// </summary>
		public static IList<vw_Sys_OperLog> GetList(DataTable dt) 
		{
			IList<vw_Sys_OperLog> list = new List<vw_Sys_OperLog>();
			for (int k = 0; k <  dt.Rows.Count ; k++ )
			{
			    Hashtable _ht = new Hashtable();
				foreach (DataColumn _dc in dt.Columns)
                {
				    _ht.Add(_dc.ColumnName,dt.Rows[k][_dc.ColumnName]);
				}
				list.Add(new vw_Sys_OperLog(_ht));
			}
			return list;
		}

        /// <summary>
        /// Does not clear fields first, so on an object that is already filled, a column that fails
        /// keeps the earlier value.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }
            try
            {
                // Goes through the current culture's text form, so fractional seconds are lost. An
                // absent or unparsable value leaves the previous time, which is DateTime.MinValue
                // on a new object.
                _operdatetime = Convert.ToDateTime(dr["OperDateTime"].ToString());
            }
            catch { }
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            try
            {
                _logid1 = dr["LogID1"].ToString();
            }
            catch { }
            try
            {
                _logid2 = Convert.ToInt32(dr["LogID2"].ToString());
            }
            catch { }
            try
            {
                _logid3 = Convert.ToInt32(dr["LogID3"].ToString());
            }
            catch { }
            try
            {
                _description = dr["Description"].ToString();
            }
            catch { }
            try
            {
                // OperResult and ErrorID parse only as plain integers. A DBNull in either leaves 0
                // on a new object, which cannot be told apart from a stored 0.
                _operresult = Convert.ToInt32(dr["OperResult"].ToString());
            }
            catch { }
            try
            {
                _errorid = Convert.ToInt32(dr["ErrorID"].ToString());
            }
            catch { }
            try
            {
                _errordesc = dr["ErrorDesc"].ToString();
            }
            catch { }
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                _logtype = dr["LogType"].ToString();
            }
            catch { }
            try
            {
                _opername = dr["OperName"].ToString();
            }
            catch { }
            try
            {
                // String fields take whatever text ToString yields and do not fail when the key is
                // present. Only a missing key, whose lookup gives null, leaves them unset.
                _optype = dr["OpType"].ToString();
            }
            catch { }
        }

        public virtual int AutoID
        {
            get { return _autoid; }
			set { _autoid = value; } 
		}

        public virtual int OperID
        {
            get { return _operid; }
			set { _operid = value; } 
		}

        public virtual DateTime OperDateTime
        {
            get { return _operdatetime; }
			set { _operdatetime = value; } 
		}

        public virtual String WorkStationNo
        {
            get { return _workstationno; }
			set { _workstationno = value; } 
		}

        public virtual String LogID1
        {
            get { return _logid1; }
			set { _logid1 = value; } 
		}

        public virtual int LogID2
        {
            get { return _logid2; }
			set { _logid2 = value; } 
		}

        public virtual int LogID3
        {
            get { return _logid3; }
			set { _logid3 = value; } 
		}

        public virtual String Description
        {
            get { return _description; }
			set { _description = value; } 
		}

        public virtual int OperResult
        {
            get { return _operresult; }
			set { _operresult = value; } 
		}

        public virtual int ErrorID
        {
            get { return _errorid; }
			set { _errorid = value; } 
		}

        public virtual String ErrorDesc
        {
            get { return _errordesc; }
			set { _errordesc = value; } 
		}

        public virtual String FullName
        {
            get { return _fullname; }
			set { _fullname = value; } 
		}

        public virtual String LogType
        {
            get { return _logtype; }
			set { _logtype = value; } 
		}

        public virtual String OperName
        {
            get { return _opername; }
			set { _opername = value; } 
		}

        public virtual String OpType
        {
            get { return _optype; }
			set { _optype = value; } 
		}
 
	}

}
