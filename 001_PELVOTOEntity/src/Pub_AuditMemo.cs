/*
 * Pairs an operator id and a check memo under an AutoId, mapped from database rows onto a
 * serializable object. Readers and DataTables are flattened into a Hashtable by column name and
 * passed to ConvertEntity, which converts the three fields independently and ignores any that
 * fail.
 */
using System;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Pub_AuditMemo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_AuditMemo
    {
        public Pub_AuditMemo()
        { }
        #region Model
        private int _operid;
        private string _checkmemo;
        private int _autoid;
        public virtual int OperId
        {
            set { _operid = value; }
            get { return _operid; }
        }
        public virtual string CheckMemo
        {
            set { _checkmemo = value; }
            get { return _checkmemo; }
        }
        public virtual int AutoId
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        #endregion Model
        #region 自动生成类转换

        /// <summary>
        /// Creates the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Pub_AuditMemo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pub_AuditMemo"/> class.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public Pub_AuditMemo(System.Data.IDataReader dr)
        {
            // Copies only the reader's current record, so Read must have been called first;
            // repeated field names make Hashtable.Add throw.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns></returns>
        public static System.Collections.Generic.IList<Pub_AuditMemo> GetList(DataTable dt)
        {
            System.Collections.Generic.IList<Pub_AuditMemo> list = new System.Collections.Generic.List<Pub_AuditMemo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Reads each cell by column name, so column order does not matter; one entity
                    // is added per row.
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_AuditMemo(ht));
            }
            return list;
        }

        /// <summary>
        /// Converts the entity.
        /// </summary>
        /// <param name="dr">The dr.</param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Keys are case-sensitive, so the row must use OperId, not OperID; a missing or
                // DBNull value throws inside the try and leaves 0.
                this._operid = Convert.ToInt32(dr["OperId"].ToString());
            }
            catch { }
            try
            {
                // A missing key sets CheckMemo to null; a DBNull value fails the string cast and
                // keeps the old memo.
                this._checkmemo = (string)dr["CheckMemo"];
            }
            catch { }
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch { }
        }

        #endregion
    }

}
