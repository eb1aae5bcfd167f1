/*
 * Turns rows of tabular data into plain objects that hold a grant name, a remark, and creator and
 * last-modifier ids and timestamps. From walks a DataTable and copies each row into a Hashtable
 * keyed by column name. It hands that map to the Hashtable constructor, which calls ConvertEntity
 * to fill the fields. Conversion goes field by field, so when one field throws, that field keeps
 * its current value and the rest of the row still loads.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace NORLALIX.Entity
{
    public class Gat2_GrantM
    {
        private Int32 _AutoID;
        private String _GrantName;
        private String _Remark;
        private Int32 _COperID;
        private DateTime _CDateTime;
        private Int32 _LMOperID;
        private DateTime _LMDateTime;

        /// <summary>
        /// Returns one entity per row, in row order, and an empty table gives an empty list.
        /// ConvertEntity looks up keys case-sensitively, so a column named autoid would not fill
        /// AutoID.
        /// </summary>
        public static IList<Gat2_GrantM> From(System.Data.DataTable dt)
        {
	        IList<Gat2_GrantM> ls=new List<Gat2_GrantM>();
	        for(int i = 0; i < dt.Rows.Count; i++)
	        {
		        System.Collections.Hashtable temp=new System.Collections.Hashtable();
		        foreach (DataColumn dr in dt.Columns) 
		        {
			        temp.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
		        }
		        ls.Add(new Gat2_GrantM(temp));
	        }
	        return ls;
        }

        public Gat2_GrantM()
        {
        }

        public Gat2_GrantM(System.Collections.Hashtable dr)
        {
	        this.ConvertEntity(dr);
        }

        /// <summary>
        /// Each field is converted on its own and any exception it throws is swallowed. A DBNull
        /// value turns into an empty string, Convert.ToInt32 throws, and the field keeps its prior
        /// value (0 on a new object). A missing key returns null, so ToString throws the same way,
        /// but the string fields receive null instead, because casting null succeeds. Casting
        /// DBNull to String throws, so a DBNull name keeps its prior value.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try{ this._AutoID = System.Convert.ToInt32(dr["AutoID"].ToString()); }catch{}
            try{ this._GrantName = (String)dr["GrantName"]; }catch{}
            try{ this._Remark = (String)dr["Remark"]; }catch{}
            try{ this._COperID = System.Convert.ToInt32(dr["COperID"].ToString()); }catch{}
            // The DateTime goes through current-culture text, so fractional seconds are lost on
            // the way.
            try{ this._CDateTime = System.Convert.ToDateTime(dr["CDateTime"].ToString()); }catch{}
            try{ this._LMOperID = System.Convert.ToInt32(dr["LMOperID"].ToString()); }catch{}
            try{ this._LMDateTime = System.Convert.ToDateTime(dr["LMDateTime"].ToString()); }catch{}
        }
        public Int32 AutoID
        {
            get { return this._AutoID; }
            set { this._AutoID = value; }
        }
        public String GrantName
        {
            get { return this._GrantName; }
            set { this._GrantName = value; }
        }
        public String Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        public Int32 COperID
        {
            get { return this._COperID; }
            set { this._COperID = value; }
        }
        public DateTime CDateTime
        {
            get { return this._CDateTime; }
            set { this._CDateTime = value; }
        }
        public Int32 LMOperID
        {
            get { return this._LMOperID; }
            set { this._LMOperID = value; }
        }
        public DateTime LMDateTime
        {
            get { return this._LMDateTime; }
            set { this._LMDateTime = value; }
        }
    }
}
