/*
 * Represents one row of an access-grant device view and builds itself from database results. Each
 * construction path ends in ConvertEntity. A Hashtable is used directly, an IDataReader's current
 * row is first copied into a Hashtable keyed by column name, and GetList does the same for every
 * row of a DataTable. ConvertEntity reads each known column in its own try/catch, so a missing
 * column or a value that will not convert leaves that field at its prior value instead of aborting
 * the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    ///<summary>
    ///门禁授权设备
    ///</summary>
    [Serializable]
    public class VW_Acss_GrantD
    {
        public VW_Acss_GrantD()
        { 
        }

        public VW_Acss_GrantD(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current record, so the caller must have advanced it with Read
        /// first; duplicate column names make Hashtable.Add throw ArgumentException.
        /// </summary>
        public VW_Acss_GrantD(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// 用DataTable生成实体列表
        /// </summary>
        public static IList<VW_Acss_GrantD> GetList(DataTable dt)
        {
            IList<VW_Acss_GrantD> lstVW_Acss_GrantD = new List<VW_Acss_GrantD>();

            // Produces one entity per row in row order; an empty table yields an empty list, never
            // null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lstVW_Acss_GrantD.Add(new VW_Acss_GrantD(ht));
            }
            return lstVW_Acss_GrantD;
        }

        /// <summary>
        /// 用Hashtable对实体进行赋值
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			 // Values go through ToString before conversion. A missing key gives null, and the
			 // ToString call throws. DBNull becomes an empty string, so string fields get "" and
			 // numeric, boolean and date parses fail. Each failure is swallowed, and the field
			 // keeps its earlier value (0, false, DateTime.MinValue or null).
			 try{
			    _groupname = dr["GroupName"].ToString();
			 }catch{}       
			 try{
			    _doorname = dr["DoorName"].ToString();
			 }catch{}       
			 try{
			    _autoid = Convert.ToInt32(dr["AutoID"].ToString());
			 }catch{}       
			 try{
			    _grantid = Convert.ToInt32(dr["GrantID"].ToString());
			 }catch{}       
			 try{
			    _ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
			 }catch{}       
			 try{
			    _controllerno = dr["ControllerNo"].ToString();
			 }catch{}       
			 try{
			    // Example: a DoorNo value of 3 becomes "3" and then 3; a DoorNo of DBNull becomes
			    // "", Convert.ToInt32 throws FormatException, and _doorno stays 0.
			    _doorno = Convert.ToInt32(dr["DoorNo"].ToString());
			 }catch{}       
			 try{
			    _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString());
			 }catch{}       
			 try{
			    // Convert.ToBoolean on a string accepts only true/false text such as "True". A bit
			    // column read as bool round-trips, but a numeric 1 becomes "1" and fails, leaving
			    // the field false.
			    _isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
			 }catch{}       
			 try{
			    _coperid = Convert.ToInt32(dr["COperID"].ToString());
			 }catch{}       
			 try{
			    // The round trip through ToString and Convert.ToDateTime drops fractional seconds
			    // under the usual general date format.
			    _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			 }catch{}       
			 try{
			    _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			 }catch{}       
			 try{
			    // LMOperID and LMDateTime are nullable, so a DBNull value leaves them null rather
			    // than 0 or DateTime.MinValue.
			    _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			 }catch{}       
        }
        
        #region Private Members

        //授权组名
		private String _groupname;
		//设备名称
		private String _doorname;
		//自动编号
		private Int32 _autoid;
		//授权设备ID
		private Int32 _grantid;
		//宿主控制器组ID
		private Int32 _ctrlgroupid;
		//宿主控制器编码
		private String _controllerno;
		//门序号
		private Int32 _doorno;
		//授权时段ID
		private Int32 _timegroupid;
		//数据状态有效位
		private Boolean _isdeleted;
		//创建人ID
		private Int32 _coperid;
		//创建时间
		private DateTime _cdatetime;
		//修改人ID
		private Nullable<Int32> _lmoperid;
		//修改时间
		private Nullable<DateTime> _lmdatetime;
        #endregion

        #region Default Property Values
        #endregion

        #region Public Properties
        
        ///<summary>
        /// 授权组名
        ///</summary>
        public virtual String GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        ///<summary>
        /// 设备名称
        ///</summary>
        public virtual String DoorName
        {
            get { return _doorname; }
            set { _doorname = value; }
        }

        ///<summary>
        /// 自动编号
        ///</summary>
        public virtual Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        ///<summary>
        /// 授权设备ID
        ///</summary>
        public virtual Int32 GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }

        ///<summary>
        /// 宿主控制器组ID
        ///</summary>
        public virtual Int32 CtrlGroupID
        {
            get { return _ctrlgroupid; }
            set { _ctrlgroupid = value; }
        }

        ///<summary>
        /// 宿主控制器编码
        ///</summary>
        public virtual String ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        ///<summary>
        /// 门序号
        ///</summary>
        public virtual Int32 DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        ///<summary>
        /// 授权时段ID
        ///</summary>
        public virtual Int32 TimeGroupID
        {
            get { return _timegroupid; }
            set { _timegroupid = value; }
        }

        ///<summary>
        /// 数据状态有效位
        ///</summary>
        public virtual Boolean IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }

        ///<summary>
        /// 创建人ID
        ///</summary>
        public virtual Int32 COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        ///<summary>
        /// 创建时间
        ///</summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        ///<summary>
        /// 修改人ID
        ///</summary>
        public virtual Nullable<Int32> LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        ///<summary>
        /// 修改时间
        ///</summary>
        public virtual Nullable<DateTime> LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
    }
}
