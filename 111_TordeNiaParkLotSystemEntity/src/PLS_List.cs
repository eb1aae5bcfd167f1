/*
 * Maps rows of a park-code and alias list table into PLS_List objects. A Hashtable, an IDataReader
 * row or each row of a DataTable becomes a column-name-to-value Hashtable that ConvertEntity reads
 * field by field. Each field is read in its own try block, so a missing, null or mistyped column
 * leaves only that field at its current value and the object is still built.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// List对象实体，黑白名单关系表实体类
    /// </summary>
    [Serializable]
    public class PLS_List
    {
        public PLS_List()
        {
        }

        /// <summary>
        /// hashtable构造实体
        /// </summary>
        /// <param name="dr">hashtable转换对象</param>
        public PLS_List(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// IDataReader构造实体
        /// </summary>
        /// <param name="dr">转换对象</param>
        public PLS_List(IDataReader dr)
        {
            // Copies the reader's current row, so Read must already have returned true;
            // Hashtable.Add throws ArgumentException if the reader returns two columns of the same
            // name, as a join can.
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hash.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hash);
        }

        /// <summary>
        /// 将DataTable转为IList集合
        /// </summary>
        /// <param name="dt">转换目标</param>
        /// <returns>集合</returns>
        public static IList<PLS_List> GetList(DataTable dt)
        {
            // Produces one entity per row in row order; an empty table gives an empty list, not
            // null.
            IList<PLS_List> rlist = new List<PLS_List>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                rlist.Add(new PLS_List(hash));
            }

            return rlist;
        }

        #region 属性名和ORM关联
        /// <summary>
        /// hashtable转换实体
        /// </summary>
        /// <param name="dr">hashtable对象</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Hashtable lookups are case-sensitive, so a key such as "autoid" is not found; a
            // missing key yields null, unboxing null into long throws and is swallowed, and the
            // field stays 0 on a new object. The cast needs an exact boxed long, so an int column
            // fails the same way.
            try
            {
                this._autoid = (long)dr["AutoID"];
            }
            catch { }
            try
            {
                this._parkcode = (string)dr["ParkCode"];
            }
            catch { }
            try
            {
                this._cid = (long)dr["CID"];
            }
            catch { }
            try
            {
                this._pid = (long)dr["PID"];
            }
            catch { }
            try
            {
                this._alias = (string)dr["Alias"];
            }
            catch { }
            try
            {
                // Goes through text so any integer type parses: a boxed int 2 or the string "2"
                // both give 2, while DBNull becomes "" and throws FormatException, which is caught
                // and keeps the previous value.
                this._operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }
        }

        #endregion 每个实体相应
        #region Model
        private long _autoid;
        private string _parkcode;
        private long _cid;
        private long _pid;
        private string _alias;
        private int _operid;
        public virtual long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 停车场编号
        /// </summary>
        public virtual string ParkCode
        {
            set { _parkcode = value; }
            get { return _parkcode; }
        }
        /// <summary>
        /// 保留字段
        /// </summary>
        public virtual long CID
        {
            set { _cid = value; }
            get { return _cid; }
        }
        /// <summary>
        /// 保留字段
        /// </summary>
        public virtual long PID
        {
            set { _pid = value; }
            get { return _pid; }
        }
        /// <summary>
        /// 别称
        /// </summary>
        public virtual string Alias
        {
            set { _alias = value; }
            get { return _alias; }
        }
        /// <summary>
        /// 操作标示(1:新增 2:修改 3:删除)
        /// </summary>
        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }
        #endregion Model

    }
}
