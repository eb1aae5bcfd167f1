/*
 * Holds one row as a serializable object with a property per column, mostly strings and bool
 * flags. A Hashtable, the current row of an IDataReader, or each DataTable row through GetList all
 * feed ConvertEntity. That method reads each column in its own try block, so failures leave fields
 * untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
	public class Pub_AudioCheck2
	{
		public Pub_AudioCheck2()
		{}

public Pub_AudioCheck2(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Pub_AudioCheck2(IDataReader dr)
		{
			Hashtable drr = new Hashtable(); 
			for (int i = 0; i < dr.FieldCount; i++)
			{
				drr.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(drr);
		}

        public static IList<Pub_AudioCheck2> GetList(DataTable dt)
        {
            IList<Pub_AudioCheck2> list = new List<Pub_AudioCheck2>();
            for (int rowindex = 0; rowindex < dt.Rows.Count; rowindex++)
            {
                Hashtable newht = new Hashtable(); 
				foreach (DataColumn dr in dt.Columns)
				{
					newht.Add(dr.ColumnName, dt.Rows[rowindex][dr.ColumnName]);
				}
				list.Add(new Pub_AudioCheck2(newht));
            }
            return list;
        }

		public void ConvertEntity(Hashtable dr) 
		{
				try
				{
					// The key is AutoId with a lower-case d; keys must match exactly, so a column
					// spelled AutoID is not picked up here.
					_autoid = Convert.ToInt32(dr["AutoId"].ToString());
				}
				catch{}
			
				try
				{
					// String columns are cast, not converted. A DBNull throws and is caught, and
					// any non-string value such as a number fails the same way, so the field stays
					// null on a new object.
					_audiono = (string)dr["AudioNo"];
				}
				catch{}
			
				try
				{
					_checkportno = (string)dr["CheckPortNo"];
				}
				catch{}
			
				try
				{
					// DBNull gives an empty string that fails parsing, so a NULL CheckPerson reads
					// as 0.
					_checkperson = Convert.ToInt32(dr["CheckPerson"].ToString());
				}
				catch{}
			
				try
				{
					_checkmemo = (string)dr["CheckMemo"];
				}
				catch{}
			
				try
				{
					// Only true or false text, in any case, parses; a numeric flag such as 1 or 0
					// leaves the field false on a new object.
					_haschecked = Convert.ToBoolean(dr["HasChecked"].ToString());
				}
				catch{}
			
				try
				{
					_checkpass = Convert.ToBoolean(dr["CheckPass"].ToString());
				}
				catch{}

				try
				{
					_hassendsms = Convert.ToBoolean(dr["HasSendSms"].ToString());
				}
				catch{}

				try
				{
					_hasgetsms = Convert.ToBoolean(dr["HasGetSms"].ToString());
				}
				catch{}

				try
				{
					_sms = (string)dr["Sms"];
				}
				catch{}

				try
				{
					// SmsTime is kept as text; if the column holds a DateTime rather than a
					// string, the cast fails and SmsTime stays null.
					_smstime = (string)dr["SmsTime"];
				}
				catch{}
			
		}
			
		#region Model
		private int _autoid;
		private string _audiono;
		private string _checkportno;
		private int _checkperson;
		private string _checkmemo;
		private bool _haschecked;
		private bool _checkpass;
		private bool _hassendsms;
		private bool _hasgetsms;
		private string _sms;
		private string _smstime;

		public virtual int AutoId
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}

		public virtual string AudioNo
		{
			set{ _audiono=value;}
			get{return _audiono;}
		}

		public virtual string CheckPortNo
		{
			set{ _checkportno=value;}
			get{return _checkportno;}
		}

		public virtual int CheckPerson
		{
			set{ _checkperson=value;}
			get{return _checkperson;}
		}

		public virtual string CheckMemo
		{
			set{ _checkmemo=value;}
			get{return _checkmemo;}
		}

		public virtual bool HasChecked
		{
			set{ _haschecked=value;}
			get{return _haschecked;}
		}

		public virtual bool CheckPass
		{
			set{ _checkpass=value;}
			get{return _checkpass;}
		}

		public virtual bool HasSendSms
		{
			set{ _hassendsms=value;}
			get{return _hassendsms;}
		}

		public virtual bool HasGetSms
		{
			set{ _hasgetsms=value;}
			get{return _hasgetsms;}
		}

		public virtual string Sms
		{
			set{ _sms=value;}
			get{return _sms;}
		}

		public virtual string SmsTime
		{
			set{ _smstime=value;}
			get{return _smstime;}
		}
		#endregion Model

	}
}
