/*
 * Carries one company contact person, filled from a reader row or DataTable row that is copied
 * into a Hashtable keyed by column name and then read key by key in ConvertEntity. Each read has
 * its own try block that ignores failures, so an absent or unparsable value leaves that field at
 * its current value. String fields use ToString, so DBNull gives an empty string, while numbers
 * fall back to 0 on a new object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
    /// <summary>
    /// Value object for Pub_ExamineCompanyUser
    /// </summary>
    [Serializable]
    public class Pub_ExamineCompanyUser
    {
        #region Properties

        private Int32 _autoid;
        private String _username;
        private Int32 _gender;
        private String _mobile;
        private Int32 _companyid;
        private String _position;

        #endregion

        #region Constructors

        public Pub_ExamineCompanyUser() { }

        public Pub_ExamineCompanyUser(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExamineCompanyUser(System.Data.IDataReader dr)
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
        public static IList<Pub_ExamineCompanyUser> GetList(DataTable dt)
		{
            // One object per row in row order; an empty table gives an empty list.
            IList<Pub_ExamineCompanyUser> retList = new List<Pub_ExamineCompanyUser>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Pub_ExamineCompanyUser(m));
            }
            return retList;
		}
        /// <summary>
        /// 从Hashtable取对象属性值
        /// </summary>
        /// <param name="dr">dr</param>
        public void ConvertEntity(Hashtable dr)
        {
            //自增字段
            try
            {
                // A boxed 42 becomes "42" and parses to 42; DBNull gives "", the parse throws, and
                // a new object keeps 0.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { } //do nothing

            //姓名
            try
            {
                // A missing key makes ToString throw on null and leaves the field unchanged;
                // DBNull gives an empty string.
                _username = dr["UserName"].ToString();
            }
            catch { } //do nothing

            //性别（1男，2女）
            try
            {
                // Any integer text is stored as it is; nothing here limits the value to the codes
                // listed above.
                _gender = Convert.ToInt32(dr["Gender"].ToString());
            }
            catch { } //do nothing

            //电话号码
            try
            {
                // Stored as text with no format check, so a DBNull number loads as an empty
                // string.
                _mobile = dr["Mobile"].ToString();
            }
            catch { } //do nothing

            //公司ID
            try
            {
                // A missing or non-numeric CompanyID leaves 0 on a new object.
                _companyid = Convert.ToInt32(dr["CompanyID"].ToString());
            }
            catch { } //do nothing

            //职务
            try
            {
                _position = dr["Position"].ToString();
            }
            catch { } //do nothing

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 自增字段
        /// </summary>
        public virtual Int32 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public virtual String UserName
        {
            get { return _username; }
            set { _username = value; }
        }


        /// <summary>
        /// 性别（1男，2女）
        /// </summary>
        public virtual Int32 Gender
        {
            // Reads 0 when no usable Gender was loaded, which is neither of the listed codes.
            get { return _gender; }
            set { _gender = value; }
        }


        /// <summary>
        /// 电话号码
        /// </summary>
        public virtual String Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }


        /// <summary>
        /// 公司ID
        /// </summary>
        public virtual Int32 CompanyID
        {
            get { return _companyid; }
            set { _companyid = value; }
        }


        /// <summary>
        /// 职务
        /// </summary>
        public virtual String Position
        {
            // Null only when the Position key was missing; an empty string when its value was
            // DBNull.
            get { return _position; }
            set { _position = value; }
        }

        #endregion
    }
}
