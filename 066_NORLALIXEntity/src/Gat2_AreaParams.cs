/*
 * Maps one DataRow into a Gat2_AreaParams object of ten integer, string and DateTime properties.
 * The static From method reads columns by name and converts each from its string form. A guarded
 * column that holds an empty value leaves its property at the type default. The properties only
 * store and return their backing fields.
 */
using System;
using System.Data;


namespace NORLALIX.Entity
{
    /// <summary>
    /// 实体类Gat2_AreaParams
    /// </summary>
    public class Gat2_AreaParams
    {
        #region Model
        private int _autoid;
        private string _areano;
        private int _location;
        private int _areaid;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _locationname;

        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public string AreaNo
        {
            set { _areano = value; }
            get { return _areano; }
        }
        public int Location
        {
            set { _location = value; }
            get { return _location; }
        }
        public int AreaID
        {
            set { _areaid = value; }
            get { return _areaid; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
 
        public string LocationName
        {
            set { _locationname = value; }
            get { return _locationname; }
        }
        #endregion Model

        public static Gat2_AreaParams From(System.Data.DataRow dr)
        {
            Gat2_AreaParams modal = new Gat2_AreaParams();
            // AutoID is parsed with no empty check, so the row must carry a numeric AutoID. A
            // DBNull value turns into an empty string, and int.Parse then throws FormatException.
            modal.AutoID = int.Parse(dr["AutoID"].ToString());
            modal.AreaNo = dr["AreaNo"].ToString();
            // DBNull.ToString() yields an empty string, so this check skips null columns. Location
            // then stays 0, as do the other guarded int columns, and the guarded DateTime columns
            // stay at DateTime.MinValue.
            if (dr["Location"].ToString() != "")
            {
                modal.Location = int.Parse(dr["Location"].ToString());
            }
            if (dr["AreaID"].ToString() != "")
            {
                modal.AreaID = int.Parse(dr["AreaID"].ToString());
            }
            modal.Remark = dr["Remark"].ToString();
            if (dr["COperID"].ToString() != "")
            {
                modal.COperID = int.Parse(dr["COperID"].ToString());
            }
            if (dr["CDateTime"].ToString() != "")
            {
                // The value is turned into its current-culture string and read back with
                // DateTime.Parse, so text that does not parse in that culture throws
                // FormatException.
                modal.CDateTime = DateTime.Parse(dr["CDateTime"].ToString());
            }
            if (dr["LMOperID"].ToString() != "")
            {
                modal.LMOperID = int.Parse(dr["LMOperID"].ToString());
            }
            if (dr["LMDateTime"].ToString() != "")
            {
                modal.LMDateTime = DateTime.Parse(dr["LMDateTime"].ToString());
            }
            // The catch lets From accept rows whose table has no LocationName column. The DataRow
            // indexer throws for an unknown column name, and LocationName is then left null.
            try
            {
                modal.LocationName = dr["LocationName"].ToString();
            }
            catch (Exception) { }
            return modal;
        }
    }
}
