/*
 * Maps one row of device data onto an Acss__Control object that exposes each column as a property.
 * The IDataReader constructor and GetList first copy a row into a Hashtable keyed by exact column
 * name. ConvertEntity then reads each expected column, converting it to text, int or DateTime
 * inside its own try block. A column that is missing, DBNull or unparsable is skipped, so the
 * matching field keeps its current value. Calling ConvertEntity again on an existing object
 * overwrites only the fields whose columns convert.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 设备表
    /// </summary>
    [Serializable]
    public class Acss__Control
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss__Control()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss__Control(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss__Control(IDataReader dr)
        {
            // Reads only the current row of the reader. Duplicate column names cause Hashtable.Add
            // to throw ArgumentException, which is not handled.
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
        public static IList<Acss__Control> GetList(DataTable dt)
        {
            IList<Acss__Control> listReturn = new List<Acss__Control>();
            // One entity per row, in row order. An empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss__Control(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // One try per column. A missing key gives null, whose ToString throws, and DBNull
            // gives "", which Convert rejects. The exception is discarded and the field is left
            // unchanged.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch { }
            try
            {
                // Copied as text. A DBNull column becomes an empty string rather than null.
                this._devicename = dr["DeviceName"].ToString();
            }
            catch { }
            try
            {
                // DevicePos is parsed as an int, so text such as "A1" fails and leaves the field
                // at 0 on a new object.
                this._devicepos = Convert.ToInt32(dr["DevicePos"].ToString());
            }
            catch { }
            try
            {
                this._workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            try
            {
                // DeviceType and CommType are stored as raw integer codes. This class neither
                // validates them nor maps them to meanings.
                this._devicetype = Convert.ToInt32(dr["DeviceType"].ToString());
            }
            catch { }
            try
            {
                this._commtype = Convert.ToInt32(dr["CommType"].ToString());
            }
            catch { }
            try
            {
                // Address is copied verbatim. Nothing here checks it against CommType.
                this._address = dr["Address"].ToString();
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
                // The date is written to text and parsed back under the current culture, so both
                // steps must share the same culture settings.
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
        /// <summary>
        /// Fields start at 0, null or DateTime.MinValue. After ConvertEntity, a field still holding
        /// its default was absent, failed to convert, or really held that value, and the class
        /// cannot tell these cases apart.
        /// </summary>
        private int _autoid;
        private int _deviceid;
        private string _devicename;
        private int _devicepos;
        private string _workstationno;
        private int _devicetype;
        private int _commtype;
        private string _address;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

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
        /// 设备编号
        /// </summary>
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        public virtual string DeviceName
        {
            get { return _devicename; }
            set { _devicename = value; }
        }

        /// <summary>
        /// 接口位置
        /// </summary>
        public virtual int DevicePos
        {
            get { return _devicepos; }
            set { _devicepos = value; }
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
        /// 设备类型
        /// </summary>
        public virtual int DeviceType
        {
            get { return _devicetype; }
            set { _devicetype = value; }
        }

        /// <summary>
        /// 通讯方式
        /// </summary>
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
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
