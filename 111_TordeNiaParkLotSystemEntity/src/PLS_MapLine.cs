/*
 * Describes one line segment on a map: its name, map number, start and end coordinates as text,
 * and its length. The Hashtable constructor, the IDataReader constructor and GetList all turn a
 * row into a Hashtable keyed by column name and pass it to ConvertEntity. ConvertEntity sets each
 * field independently and skips any value it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;




namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 地图-线
    /// </summary>
    [Serializable]
    public class PLS_MapLine
    {
        #region Model
        private string _linename;
        private string _mapno;
        private string _startxy;
        private string _endxy;
        private float _distance;
        #endregion
        #region 构造

        /// <summary>
        /// 地图-线
        /// </summary>
        public PLS_MapLine()
        {
        }

        /// <summary>
        /// 地图-线
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_MapLine(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 地图-线
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_MapLine(IDataReader dr)
        {
            // Reads only the current row, and duplicate column names make Hashtable.Add throw.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="dt">数据行</param>
        /// <returns>对象集合</returns>
        public static IList<PLS_MapLine> GetList(DataTable dt)
        {
            // An empty table gives an empty list; rows are converted in order.
            IList<PLS_MapLine> list = new List<PLS_MapLine>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                {
                    ht.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                }
                list.Add(new PLS_MapLine(ht));
            }
            return list;
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="dr">数据行</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Fields are read independently, so the key order here has no effect; a failed read
            // leaves that field unchanged.
            try
            {
                // Plain cast: a missing key sets null, while DBNull or a non-string value throws
                // and is skipped.
                this._linename = (string)dr["LineName"];
            }
            catch { }
            try
            {
                // ToString, unlike the cast used for LineName, accepts non-string columns and
                // turns DBNull into an empty string. Only a missing key, which makes ToString run
                // on null, leaves the field untouched.
                this._endxy = dr["EndXY"].ToString();
            }
            catch { }
            try
            {
                this._startxy = dr["StartXY"].ToString();
            }
            catch { }
            try
            {
                this._mapno = (string)dr["MapNo"];
            }
            catch { }
            try
            {
                // Parsed from text with the current culture, so a float column such as 12.5
                // round-trips. DBNull gives an empty string that fails to parse, and Distance
                // stays 0.
                this._distance = Convert.ToSingle(dr["Distance"].ToString());
            }
            catch { }
        }

        /// <summary>
        /// 图例名称
        /// </summary>
        public string LineName
        {
            get { return this._linename; }
            set { this._linename = value; }
        }

        /// <summary>
        /// 地图编号
        /// </summary>
        public string MapNo
        {
            get { return this._mapno; }
            set { this._mapno = value; }
        }

        /// <summary>
        /// 开始xy坐标，分隔符“|”
        /// </summary>
        public string StartXY
        {
            get { return this._startxy; }
            set { this._startxy = value; }
        }

        /// <summary>
        /// 结束xy坐标，分隔符“|”
        /// </summary>
        public string EndXY
        {
            get { return this._endxy; }
            set { this._endxy = value; }
        }

        /// <summary>
        /// 距离
        /// </summary>
        public float Distance
        {
            get { return this._distance; }
            set { this._distance = value; }
        }
        #endregion
    }
}
