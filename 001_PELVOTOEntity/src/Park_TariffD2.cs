/*
 * Maps a data row of six integer columns into a serializable entity. Rows arrive from an
 * IDataReader, a DataTable or a Hashtable and are normalized into a Hashtable keyed by column
 * name. ConvertEntity then parses each column on its own, so a column that is missing or null
 * leaves only its field at its previous value, which is 0 on a new object.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_TariffD2 Entity.

    /// </summary>
    [Serializable]
    public class Park_TariffD2
    {
        #region Fileds Definition
                    
    	/// <summary>
        ///AutoID
        /// </summary>
        private int _autoid;
    	/// <summary>
        ///TariffID
        /// </summary>
        private int _tariffid;
    	/// <summary>
        ///InTime
        /// </summary>
        private int _intime;
    	/// <summary>
        ///StartPos
        /// </summary>
        private int _startpos;
    	/// <summary>
        ///EndPos
        /// </summary>
        private int _endpos;
    	/// <summary>
        ///Charge
        /// </summary>
        private int _charge;
		#endregion
		
		#region Private Methods
		
		#endregion
		
		#region Public Methods
        public Park_TariffD2() { }

        public Park_TariffD2(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current row, so Read must have been called first. Duplicate
        /// column names in the result make Hashtable.Add throw.
        /// </summary>
        public Park_TariffD2(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(htb);
        }

        /// <summary>
        /// Returns one entity per row in the table's order, and an empty table gives an empty list.
        /// </summary>
        public static IList<Park_TariffD2> GetList(DataTable dt)
        {
            IList<Park_TariffD2> objects = new List<Park_TariffD2>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable htb = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    htb.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                objects.Add(new Park_TariffD2(htb));
            }
            return objects;
        }

        /// <summary>
        /// Keys are matched case-sensitively against the exact names below. Each parse is wrapped
        /// separately, so one bad column does not stop the rest.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {

            //AutoID
            try
            {
                // Parsing goes through ToString: a boxed 42 becomes "42" and then 42. A DBNull
                // becomes "" and fails, and a long above int.MaxValue overflows. Both failures are
                // swallowed, and the field keeps its value.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            //TariffID
            try
            {
                _tariffid = Convert.ToInt32(dr["TariffID"].ToString());
            }
            catch { }
            //InTime
            try
            {
                _intime = Convert.ToInt32(dr["InTime"].ToString());
            }
            catch { }
            //StartPos
            try
            {
                _startpos = Convert.ToInt32(dr["StartPos"].ToString());
            }
            catch { }
            //EndPos
            try
            {
                _endpos = Convert.ToInt32(dr["EndPos"].ToString());
            }
            catch { }
            //Charge
            try
            {
                // Charge is read as a plain int like the other columns, so a fractional column
                // value such as 2.5 fails to parse and leaves Charge unchanged.
                _charge = Convert.ToInt32(dr["Charge"].ToString());
            }
            catch { }

        }
		#endregion
		
		#region Model
        /// <summary>
        ///AutoID
        /// </summary>
        public virtual int AutoID
        {
              get{ return this._autoid; }
              set{ this._autoid=value; }
        }		
        /// <summary>
        ///TariffID
        /// </summary>
        public virtual int TariffID
        {
              get{ return this._tariffid; }
              set{ this._tariffid=value; }
        }		
        /// <summary>
        ///InTime
        /// </summary>
        public virtual int InTime
        {
              get{ return this._intime; }
              set{ this._intime=value; }
        }		
        /// <summary>
        ///StartPos
        /// </summary>
        public virtual int StartPos
        {
              get{ return this._startpos; }
              set{ this._startpos=value; }
        }		
        /// <summary>
        ///EndPos
        /// </summary>
        public virtual int EndPos
        {
              get{ return this._endpos; }
              set{ this._endpos=value; }
        }		
        /// <summary>
        ///Charge
        /// </summary>
        public virtual int Charge
        {
              get{ return this._charge; }
              set{ this._charge=value; }
        }		
		#endregion
		
    }  
}
