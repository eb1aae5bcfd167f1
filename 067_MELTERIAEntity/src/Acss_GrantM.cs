/*
 * Carries one grant-group row, filled in the same way as the other entities: reader columns or
 * DataTable rows become a Hashtable keyed by column name, and ConvertEntity reads each known key
 * inside its own try block that ignores failures. LMOperID and LMDateTime are nullable, so a row
 * with no usable value for them leaves null rather than 0 or DateTime.MinValue. AutoID is the only
 * property that carries OutputAttribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
    /// <summary>
    /// 授权组Value object for Acss_GrantM
    /// </summary>
    [Serializable]
    public class Acss_GrantM
    {
        #region Properties

        private Int32 _autoid;
        private String _grantname;
        private Boolean _isdeleted;
        private String _remark;
        private Int32 _coperid;
        private DateTime _cdatetime;
        /// <summary>
        /// Nullable, so if the LMOperID read fails or the key is missing, the value is null instead
        /// of 0.
        /// </summary>
        private int? _lmoperid;
        private DateTime? _lmdatetime;

        #endregion

        #region Constructors

        public Acss_GrantM() { }

        public Acss_GrantM(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Acss_GrantM(System.Data.IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0, l = dr.FieldCount; i < l; i++)
            {
                // A repeated column name makes Hashtable.Add throw, and the object is never built.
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
        public static IList<Acss_GrantM> GetList(DataTable dt)
		{
            // One object per row in row order; an empty table gives an empty list.
            IList<Acss_GrantM> retList = new List<Acss_GrantM>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Acss_GrantM(m));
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
                // Text such as "12" parses to 12; DBNull becomes "", the parse throws, and a new
                // object keeps 0.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { } //do nothing

            //授权组名称
            try
            {
                _grantname = dr["GrantName"].ToString();
            }
            catch { } //do nothing

            //是否删除
            try
            {
                // Loads only when the value's text is "True" or "False", which is what a boxed
                // bool produces; any other value leaves false.
                _isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
            }
            catch { } //do nothing

            //备注
            try
            {
                _remark = dr["Remark"].ToString();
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
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { } //do nothing

            //最后更新人
            try
            {
                // The int result is lifted into the nullable field; when the parse throws, a new
                // object keeps null.
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { } //do nothing

            //最后更新日期
            try
            {
                // A DBNull date gives "", so Convert.ToDateTime throws and the field stays null.
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { } //do nothing

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 自动编号
        /// </summary>
        [Output]
        public virtual Int32 AutoID
        {
            // The OutputAttribute on this property is applied with no named argument, so its
            // Output flag reads false.
            get { return _autoid; }
            set { _autoid = value; }
        }


        /// <summary>
        /// 授权组名称
        /// </summary>
        public virtual String GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }


        /// <summary>
        /// 是否删除
        /// </summary>
        public virtual Boolean IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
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
        public virtual int? LMOperID
        {
            // Null until a parsable LMOperID has been loaded or assigned.
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }


        /// <summary>
        /// 最后更新日期
        /// </summary>
        public virtual DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        #endregion
    }
}
