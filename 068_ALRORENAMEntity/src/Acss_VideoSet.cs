/*
 * Maps one row of video-linkage settings onto an Acss_VideoSet object that exposes each column as
 * a property. Rows arrive as a Hashtable, as the current row of an IDataReader, or as a DataTable
 * through GetList. The last two are first copied into a Hashtable keyed by column name.
 * ConvertEntity then fills each field in its own try block and skips columns that are missing or
 * fail to convert. LocationStr is a public field that no conversion path touches.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 视频联动
    /// </summary>
    [Serializable]
    public class Acss_VideoSet
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss_VideoSet()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_VideoSet(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss_VideoSet(IDataReader dr)
        {
            // Uses only the row the reader is currently on. A result with two columns of the same
            // name makes Hashtable.Add throw ArgumentException.
            Hashtable hashTable = new Hashtable();
            for (int I = 0; I < dr.FieldCount; I++)
            {
                hashTable.Add(dr.GetName(I), dr[I]);
            }
            this.ConvertEntity(hashTable);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public static IList<Acss_VideoSet> GetList(DataTable dt)
        {
            IList<Acss_VideoSet> listReturn = new List<Acss_VideoSet>();
            // One entity per row, in row order. An empty table gives an empty list, not null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss_VideoSet(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Per-column try blocks keep one bad value from blocking the rest. A missing key or a
            // DBNull value makes the conversion throw, the exception is dropped, and the field
            // keeps its earlier value.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            try
            {
                this._videono = Convert.ToInt32(dr["VideoNo"].ToString());
            }
            catch { }
            try
            {
                // Location is read as an integer code. Nothing here maps it to LocationStr.
                this._location = Convert.ToInt32(dr["Location"].ToString());
            }
            catch { }
            try
            {
                // XPos and YPos are plain ints with no bounds check. "120" becomes 120, but
                // "120.5" fails Convert.ToInt32, so the field keeps its earlier value.
                this._xpos = Convert.ToInt32(dr["XPos"].ToString());
            }
            catch { }
            try
            {
                this._ypos = Convert.ToInt32(dr["YPos"].ToString());
            }
            catch { }
            try
            {
                this._remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Parsed from the value's text under the current culture, so formatting and
                // parsing must use matching culture settings.
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }
        #endregion


        #region private Member Variables
        private int _autoid;
        private string _workstationno;
        private int _videono;
        private int _location;
        private int _xpos;
        private int _ypos;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        /// <summary>
        /// A public field, not a property. ConvertEntity and the constructors never set it, so it
        /// stays an empty string until a caller assigns it. Because the class is Serializable, it
        /// is serialized along with the private fields.
        /// </summary>
        public string LocationStr = "";//显示用(编辑视频设置位置)
        #endregion
        #region Public Properties

        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 操作站编号
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// 视频编号
        /// </summary>
        public virtual int VideoNo
        {
            get { return _videono; }
            set { _videono = value; }
        }

        /// <summary>
        /// 视频位置
        /// </summary>
        public virtual int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// X坐标
        /// </summary>
        public virtual int XPos
        {
            get { return _xpos; }
            set { _xpos = value; }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        public virtual int YPos
        {
            get { return _ypos; }
            set { _ypos = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 创建人员
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建日期时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 最后修改人员
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 最后修改日期时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        #endregion
    }
}
