/*
 * Carries one kiosk row, filled from a reader row or DataTable row that is first copied into a
 * Hashtable keyed by column name and then read key by key in ConvertEntity. Each read has its own
 * try block that ignores failures. String fields are cast directly instead of converted with
 * ToString, so a DBNull leaves them null rather than empty. The creation and last-change audit
 * fields, except the creator ID, are nullable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
    /// <summary>
    /// Value object for Park_Kiosk
    /// </summary>
    [Serializable]
    public class Park_Kiosk
    {
        #region Properties

        private String _kioskno;
        private Int32 _siteid;
        private String _kioskname;
        private String _remark;
        private Int32 _coperid;
        /// <summary>
        /// Nullable, so a kiosk row without a usable CDateTime reads null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;

        #endregion

        #region Constructors

        public Park_Kiosk() { }

        public Park_Kiosk(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Needs the reader to be on a row already; a repeated column name makes Hashtable.Add
        /// throw.
        /// </summary>
        public Park_Kiosk(System.Data.IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0, l = dr.FieldCount; i < l; i++)
            {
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
        public static IList<Park_Kiosk> GetList(DataTable dt)
		{
            // One object per row in row order; an empty table gives an empty list.
            IList<Park_Kiosk> retList = new List<Park_Kiosk>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Park_Kiosk(m));
            }
            return retList;
		}
        /// <summary>
        /// 从Hashtable取对象属性值
        /// </summary>
        /// <param name="dr">dr</param>
        public void ConvertEntity(Hashtable dr)
        {
            //机器编号
            try
            {
                // A missing key returns null, and the cast gives null with no throw; a DBNull
                // value makes the cast throw, so the field keeps its current value.
                _kioskno = (String)dr["KioskNo"];
            }
            catch { } //do nothing

            //位置编号
            try
            {
                // SiteID goes through text, so the int 7 becomes "7" and then 7, while DBNull
                // gives "", the parse throws, and a new object keeps 0.
                _siteid = Convert.ToInt32(dr["SiteID"].ToString());
            }
            catch { } //do nothing

            //机器名称
            try
            {
                _kioskname = (String)dr["KioskName"];
            }
            catch { } //do nothing

            //备注
            try
            {
                // Remark stays null for a DBNull value, because the cast throws and the catch
                // skips the assignment.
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
                // A parsed date is lifted into the nullable field; when the parse fails the field
                // keeps null on a new object.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { } //do nothing

            //最后更新人
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { } //do nothing

            //最后更新日期
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { } //do nothing

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 机器编号
        /// </summary>
        public virtual String KioskNo
        {
            // Null when KioskNo was missing or DBNull at load time.
            get { return _kioskno; }
            set { _kioskno = value; }
        }


        /// <summary>
        /// 位置编号
        /// </summary>
        public virtual Int32 SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }


        /// <summary>
        /// 机器名称
        /// </summary>
        public virtual String KioskName
        {
            get { return _kioskname; }
            set { _kioskname = value; }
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
        public virtual DateTime? CDateTime
        {
            // Null until a parsable CDateTime has been loaded or assigned.
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }


        /// <summary>
        /// 最后更新人
        /// </summary>
        public virtual int? LMOperID
        {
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
