/*
 * Holds a named group with a remark plus creator and last-modifier ids and timestamps. It is
 * filled either through its setters or from a Hashtable of column values through ConvertEntity,
 * which loads each field independently and skips any field that fails to convert.
 */
using System;

namespace NORLALIX.Entity
{
    public class Gat2_TimeSectM
    {
        private Int32 _GroupID;
        private String _GroupName;
        private String _Remark;
        private Int32 _COperID;
        private DateTime _CDateTime;
        private Int32 _LMOperID;
        private DateTime _LMDateTime;

        public Gat2_TimeSectM()
        {
        }

        /// <summary>
        /// Keys must be spelled exactly as in ConvertEntity, because the Hashtable lookups are
        /// case-sensitive. An empty table leaves every field at its default.
        /// </summary>
        public Gat2_TimeSectM(System.Collections.Hashtable dr)
        {
	        this.ConvertEntity(dr);
        }

        /// <summary>
        /// Each assignment stands alone, so a GroupID such as "7a" fails with FormatException, is
        /// swallowed, and leaves GroupID at 0 while the other fields still load. GroupName and
        /// Remark become null when their keys are absent, but keep their prior value when the
        /// stored value is DBNull, because that cast throws.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try{ this._GroupID = System.Convert.ToInt32(dr["GroupID"].ToString()); }catch{}
            try{ this._GroupName = (String)dr["GroupName"]; }catch{}
            try{ this._Remark = (String)dr["Remark"]; }catch{}
            try{ this._COperID = System.Convert.ToInt32(dr["COperID"].ToString()); }catch{}
            try{ this._CDateTime = System.Convert.ToDateTime(dr["CDateTime"].ToString()); }catch{}
            try{ this._LMOperID = System.Convert.ToInt32(dr["LMOperID"].ToString()); }catch{}
            try{ this._LMDateTime = System.Convert.ToDateTime(dr["LMDateTime"].ToString()); }catch{}
        }
        public Int32 GroupID
        {
            get { return this._GroupID; }
            set { this._GroupID = value; }
        }
        public String GroupName
        {
            get { return this._GroupName; }
            set { this._GroupName = value; }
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
