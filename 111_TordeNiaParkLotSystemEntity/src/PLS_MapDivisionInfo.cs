/*
 * Represents one tile of a map: its map code, the tile's path and the image bytes. Objects come
 * from explicit values, a Hashtable, a data reader row, a DataRow, or in bulk from a DataTable
 * through GetList. The reader and table routes copy each row into a Hashtable and reuse
 * ConvertEntity. AutoID and ImgData are optional, while MapNo and MapPath must be strings or
 * absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 地图块信息实体
    /// </summary>
    [Serializable]
    public class PLS_MapDivisionInfo
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PLS_MapDivisionInfo()
        { }

        /// <summary>
        /// 构造函数重载
        /// </summary>
        /// <param name="mapNo">地图编码</param>
        /// <param name="mapPath">地图块路径</param>
        /// <param name="imageData">图片的二进制数据</param>
        public PLS_MapDivisionInfo(string mapNo, string mapPath, byte[] imageData)
        {
            this.MapNo = mapNo;
            this.MapPath = mapPath;
            this.ImgData = imageData;
        }

        /// <summary>
        /// 哈希表对象初始化
        /// </summary>
        /// <param name="dr">哈希表集合</param>
        public PLS_MapDivisionInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 数据流对象初始化
        /// </summary>
        /// <param name="dr">数据流</param>
        public PLS_MapDivisionInfo(IDataReader dr)
        {
            // Reads only the current row, so Read must have returned true; duplicate column names
            // make Hashtable.Add throw.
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
        public static IList<PLS_MapDivisionInfo> GetList(DataTable dt)
        {
            // Builds one entity per row in order; an exception from any row's ConvertEntity
            // propagates and no list is returned.
            IList<PLS_MapDivisionInfo> rlist = new List<PLS_MapDivisionInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                rlist.Add(new PLS_MapDivisionInfo(hash));
            }

            return rlist;
        }

        #region 属性
        private int _autoID;
        /// <summary>
        /// 批次
        /// </summary>
        public int AutoID
        {
            get { return _autoID; }
            set { _autoID = value; }
        }

        private string _mapNo;
        /// <summary>
        /// 地图编码
        /// </summary>
        public string MapNo
        {
            get { return _mapNo; }
            set { _mapNo = value; }
        }

        private string _mapPath;
        /// <summary>
        /// 地图块路径
        /// </summary>
        public string MapPath
        {
            get { return _mapPath; }
            set { _mapPath = value; }
        }

        /// <summary>
        /// 图片数据
        /// </summary>
        public virtual byte[] ImgData { get; set; }

        #endregion

        #region 赋值

        /// <summary>
        /// Hashtable的实体转换
        /// </summary>
        /// <param name="dr">哈希表集合</param>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Needs an exact boxed int: a missing key (null), DBNull or a bigint column throws
                // and is caught, leaving AutoID unchanged.
                this.AutoID = (int)dr["AutoID"];
            }
            catch
            {
            }

            // These two casts are outside any try block: a missing key gives null, but a DBNull
            // value throws InvalidCastException out of the constructor and out of GetList.
            this.MapNo = (string)dr["MapNo"];
            this.MapPath = (string)dr["MapPath"];
            try
            {
                // A DBNull or non-byte-array value is swallowed, and ImgData stays null on a new
                // object.
                this.ImgData = (byte[])dr["ImgData"];
            }
            catch
            {
            }
        }

        /// <summary>
        /// 根据DataRow转换
        /// </summary>
        public PLS_MapDivisionInfo(DataRow dr)
        {
            try
            {
                // Mirrors ConvertEntity but indexes the DataRow directly, so a column missing from
                // the table throws ArgumentException at MapNo or MapPath, while at AutoID or
                // ImgData the try blocks swallow it.
                this.AutoID = (int)dr["AutoID"];
            }
            catch
            {
            }

            this.MapNo = (string)dr["MapNo"];
            this.MapPath = (string)dr["MapPath"];
            try
            {
                this.ImgData = (byte[])dr["ImgData"];
            }
            catch
            {
            }
        }
        #endregion
    }
}
