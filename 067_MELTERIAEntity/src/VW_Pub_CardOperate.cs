/*
 * Represents one card operation history row: the card, its holder and department, the operator,
 * the operation type and when it happened. Construction from a Hashtable, from an IDataReader's
 * current record or from every row of a DataTable all goes through ConvertEntity, which reads each
 * column in a separate try/catch. Every string column is read with ToString, so DBNull gives an
 * empty string while a missing column leaves null. Numeric and date columns that fail to parse
 * keep their previous values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    ///<summary>
    ///卡片操作历史
    ///</summary>
    [Serializable]
    public class VW_Pub_CardOperate
    {
        public VW_Pub_CardOperate()
        { 
        }

        public VW_Pub_CardOperate(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Reads one record only, the one the reader currently points to, so call Read before
        /// passing it in. Duplicate column names throw from Hashtable.Add.
        /// </summary>
        public VW_Pub_CardOperate(IDataReader dr)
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
        public static IList<VW_Pub_CardOperate> GetList(DataTable dt)
        {
            IList<VW_Pub_CardOperate> lstVW_Pub_CardOperate = new List<VW_Pub_CardOperate>();

            // Rows become entities in table order, with an empty list for an empty table; each
            // Hashtable is keyed by the table's column names.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lstVW_Pub_CardOperate.Add(new VW_Pub_CardOperate(ht));
            }
            return lstVW_Pub_CardOperate;
        }

        /// <summary>
        /// 用Hashtable对实体进行赋值
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			 try{
			    // Example: a DeptID of 12 becomes "12" and parses to 12; DBNull becomes "",
			    // Convert.ToInt32 throws, the catch swallows it, and _deptid stays 0.
			    _deptid = Convert.ToInt32(dr["DeptID"].ToString());
			 }catch{}       
			 try{
			    _operid = Convert.ToInt32(dr["OperID"].ToString());
			 }catch{}       
			 try{
			    // CardOperType is the numeric operation code and OperateType is the text name;
			    // both are read independently, and nothing here checks that they agree.
			    _cardopertype = Convert.ToInt32(dr["CardOperType"].ToString());
			 }catch{}       
			 try{
			    _parkcardtypeid = Convert.ToInt32(dr["ParkCardTypeID"].ToString());
			 }catch{}       
			 try{
			    // String columns are read through ToString: DBNull yields "", and a missing key
			    // throws NullReferenceException inside the try, leaving _cardno null.
			    _cardno = dr["CardNo"].ToString();
			 }catch{}       
			 try{
			    // Any integer is accepted; nothing restricts CardMaterial to the values listed in
			    // the field comment.
			    _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
			 }catch{}       
			 try{
			    _userno = dr["UserNo"].ToString();
			 }catch{}       
			 try{
			    _deptname = dr["DeptName"].ToString();
			 }catch{}       
			 try{
			    _cardid = dr["CardID"].ToString();
			 }catch{}       
			 try{
			    _numno = dr["NumNo"].ToString();
			 }catch{}       
			 try{
			    // FstName and SndName are separate columns copied as they are; nothing here joins
			    // them into a full name.
			    _fstname = dr["FstName"].ToString();
			 }catch{}       
			 try{
			    _sndname = dr["SndName"].ToString();
			 }catch{}       
			 try{
			    _cardmaterialname = dr["CardMaterialName"].ToString();
			 }catch{}       
			 try{
			    _cardtypename = dr["CardTypeName"].ToString();
			 }catch{}       
			 try{
			    _operatetype = dr["OperateType"].ToString();
			 }catch{}       
			 try{
			    // A DBNull or unparsable time leaves _operdatetime at DateTime.MinValue, since
			    // DateTime cannot be null. A parsed value loses fractional seconds under the usual
			    // general ToString format.
			    _operdatetime = Convert.ToDateTime(dr["OperDateTime"].ToString());
			 }catch{}       
			 try{
			    _opername = dr["OperName"].ToString();
			 }catch{}       
        }
        
        #region Private Members

        //部门ID
		private Int32 _deptid;
		//操作人员ID
		private Int32 _operid;
		//操作类型
		private Int32 _cardopertype;
		//卡类型ID
		private Int32 _parkcardtypeid;
		//卡片号码
		private String _cardno;
		//卡片材质（1.铜板卡、2.PVC卡）
		private Int32 _cardmaterial;
		//人员编号
		private String _userno;
		//部门名称
		private String _deptname;
		//卡ID
		private String _cardid;
		//卡序号
		private String _numno;
		//人员姓名
		private String _fstname;
		//备用1
		private String _sndname;
		//卡片材质名称
		private String _cardmaterialname;
		//卡类型名称
		private String _cardtypename;
		//操作类型名称
		private String _operatetype;
		//操作时间
		private DateTime _operdatetime;
		//操作人员姓名
		private String _opername;
        #endregion

        #region Default Property Values
        #endregion

        #region Public Properties
        
        ///<summary>
        /// 部门ID
        ///</summary>
        public virtual Int32 DeptID
        {
            get { return _deptid; }
            set { _deptid = value; }
        }

        ///<summary>
        /// 操作人员ID
        ///</summary>
        public virtual Int32 OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }

        ///<summary>
        /// 操作类型
        ///</summary>
        public virtual Int32 CardOperType
        {
            get { return _cardopertype; }
            set { _cardopertype = value; }
        }

        ///<summary>
        /// 卡类型ID
        ///</summary>
        public virtual Int32 ParkCardTypeID
        {
            // The card type ID and CardTypeName are loaded separately; no lookup between them
            // happens here.
            get { return _parkcardtypeid; }
            set { _parkcardtypeid = value; }
        }

        ///<summary>
        /// 卡片号码
        ///</summary>
        public virtual String CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        ///<summary>
        /// 卡片材质（1.铜板卡、2.PVC卡）
        ///</summary>
        public virtual Int32 CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }

        ///<summary>
        /// 人员编号
        ///</summary>
        public virtual String UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }

        ///<summary>
        /// 部门名称
        ///</summary>
        public virtual String DeptName
        {
            get { return _deptname; }
            set { _deptname = value; }
        }

        ///<summary>
        /// 卡ID
        ///</summary>
        public virtual String CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }

        ///<summary>
        /// 卡序号
        ///</summary>
        public virtual String NumNo
        {
            get { return _numno; }
            set { _numno = value; }
        }

        ///<summary>
        /// 人员姓名
        ///</summary>
        public virtual String FstName
        {
            get { return _fstname; }
            set { _fstname = value; }
        }

        ///<summary>
        /// 备用1
        ///</summary>
        public virtual String SndName
        {
            get { return _sndname; }
            set { _sndname = value; }
        }

        ///<summary>
        /// 卡片材质名称
        ///</summary>
        public virtual String CardMaterialName
        {
            get { return _cardmaterialname; }
            set { _cardmaterialname = value; }
        }

        ///<summary>
        /// 卡类型名称
        ///</summary>
        public virtual String CardTypeName
        {
            get { return _cardtypename; }
            set { _cardtypename = value; }
        }

        ///<summary>
        /// 操作类型名称
        ///</summary>
        public virtual String OperateType
        {
            get { return _operatetype; }
            set { _operatetype = value; }
        }

        ///<summary>
        /// 操作时间
        ///</summary>
        public virtual DateTime OperDateTime
        {
            // Reads as DateTime.MinValue when no operation time was loaded, so callers cannot use
            // null to tell a missing time from a real value.
            get { return _operdatetime; }
            set { _operdatetime = value; }
        }

        ///<summary>
        /// 操作人员姓名
        ///</summary>
        public virtual String OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }
        #endregion
    }
}
