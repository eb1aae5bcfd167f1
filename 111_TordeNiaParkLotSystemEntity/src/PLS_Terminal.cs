/*
 * Represents a terminal device: its number, name, map position, in-use flag and reader settings
 * (channel, reader type, baud). A Hashtable, a reader row or each row of a DataTable is turned
 * into a column-name Hashtable and passed to ConvertEntity. Every column except AutoID is read in
 * its own try block, so a bad value only leaves that field unchanged, while AutoID is parsed
 * outside any try block and can make construction fail.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// Terminal对象实体，终端机实体类
    /// </summary>
    [Serializable]
    public class PLS_Terminal
    {
        public PLS_Terminal()
        {
        }

        /// <summary>
        /// hashtable构造实体
        /// </summary>
        /// <param name="dr">hashtable转换对象</param>
        public PLS_Terminal(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// IDataReader构造实体
        /// </summary>
        /// <param name="dr">转换对象</param>
        public PLS_Terminal(IDataReader dr)
        {
            // Copies the reader's current row; two columns with the same name make Hashtable.Add
            // throw ArgumentException.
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
        public static IList<PLS_Terminal> GetList(DataTable dt)
        {
            // Builds one Hashtable and one terminal per row; if any row throws in ConvertEntity,
            // the whole call fails and returns no list.
            IList<PLS_Terminal> rlist = new List<PLS_Terminal>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hash = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hash.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                rlist.Add(new PLS_Terminal(hash));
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
            // The null check covers only a missing key; a DBNull value is not null, its text is
            // empty, and Convert.ToInt64 throws FormatException out of ConvertEntity and its
            // callers. A value such as an int 15 or "15" gives 15.
            if (dr["AutoID"] != null)
            {
                this.AutoID = Convert.ToInt64(dr["AutoID"].ToString());
            }
            try
            {
                // String casts take null from a missing key but throw on DBNull, which is caught
                // and leaves the field as it was.
                this._terminalno = (string)dr["TerminalNo"];
            }
            catch { }
            try
            {
                this._fullname = (string)dr["FullName"];
            }
            catch { }
            try
            {
                this._mapno = (string)dr["MapNo"];
            }
            catch { }
            try
            {
                // X and Y go through text, so any integer type in int range works; a value such as
                // 12.5 fails to parse and the coordinate stays as it was.
                this._x = Convert.ToInt32(dr["X"].ToString());
            }
            catch { }
            try
            {
                this._y = Convert.ToInt32(dr["Y"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToBoolean on text accepts only "True" or "False", ignoring case and
                // surrounding spaces; a bool column gives "True" and works, but an int 1 gives
                // "1", throws, and leaves IsUsed false on a new object.
                this._isused = Convert.ToBoolean(dr["IsUsed"].ToString());
            }
            catch { }
            try
            {
                // Channel, ReaderType and Baud use the same text parse; the parsed baud is stored
                // with no check on its range.
                this._channel = Convert.ToInt32(dr["Channel"].ToString());
            }
            catch { }
            try
            {
                this._readertype = Convert.ToInt32(dr["ReaderType"].ToString());
            }
            catch { }
            try
            {
                this._baud = Convert.ToInt32(dr["Baud"].ToString());
            }
            catch { }
        }

        #endregion 每个实体相应
        #region Model
        private string _terminalno;
        private string _fullname;
        private string _mapno;
        private int _x;
        private int _y;
        private bool _isused;
        private int _channel;
        private int _readertype;
        private int _baud;
        private long _autoID;
        public virtual long AutoID
        {
            set { _autoID = value; }
            get { return _autoID; }
        }
        /// <summary>
        /// 终端机编号
        /// </summary>
        public virtual string TerminalNo
        {
            set { _terminalno = value; }
            get { return _terminalno; }
        }
        /// <summary>
        /// 终端机名称
        /// </summary>
        public virtual string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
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
        /// 终端机x轴坐标
        /// </summary>
        public virtual int X
        {
            set { _x = value; }
            get { return _x; }
        }
        /// <summary>
        /// 终端机y轴坐标
        /// </summary>
        public virtual int Y
        {
            set { _y = value; }
            get { return _y; }
        }
        /// <summary>
        /// 终端机是否在使用
        /// </summary>
        public virtual bool IsUsed
        {
            set { _isused = value; }
            get { return _isused; }
        }
        public virtual int Channel
        {
            set { _channel = value; }
            get { return _channel; }
        }
        public virtual int ReaderType
        {
            set { _readertype = value; }
            get { return _readertype; }
        }
        public virtual int Baud
        {
            set { _baud = value; }
            get { return _baud; }
        }
        #endregion Model

    }
}
