/*
 * Maps one database row into a serializable object, with the same flow as the other entities here.
 * The data-reader constructor and GetList copy a row into a Hashtable keyed by column name, and
 * ConvertEntity fills each field from it inside its own try with an empty catch. Numeric columns
 * are parsed from their text, while string columns are cast directly, so DBNull in a string column
 * leaves the field null rather than an empty string. ShowFullName is the one member never filled
 * from a row.
 */
namespace MELTERIA.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    [Serializable]
    public class Elev_GrantD
    {
        private int _autoid;
        private int _grantid;
        /// <summary>
        /// Cast straight to String in ConvertEntity. A missing column gives null, and a DBNull
        /// value throws InvalidCastException, which is caught and also leaves null; the same holds
        /// for GrantFloors, GrantFloors2 and WorkStationNo.
        /// </summary>
        private string _controllerno;
        private int _timegroupid;
        private string _grantfloors;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        /// <summary>
        /// Set to DateTime.Now only when the LMDateTime key is absent or holds a null reference.
        /// DBNull is not null, so its empty text fails Convert.ToDateTime and the field keeps
        /// DateTime.MinValue on a new object.
        /// </summary>
        private DateTime _lmdatetime;
        private string _grantfloors2;
        private string _showtimename;
        private int _CellID;
        private string _WorkStationNo;
        /// <summary>
        /// Public field that starts as an empty string; ConvertEntity and GetList never touch it,
        /// so callers must set it themselves.
        /// </summary>
        public string ShowFullName = "";
        public Elev_GrantD() { }

        public Elev_GrantD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current row, so call Read on the reader first; a result with two columns
        /// of the same name makes Hashtable.Add throw.
        /// </summary>
        public Elev_GrantD(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Elev_GrantD> GetList(DataTable dt)
        {
            IList<Elev_GrantD> curList = new List<Elev_GrantD>();
            // Builds one Elev_GrantD per row, each through the Hashtable constructor; zero rows
            // give an empty list.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable curHashtable = new Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                { curHashtable.Add(col.ColumnName, dt.Rows[j][col.ColumnName]); }
                curList.Add(new Elev_GrantD(curHashtable));
            }
            return curList;
        }

        /// <summary>
        /// 将Hashtable转换为实体类
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            //获取AutoID
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            //获取GrantID
            try { _grantid = Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            //获取ControllerNo
            try { _controllerno = (String)dr["ControllerNo"]; }
            catch { }
            //获取TimeGroupID
            try { _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            //获取GrantFloors
            try { _grantfloors = (String)dr["GrantFloors"]; }
            catch { }
            //获取COperID
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            //获取CDateTime
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            //获取LMOperID
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            //获取LMDateTime
            try { _lmdatetime = dr["LMDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            //获取GrantFloors2
            try { _grantfloors2 = (String)dr["GrantFloors2"]; }
            catch { }
            // ShowTimeName is read like the other string columns: an absent key gives null, and
            // DBNull is caught and also gives null.
            try { _showtimename = (String)dr["ShowTimeName"]; }
            catch { }
            // CellID is parsed from text, so a DBNull or missing value leaves 0 on a new object. A
            // value such as 3.0 also fails Int32 parsing and leaves 0.
            try { _CellID = Convert.ToInt32(dr["CellID"].ToString()); }
            catch { }
            //获取WorkStationNo
            try { _WorkStationNo = (String)dr["WorkStationNo"]; }
            catch { }

        }

        /// <summary>
        /// 自动增量
        /// </summary>
        public virtual int AutoID
        { get { return _autoid; } set { _autoid = value; } }

        /// <summary>
        /// 授权组
        /// </summary>
        public virtual int GrantID
        { get { return _grantid; } set { _grantid = value; } }

        /// <summary>
        /// 设备
        /// </summary>
        public virtual string ControllerNo
        { get { return _controllerno; } set { _controllerno = value; } }

        /// <summary>
        /// 时段组
        /// </summary>
        public virtual int TimeGroupID
        { get { return _timegroupid; } set { _timegroupid = value; } }

        /// <summary>
        /// 授权楼层
        /// </summary>
        public virtual string GrantFloors
        { get { return _grantfloors; } set { _grantfloors = value; } }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual int COperID
        { get { return _coperid; } set { _coperid = value; } }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime CDateTime
        { get { return _cdatetime; } set { _cdatetime = value; } }

        /// <summary>
        /// 修改员
        /// </summary>
        public virtual int LMOperID
        { get { return _lmoperid; } set { _lmoperid = value; } }

        /// <summary>
        /// 修改日期
        /// </summary>
        public virtual DateTime LMDateTime
        { get { return _lmdatetime; } set { _lmdatetime = value; } }

        /// <summary>
        /// 授权楼层描述
        /// </summary>
        public virtual string GrantFloors2
        { get { return _grantfloors2; } set { _grantfloors2 = value; } }

        /// <summary>
        /// ShowTimeName
        /// </summary>
        public virtual string ShowTimeName
        { get { return _showtimename; } set { _showtimename = value; } }

        /// <summary>
        /// CellID 时段序号
        /// </summary>
        public virtual int CellID
        { get { return _CellID; } set { _CellID = value; } }
        /// <summary>
        /// 工作站编号
        /// </summary>
        public virtual string WorkStationNo
        { get { return _WorkStationNo; } set { _WorkStationNo = value; } }
    }
}
