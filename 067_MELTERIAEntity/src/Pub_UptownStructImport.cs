using System;
using System.Collections;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 基础信息导入
    /// </summary>
    [Serializable]
    public class Pub_UptownStructImport:EntityBaseExt
    {

        /// <summary>
        /// Parameterless constructor for building instances by hand or by serializers. All nullable
        /// fields start as null.
        /// </summary>
        public Pub_UptownStructImport() { }
        public Pub_UptownStructImport(Hashtable dr)
        {
            // The table must provide every key ConvertEntity reads.
            this.ConvertEntity(dr);           
        }

        #region private Members

        //自增列
        private int _autoid;
        //科目ID
        private Nullable<int> _sysautoid;
        //联动键
        private string _fullname;
        //科目编号
        private string _code;
        //科目路径
        private string _codepath;
        //科目ID
        private Nullable<int> _cid;
        //父级科目ID
        private Nullable<int> _pid;
        //父节点编号
        private string _pcode;
        //父级Code以逗号分隔打头有逗号
        private string _pids;
        //模块ID
        private Nullable<int> _moduleid;
        //参数
        private string _remark;
        //ObjectID
        private Nullable<int> _objectid;

        #endregion

        #region Public Properties

        /// <summary>
        /// 自增列
        /// </summary>			
        public int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }

        }

        /// <summary>
        /// 科目ID
        /// </summary>			
        public Nullable<int> sysAutoId
        {
            get { return _sysautoid; }
            set { _sysautoid = value; }

        }

        /// <summary>
        /// 联动键
        /// </summary>			
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }

        }

        /// <summary>
        /// 科目编号
        /// </summary>			
        public string Code
        {
            get { return _code; }
            set { _code = value; }

        }

        /// <summary>
        /// 科目路径
        /// </summary>			
        public string CodePath
        {
            get { return _codepath; }
            set { _codepath = value; }

        }

        /// <summary>
        /// 科目ID
        /// </summary>			
        public Nullable<int> CID
        {
            get { return _cid; }
            set { _cid = value; }

        }

        /// <summary>
        /// 父级科目ID
        /// </summary>			
        public Nullable<int> PID
        {
            get { return _pid; }
            set { _pid = value; }

        }

        /// <summary>
        /// 父节点编号
        /// </summary>			
        public string PCode
        {
            get { return _pcode; }
            set { _pcode = value; }

        }

        /// <summary>
        /// 父级Code以逗号分隔打头有逗号
        /// </summary>			
        public string PIDS
        {
            get { return _pids; }
            set { _pids = value; }

        }

        /// <summary>
        /// 模块ID
        /// </summary>			
        public Nullable<int> ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }

        }

        /// <summary>
        /// 参数
        /// </summary>			
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }

        }

        /// <summary>
        /// ObjectID
        /// </summary>			
        public Nullable<int> ObjectID
        {
            get { return _objectid; }
            set { _objectid = value; }

        }
        #endregion


        #region Public Methods
        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dr"></param>
        public void  ConvertEntity(Hashtable dr)
        {
            // AutoID, FullName, Code, CID, PID and PCode have no null check, so a missing or null
            // key throws here. DBNull turns into an empty string, which Convert.ToInt32 rejects
            // with a FormatException.
            this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            this.FullName = dr["FullName"].ToString();
            this.Code = dr["Code"].ToString();
            this.CID = Convert.ToInt32(dr["CID"].ToString());
            this.PID = Convert.ToInt32(dr["PID"].ToString());
            this.PCode = dr["PCode"].ToString();
            // The PIDS check tests only for null, meaning the key is absent from the Hashtable, not
            // for DBNull. A DBNull value therefore yields an empty string for PIDS; the integer
            // fields below treat DBNull as null.
            this.PIDS = dr["PIDS"] == null ? string.Empty : dr["PIDS"].ToString();
            this.ModuleID = dr["ModuleID"] != null && !Convert.IsDBNull(dr["ModuleID"]) ? Convert.ToInt32(dr["ModuleID"].ToString()) : default(int?);
            this.ObjectID = dr["ObjectID"] != null && !Convert.IsDBNull(dr["ObjectID"]) ? Convert.ToInt32(dr["ObjectID"].ToString()) : default(int?);
            // Remark is read only when its own entry is present.
            this.Remark = dr["Remark"] == null ? null : dr["Remark"].ToString(); 
            // The key is spelled "sysAutoID" with a capital D. Hashtable lookups are
            // case-sensitive by default, so the source column must use exactly this casing.
            this.sysAutoId = dr["sysAutoID"] != null && !Convert.IsDBNull(dr["sysAutoID"]) ? Convert.ToInt32(dr["sysAutoID"].ToString()) : default(int?);
        }

        #endregion
    }
}
