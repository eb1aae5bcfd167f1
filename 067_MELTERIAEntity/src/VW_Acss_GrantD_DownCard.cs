/*
 * Maps one row of grant, controller, door and time-group columns into typed fields. The row comes
 * from a Hashtable, from the current IDataReader row, or from each DataTable row through GetList,
 * and every path ends in ConvertEntity. Each value is read by key name and converted through its
 * string form inside its own try/catch. An absent, null or malformed column therefore leaves that
 * field at its previous value: zero, false or null on a fresh instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable()]
    public class VW_Acss_GrantD_DownCard
    {
        #region Model

        private int _grantid;

        private int _logicaddr;

        private int _doorno;

        private int _timegroupid;

        private string _grantname;

        private bool _isdeleted;

        private int _ctrltype;

        private string _doorname;

        private int _roomid;

        private int _timesectstategroupid;
        #endregion Model

        public VW_Acss_GrantD_DownCard()
        { }

        public VW_Acss_GrantD_DownCard(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the current row, so Read must have been called first. Duplicate column names
        /// make Hashtable.Add throw ArgumentException.
        /// </summary>
        public VW_Acss_GrantD_DownCard(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Builds one entity per row, with column names as keys. An empty table gives an empty
        /// list.
        /// </summary>
        public static IList<VW_Acss_GrantD_DownCard> GetList(DataTable dt)
        {
            IList<VW_Acss_GrantD_DownCard> entityList = new List<VW_Acss_GrantD_DownCard>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                entityList.Add(new VW_Acss_GrantD_DownCard(ht));
            }
            return entityList;
        }

        /// <summary>
        /// 将哈希表转换成实体类
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key yields null and ToString throws, while DBNull gives an empty string
            // that Convert.ToInt32 rejects. Both exceptions are swallowed, so GrantID keeps its
            // prior value instead of failing the whole load.
            try { _grantid = Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            try { _logicaddr = Convert.ToInt32(dr["LogicAddr"].ToString()); }
            catch { }
            try { _doorno = Convert.ToInt32(dr["DoorNo"].ToString()); }
            catch { }
            try { _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            try { _grantname = dr["GrantName"].ToString(); }
            catch { }
            // Convert.ToBoolean on a string accepts only "True" or "False" in any case, with
            // surrounding spaces allowed. A bit column read as bool round-trips, but a numeric 1
            // becomes "1", throws FormatException, and leaves IsDeleted unchanged.
            try { _isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString()); }
            catch { }
            try { _ctrltype = Convert.ToInt32(dr["CtrlType"].ToString()); }
            catch { }
            try { _doorname = dr["DoorName"].ToString(); }
            catch { }
            try { _roomid = Convert.ToInt32(dr["RoomID"].ToString()); }
            catch { }
            // The last column read. Since every read is independent, the order of these blocks
            // does not affect the result.
            try { _timesectstategroupid = Convert.ToInt32(dr["TimeSectStateGroupID"].ToString()); }
            catch { }
        }

        #region Model
        /// <summary>
        /// --权限ID：
        /// </summary>
        public virtual int GrantID
        {
            set { _grantid = value; }
            get { return _grantid; }
        }
        /// <summary>
        /// --控制机编号：
        /// </summary>
        public virtual int LogicAddr
        {
            set { _logicaddr = value; }
            get { return _logicaddr; }
        }
        /// <summary>
        /// --设备号：
        /// </summary>
        public virtual int DoorNo
        {
            set { _doorno = value; }
            get { return _doorno; }
        }
        /// <summary>
        /// --时间组：
        /// </summary>
        public virtual int TimeGroupID
        {
            set { _timegroupid = value; }
            get { return _timegroupid; }
        }
        /// <summary>
        /// --权限名称：
        /// </summary>
        public virtual string GrantName
        {
            set { _grantname = value; }
            get { return _grantname; }
        }
        /// <summary>
        /// --是否删除：
        /// </summary>
        public virtual bool IsDeleted
        {
            set { _isdeleted = value; }
            get { return _isdeleted; }
        }
        /// <summary>
        /// --控制类型： 0-25系列机型；1-31系列机型
        /// </summary>
        public virtual int CtrlType
        {
            // The setter stores any int. Nothing checks the value against the two listed codes.
            set { _ctrltype = value; }
            get { return _ctrltype; }
        }
        /// <summary>
        /// --设备名称：
        /// </summary>
        public virtual string DoorName
        {
            set { _doorname = value; }
            get { return _doorname; }
        }
        /// <summary>
        /// --房间号  
        /// </summary>
        public virtual int RoomID
        {
            // RoomID is an integer here, so a non-numeric room value in the row leaves it at 0 on
            // a new instance.
            set { _roomid = value; }
            get { return _roomid; }
        }
        /// <summary>
        /// --时段模式组号  
        /// </summary>
        public virtual int TimeSectStateGroupID
        {
            set { _timesectstategroupid = value; }
            get { return _timesectstategroupid; }
        }
        #endregion Model

    }
}
