/*
 * Carries one row of a door-grant view: group and door names, the grant, control-group and
 * time-group numbers, the controller and door numbers, an optional start and expiry time, and
 * creation and modification fields. As in the other entities, both data constructors and GetList
 * turn each row into a column-name Hashtable and pass it to ConvertEntity. Most columns are copied
 * inside empty try/catch blocks. StartTime and ExpireTime are read through explicit null and
 * DBNull checks, so a missing or empty value leaves them null.
 */
using System;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class VW_Acss_CounsGrantD
    {
        private string _groupname;
        /// <summary>
        /// 分组名
        /// </summary>
        public virtual string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        private string _doorname;
        /// <summary>
        /// 门名
        /// </summary>
        public virtual string DoorName
        {
            get { return _doorname; }
            set { _doorname = value; }
        }

        private int _autoid;
        /// <summary>
        /// 主键
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private int _grantid;
        /// <summary>
        /// 授权编号
        /// </summary>
        public virtual int GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }

        private int _ctrlgroupid;
        /// <summary>
        /// 对应设备控制组编号
        /// </summary>
        public virtual int CtrlGroupID
        {
            get { return _ctrlgroupid; }
            set { _ctrlgroupid = value; }
        }

        private string _controllerno;
        /// <summary>
        /// 设备编号
        /// </summary>
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        private int _doorno;
        /// <summary>
        /// 门编号
        /// </summary>
        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        private int _timegroupid;
        /// <summary>
        /// 时间分组ID
        /// </summary>
        public virtual int TimeGroupID
        {
            get { return _timegroupid; }
            set { _timegroupid = value; }
        }
        /// <summary>
        /// StartTime and ExpireTime stay null until ConvertEntity sees a value in the matching
        /// column that is neither null nor DBNull.
        /// </summary>
        private DateTime? _starttime;
        /// <summary>
        /// 门权限生效时间
        /// </summary>
        public virtual DateTime? StartTime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        private DateTime? _expiretime;
        /// <summary>
        /// 门权限失效时间
        /// </summary>
        public virtual DateTime? ExpireTime
        {
            get { return _expiretime; }
            set { _expiretime = value; }
        }
        private bool _isdeleted;
        /// <summary>
        /// 是否删除标识
        /// </summary>
        public virtual bool IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }
        private int _coperid;
        /// <summary>
        /// 创建人
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        private DateTime _cdatetime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        private int? _lmoperid;
        /// <summary>
        /// 修改人
        /// </summary>

        public virtual Nullable<int> LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        private DateTime? _lmdatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual Nullable<DateTime> LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #region Model

        public VW_Acss_CounsGrantD()
        { }
        public VW_Acss_CounsGrantD(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// The reader must be on a row. Duplicate column names, which joined views can produce,
        /// make Hashtable.Add throw.
        /// </summary>
        public VW_Acss_CounsGrantD(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hashtable);
        }
        /// <summary>
        /// Returns one entity per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<VW_Acss_CounsGrantD> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<VW_Acss_CounsGrantD> VW_Acss_CounsGrantDList = new System.Collections.Generic.List<VW_Acss_CounsGrantD>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn datac in dt.Columns)
                {
                    hashtable.Add(datac.ColumnName, dt.Rows[i][datac.ColumnName]);
                }

                VW_Acss_CounsGrantDList.Add(new VW_Acss_CounsGrantD(hashtable));
            }
            return VW_Acss_CounsGrantDList;
        }
        /// <summary>
        /// Each try block lets one column fail on its own. A missing key throws on null.ToString(),
        /// and a DBNull number or date throws in Convert; either way the field keeps its earlier
        /// value. GroupName, DoorName and ControllerNo come back as empty strings, not null, when
        /// the column holds DBNull.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try { this._groupname = dr["GroupName"].ToString(); }
            catch { }
            try { this._doorname = dr["DoorName"].ToString(); }
            catch { }
            try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { this._grantid = Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            try { this._ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString()); }
            catch { }
            try { this._controllerno = dr["ControllerNo"].ToString(); }
            catch { }
            // DoorNo and TimeGroupID are plain ints, so a DBNull or missing column leaves them at
            // 0 on a new instance. That looks the same as a stored 0.
            try { this._doorno = Convert.ToInt32(dr["DoorNo"].ToString()); }
            catch { }
            try { this._timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            try { this._isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString()); }
            catch { }
            try { this._coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            try { this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            // A DBNull modifier makes the conversion throw, so the nullable modifier fields stay
            // null.
            try { this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            // Unlike the fields above, these two pass the raw object to Convert.ToDateTime, so a
            // DateTime from the database is used as is, with no trip through text. A missing key
            // returns null and is skipped. A string value is parsed with the current culture, and
            // a bad one throws out of ConvertEntity, because no try surrounds it.
            if (dr["StartTime"] != null && dr["StartTime"] != DBNull.Value)
            {
                this.StartTime = Convert.ToDateTime(dr["StartTime"]);
            }
            if (dr["ExpireTime"] != null && dr["ExpireTime"] != DBNull.Value)
            {
                this.ExpireTime = Convert.ToDateTime(dr["ExpireTime"]);
            }
        }
        #endregion Model
    }
}
