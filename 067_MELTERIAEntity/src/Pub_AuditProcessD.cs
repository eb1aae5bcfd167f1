/*
 * Carries one step of an approval process, filled from a reader row or DataTable row that is
 * copied into a Hashtable keyed by column name and then read key by key in ConvertEntity. Each
 * read has its own try block that ignores failures, so an absent or unparsable value leaves that
 * field at its current value. The keys mix spellings, such as AutoId and OperId next to COperID
 * and LMOperID, and because string keys in a Hashtable are case-sensitive, the columns must use
 * exactly these forms. String fields are cast directly, so a DBNull leaves them null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
    /// <summary>
    /// Value object for Pub_AuditProcessD
    /// </summary>
    [Serializable]
    public class Pub_AuditProcessD
    {
        #region Properties

        /// <summary>
        /// Loaded from a key spelled AutoId, not AutoID as in the other entities.
        /// </summary>
        private Int32 _autoid;
        private Int32 _checkprocessid;
        private String _prjno;
        private Int32 _checkorder;
        private Int32 _operid;
        private Int32 _systemid;
        private String _remark;
        private Int32 _coperid;
        private DateTime _cdatetime;
        private Int32 _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// Filled from an HRMobile column by a direct cast, so it stays null when that column is
        /// missing or DBNull.
        /// </summary>
        private String _hrmobile;

        #endregion

        #region Constructors

        public Pub_AuditProcessD() { }

        public Pub_AuditProcessD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_AuditProcessD(System.Data.IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0, l = dr.FieldCount; i < l; i++)
            {
                // A repeated column name makes Hashtable.Add throw; DBNull values are stored as
                // they are.
                dic.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(dic);
        }

        #endregion

        #region Methods

        /// <summary>
        /// 从DataTable获取IList
        /// </summary>
        /// <param name="dt">dt</param>
        /// <returns>IList</returns>
        public static IList<Pub_AuditProcessD> GetList(DataTable dt)
		{
            // One object per row in row order; an empty table gives an empty list.
            IList<Pub_AuditProcessD> retList = new List<Pub_AuditProcessD>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Pub_AuditProcessD(m));
            }
            return retList;
		}
        /// <summary>
        /// 从Hashtable取对象属性值
        /// </summary>
        /// <param name="dr">dr</param>
        public void ConvertEntity(Hashtable dr)
        {
            //自动编号
            try
            {
                // A column named AutoID would not match this key, and the field would quietly stay
                // 0.
                _autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch { } //do nothing

            //审批流程ID
            try
            {
                // The key must be CheckProcessId with a lowercase d.
                _checkprocessid = Convert.ToInt32(dr["CheckProcessId"].ToString());
            }
            catch { } //do nothing
            try
            {
                // A missing key casts null to null with no throw; a DBNull value makes the cast
                // throw, and the field is left unchanged.
                _prjno = (String)dr["PrjNo"];
            }
            catch { } //do nothing
            //审批顺序
            try
            {
                // A boxed 2 becomes "2" and parses to 2; DBNull gives "", the parse throws, and a
                // new object keeps 0.
                _checkorder = Convert.ToInt32(dr["CheckOrder"].ToString());
            }
            catch { } //do nothing

            //审批人
            try
            {
                // The key must be OperId with a lowercase d, unlike the COperID and LMOperID keys
                // below.
                _operid = Convert.ToInt32(dr["OperId"].ToString());
            }
            catch { } //do nothing

            //系统ID
            try
            {
                _systemid = Convert.ToInt32(dr["SystemId"].ToString());
            }
            catch { } //do nothing

            //备注
            try
            {
                // Stays null for a DBNull value because the cast throws before the assignment.
                _remark = (String)dr["Remark"];
            }
            catch { } //do nothing

            //创建人
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { } //do nothing

            //创建日期
            try
            {
                // Non-nullable, so a missing or DBNull date leaves DateTime.MinValue on a new
                // object.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { } //do nothing

            //最后更新人
            try
            {
                // Non-nullable here, so a step that was never changed reads 0 rather than null.
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { } //do nothing

            //最后更新日期
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { } //do nothing

            
            //HRMobile
            try
            {
                // A cast rather than ToString, so a value stored as a non-string type would throw
                // and leave the field null.
                _hrmobile = (String)dr["HRMobile"];
            }
            catch { } //do nothing

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual Int32 AutoId
        {
            // Reads 0 when the AutoId key was missing or did not parse.
            get { return _autoid; }
            set { _autoid = value; }
        }


        /// <summary>
        /// 审批流程ID
        /// </summary>
        public virtual Int32 CheckProcessId
        {
            get { return _checkprocessid; }
            set { _checkprocessid = value; }
        }

        /// <summary>
        /// 项目编号
        /// </summary>
        public virtual String PrjNo
        {
            get { return _prjno; }
            set { _prjno = value; }
        }

        /// <summary>
        /// 审批顺序
        /// </summary>
        public virtual Int32 CheckOrder
        {
            // Holds the loaded CheckOrder number as it is; nothing here sorts steps or checks for
            // repeated orders.
            get { return _checkorder; }
            set { _checkorder = value; }
        }


        /// <summary>
        /// 审批人
        /// </summary>
        public virtual Int32 OperId
        {
            get { return _operid; }
            set { _operid = value; }
        }


        /// <summary>
        /// 系统ID
        /// </summary>
        public virtual Int32 SystemId
        {
            get { return _systemid; }
            set { _systemid = value; }
        }


        /// <summary>
        /// 备注
        /// </summary>
        public virtual String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


        /// <summary>
        /// 创建人
        /// </summary>
        public virtual Int32 COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }


        /// <summary>
        /// 创建日期
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }


        /// <summary>
        /// 最后更新人
        /// </summary>
        public virtual Int32 LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }


        /// <summary>
        /// 最后更新日期
        /// </summary>
        public virtual DateTime LMDateTime
        {
            // Reads DateTime.MinValue when no usable LMDateTime was loaded.
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }


        /// <summary>
        /// HRMobile
        /// </summary>
        public virtual String HRMobile
        {
            // Null unless HRMobile was present as a string at load time.
            get { return _hrmobile; }
            set { _hrmobile = value; }
        }

        #endregion
    }
}
