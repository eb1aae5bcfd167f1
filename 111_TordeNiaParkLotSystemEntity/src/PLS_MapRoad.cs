/*
 * Describes a route on a map as a grid: cell width and height, a starting cell coordinate and a
 * text field of barriers. As in the other list-style entities, Hashtable, IDataReader and
 * DataTable input all become a column-name Hashtable that ConvertEntity reads field by field in
 * separate try blocks, so no bad column makes construction fail.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// MapRoad对象实体，地图障碍路线实体类
    /// </summary>
    [Serializable]
    public class PLS_MapRoad
    {
        public PLS_MapRoad()
        {
        }

        /// <summary>
        /// hashtable构造实体
        /// </summary>
        /// <param name="dr">hashtable转换对象</param>
        public PLS_MapRoad(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// IDataReader构造实体
        /// </summary>
        /// <param name="dr">转换对象</param>
        public PLS_MapRoad(IDataReader dr)
        {
            // The reader must already be on a row; a repeated column name makes Hashtable.Add
            // throw before ConvertEntity runs.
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
        public static IList<PLS_MapRoad> GetList(DataTable dt)
        {
            // Builds a fresh Hashtable for each row so values from one row never carry into the
            // next; an empty table gives an empty list.
            IList<PLS_MapRoad> rlist = new List<PLS_MapRoad>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                rlist.Add(new PLS_MapRoad(hash));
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
            try
            {
                // A missing key gives null, which the string cast accepts, so MapNo becomes null;
                // a DBNull or non-string value throws and is swallowed, keeping the earlier value.
                this._mapno = (string)dr["MapNo"];
            }
            catch { }
            try
            {
                // Parsing the text form accepts any integer type or numeric string in int range; a
                // decimal 12.5 gives text that Convert.ToInt32 rejects, so CellW keeps its earlier
                // value, and a missing key throws NullReferenceException on ToString and is caught
                // the same way.
                this._cellw = Convert.ToInt32(dr["CellW"].ToString());
            }
            catch { }
            try
            {
                this._cellh = Convert.ToInt32(dr["CellH"].ToString());
            }
            catch { }
            try
            {
                // BeginX and BeginY use the same parse; a value beyond int range throws
                // OverflowException, which is caught, so the coordinate stays 0 on a new object.
                this._beginx = Convert.ToInt32(dr["BeginX"].ToString());
            }
            catch { }
            try
            {
                this._beginy = Convert.ToInt32(dr["BeginY"].ToString());
            }
            catch { }
            try
            {
                // Barriers is kept as the raw string; nothing here checks or splits its format.
                this._barriers = (string)dr["Barriers"];
            }
            catch { }
        }

        #endregion 每个实体相应
        #region Model
        private string _mapno;
        private int _cellw;
        private int _cellh;
        private int _beginx;
        private int _beginy;
        private string _barriers;
        /// <summary>
        /// 地图编号
        /// </summary>
        public virtual string MapNo
        {
            set { _mapno = value; }
            get { return _mapno; }
        }
        /// <summary>
        /// 单个格子宽度
        /// </summary>
        public virtual int CellW
        {
            set { _cellw = value; }
            get { return _cellw; }
        }
        /// <summary>
        /// 单个格子高度
        /// </summary>
        public virtual int CellH
        {
            set { _cellh = value; }
            get { return _cellh; }
        }
        /// <summary>
        /// 路线起始x轴坐标
        /// </summary>
        public virtual int BeginX
        {
            set { _beginx = value; }
            get { return _beginx; }
        }
        /// <summary>
        /// 路线起始y轴坐标
        /// </summary>
        public virtual int BeginY
        {
            set { _beginy = value; }
            get { return _beginy; }
        }

        /// <summary>
        /// 存储障碍物信息字符串
        /// </summary>
        public virtual string Barriers
        {
            set { _barriers = value; }
            get { return _barriers; }
        }
        #endregion Model

    }
}
