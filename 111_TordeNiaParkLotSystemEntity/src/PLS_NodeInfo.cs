/*
 * Represents a host node: its number, IP text, name, and the map and switch it belongs to.
 * Construction from a Hashtable, a reader row or each row of a DataTable passes through
 * ConvertEntity, which reads each column in its own try block, so one bad column only leaves that
 * field unset.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// NodeInfo对象实体，主机节点实体类
    /// </summary>
    [Serializable]
    public class PLS_NodeInfo
    {
        public PLS_NodeInfo()
        {
        }

        /// <summary>
        /// hashtable构造实体
        /// </summary>
        /// <param name="dr">hashtable转换对象</param>
        public PLS_NodeInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// IDataReader构造实体
        /// </summary>
        /// <param name="dr">转换对象</param>
        public PLS_NodeInfo(IDataReader dr)
        {
            // Copies the current reader row by position; duplicate column names throw from
            // Hashtable.Add.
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
        public static IList<PLS_NodeInfo> GetList(DataTable dt)
        {
            // Each row gets its own Hashtable and entity, added in table order.
            IList<PLS_NodeInfo> rlist = new List<PLS_NodeInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                rlist.Add(new PLS_NodeInfo(hash));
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
            // ConvertEntity is public and can be rerun on an existing object; with a partial
            // Hashtable, string fields whose keys are absent are set to null because the lookup
            // yields null, while AutoID keeps its value.
            try
            {
                // Unlike the string fields, AutoID is parsed from text, so an int 7, a long 7 or
                // "7" all give 7; DBNull turns into "" and a missing key into a
                // NullReferenceException, both caught, keeping the default 0.
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // The string casts accept null from a missing key; a DBNull value throws
                // InvalidCastException, is swallowed, and leaves the field null on a new object.
                this._nodeno = (string)dr["NodeNo"];
            }
            catch { }
            try
            {
                // NodeIP is stored as the given text; no address format is checked.
                this._nodeip = (string)dr["NodeIP"];
            }
            catch { }
            try
            {
                this._nodename = (string)dr["NodeName"];
            }
            catch { }
            try
            {
                this._mapno = (string)dr["MapNo"];
            }
            catch { }
            try
            {
                this._switchno = (string)dr["SwitchNo"];
            }
            catch { }
        }

        #endregion 每个实体相应
        #region Model
        private int _autoid;
        private string _nodeno;
        private string _nodeip;
        private string _nodename;
        private string _mapno;
        private string _switchno;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 节点编号
        /// </summary>
        public virtual string NodeNo
        {
            set { _nodeno = value; }
            get { return _nodeno; }
        }
        /// <summary>
        /// 主机节点ip
        /// </summary>
        public virtual string NodeIP
        {
            set { _nodeip = value; }
            get { return _nodeip; }
        }
        /// <summary>
        /// 主机节点名称
        /// </summary>
        public virtual string NodeName
        {
            set { _nodename = value; }
            get { return _nodename; }
        }
        /// <summary>
        /// 地图编号
        /// </summary>
        public virtual string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 交换机编号
        /// </summary>
        public virtual string SwitchNo
        {
            set { _switchno = value; }
            get { return _switchno; }
        }
        #endregion Model

    }
}
