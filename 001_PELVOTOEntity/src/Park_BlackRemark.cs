/*
 * Builds a remark record from database results: an ID, the remark text, and the IDs and timestamps
 * of its creator and last modifier. Each entry point turns a row into a Hashtable keyed by column
 * name and then passes it to ConvertEntity, which fills the fields one by one. The entry points
 * are a Hashtable, the current row of an IDataReader, or every row of a DataTable through GetList.
 * The properties are plain virtual wrappers over those fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace PELVOTO.Entity
{
    /// <summary>
    /// 车辆放行记录实体
    /// </summary>
    [System.Serializable()]
    public class Park_BlackRemark
    {
        /// <summary>
        /// Leaves every field at its type default: 0 for the IDs, null for the remark and
        /// DateTime.MinValue for both timestamps.
        /// </summary>
        public Park_BlackRemark()
        { }
        public Park_BlackRemark(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current row, so the caller must already have called Read() and
        /// had it return true. If the result has two columns with the same name, Hashtable.Add
        /// throws ArgumentException, and nothing here catches it.
        /// </summary>
        public Park_BlackRemark(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(ht);

        }

        /// <summary>
        /// 多个Park_BlackRemark实体
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        public static IList<Park_BlackRemark> GetList(DataTable dt)
        {
            // An empty table yields an empty list. Each row gets its own Hashtable and entity, so
            // no state is shared between list items.
            IList<Park_BlackRemark> entitys = new List<Park_BlackRemark>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                entitys.Add(new Park_BlackRemark(ht));
            }

            return entitys;
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
   
            // Each field has its own try, so one bad column does not stop the others. A missing
            // key gives null from the Hashtable, ToString then throws, the exception is swallowed
            // and the field keeps its previous value. On a reused instance, that previous value is
            // whatever an earlier call left there.
            try { _blackRemID = Convert.ToInt32(dr["BlackRemID"].ToString()); }
            catch { }
            // A direct cast rather than a conversion: a DBNull cell throws InvalidCastException,
            // which is swallowed, and a missing key assigns null.
            try { _blackRemark = (string)dr["BlackRemark"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // The date is formatted as text and parsed back under the current culture, so both
            // steps must use the same culture's date format.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
        }
        
        #region 字段

        /// <summary>
        /// 放行记录ID
        /// </summary>
        int _blackRemID;

        /// <summary>
        /// 放行记录
        /// </summary>
        string _blackRemark;/// <summary>
        /// 创建人ID
        /// </summary>
        int _coperid;

        /// <summary>
        /// 创建时间
        /// </summary>
        DateTime _cdatetime;

        /// <summary>
        /// 最后修改者ID
        /// </summary>
        int _lmoperid;

        /// <summary>
        /// 最后修改者时间
        /// </summary>
        DateTime _lmdatetime;
        #endregion

        #region 属性

        /// <summary>
        /// 放行记录ID
        /// </summary>
        public virtual int BlackRemID
        {
            get { return _blackRemID; }
            set { _blackRemID = value; }
        }

        /// <summary>
        /// 放行记录
        /// </summary>
        public virtual string BlackRemark
        {
            get { return _blackRemark; }
            set { _blackRemark = value;}
        }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 最后修改者ID
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 最后修改者时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        #endregion
    }
}
