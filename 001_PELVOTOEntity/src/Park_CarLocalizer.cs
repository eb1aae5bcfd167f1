/*
 * Loads one car localizer row into a serializable object that has one settable property per
 * column. Its two constructors fill the object from a live IDataReader record or from a DataRow.
 * Both read the same 22 named columns with direct casts, so the row shape must match exactly:
 * every column must be present, non-null and of the exact CLR type. There is no Hashtable
 * conversion step that swallows errors. Any mismatch throws out of the constructor instead of
 * leaving a field at its default.
 */
using System;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 车位检测器表（Park_CarLocalizer）业务实体对象
    /// </summary>
    [Serializable]
    public class Park_CarLocalizer
    {
        #region 构造函数
        /// <summary>
        /// 表实体构造函数
        /// </summary>
        public Park_CarLocalizer()
        {
        }
        /// <summary>
        /// IDataReader构造函数
        /// </summary>
        /// <param name="dr">IDataReader</param>
        public Park_CarLocalizer(System.Data.IDataReader dr)
        {
            // Each value is unboxed or cast straight from the reader's current record, so the
            // reader must already be positioned on a row. A DBNull in any column throws
            // InvalidCastException. An integer column of another width also fails: a smallint 3
            // arrives boxed as Int16 and cannot be unboxed as int.
            this._localizerno = (string)dr["LocalizerNo"];
            this._workstationno = (string)dr["WorkStationNo"];
            this._comno = (int)dr["COMNo"];
            this._address = (int)dr["Address"];
            this._floorno = (int)dr["FloorNo"];
            this._xpos = (int)dr["XPos"];
            this._ypos = (int)dr["YPos"];
            this._orientation = (int)dr["Orientation"];
            this._remark = (string)dr["Remark"];
            this._coperid = (int)dr["COperID"];
            // CDateTime and LMDateTime are non-nullable DateTime fields. A row whose time column
            // holds DBNull cannot be loaded, because the cast throws rather than yielding
            // DateTime.MinValue.
            this._cdatetime = (DateTime)dr["CDateTime"];
            this._lmoperid = (int)dr["LMOperID"];
            this._lmdatetime = (DateTime)dr["LMDateTime"];
            this._ledinfo = (string)dr["LedInfo"];
            this._areaname = (string)dr["AreaName"];
            this._deviceid = (int)dr["DeviceID"];
            // The unbox to bool needs a boolean-typed column such as a bit column. An integer
            // column holding 0 or 1 fails here with InvalidCastException.
            this._ispc = (bool)dr["IsPC"];
            this._pcname = (string)dr["PCName"];
            this._pchintinfo = (string)dr["PCHintInfo"];
            this._pccomport = (int)dr["PCComPort"];
            this._pcdescribe = (string)dr["PCDescribe"];
            this._place = (string)dr["Place"];
        }
        /// <summary>
        /// DataRow构造函数
        /// </summary>
        /// <param name="dr">DataRow</param>
        public Park_CarLocalizer(System.Data.DataRow dr)
        {
            // Reads the same columns in the same order as the IDataReader constructor, so a column
            // added or renamed must be changed in both. DataRow's indexer throws ArgumentException
            // for a column name the table does not contain.
            this._localizerno = (string)dr["LocalizerNo"];
            this._workstationno = (string)dr["WorkStationNo"];
            this._comno = (int)dr["COMNo"];
            this._address = (int)dr["Address"];
            this._floorno = (int)dr["FloorNo"];
            this._xpos = (int)dr["XPos"];
            this._ypos = (int)dr["YPos"];
            this._orientation = (int)dr["Orientation"];
            this._remark = (string)dr["Remark"];
            this._coperid = (int)dr["COperID"];
            this._cdatetime = (DateTime)dr["CDateTime"];
            this._lmoperid = (int)dr["LMOperID"];
            this._lmdatetime = (DateTime)dr["LMDateTime"];
            this._ledinfo = (string)dr["LedInfo"];
            this._areaname = (string)dr["AreaName"];
            this._deviceid = (int)dr["DeviceID"];
            this._ispc = (bool)dr["IsPC"];
            this._pcname = (string)dr["PCName"];
            this._pchintinfo = (string)dr["PCHintInfo"];
            this._pccomport = (int)dr["PCComPort"];
            this._pcdescribe = (string)dr["PCDescribe"];
            // If any cast above throws, the exception leaves the constructor, so the caller never
            // receives a half-filled instance from either row constructor.
            this._place = (string)dr["Place"];
        }
        #endregion

        #region 属性

        /// <summary>
        /// Backing fields start at their CLR defaults (null, 0, false, DateTime.MinValue) when the
        /// parameterless constructor is used. The row constructors write these fields directly.
        /// </summary>
        string _localizerno;
        string _workstationno;
        int _comno;
        int _address;
        int _floorno;
        int _xpos;
        int _ypos;
        int _orientation;
        string _remark;
        int _coperid;
        DateTime _cdatetime;
        int _lmoperid;
        DateTime _lmdatetime;
        string _ledinfo;
        string _areaname;
        int _deviceid;
        bool _ispc;
        string _pcname;
        string _pchintinfo;
        int _pccomport;
        string _pcdescribe;
        string _place;

        /// <summary>
        /// 
        /// LocalizerNo
        /// </summary>
        public virtual string LocalizerNo
        {
            get { return _localizerno; }
            set { _localizerno = value; }
        }
        /// <summary>
        /// 
        /// WorkStationNo
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }
        /// <summary>
        /// 
        /// COMNo
        /// </summary>
        public virtual int COMNo
        {
            get { return _comno; }
            set { _comno = value; }
        }
        /// <summary>
        /// 
        /// Address
        /// </summary>
        public virtual int Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// 
        /// FloorNo
        /// </summary>
        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }
        /// <summary>
        /// 
        /// XPos
        /// </summary>
        public virtual int XPos
        {
            get { return _xpos; }
            set { _xpos = value; }
        }
        /// <summary>
        /// 
        /// YPos
        /// </summary>
        public virtual int YPos
        {
            get { return _ypos; }
            set { _ypos = value; }
        }
        /// <summary>
        /// 
        /// Orientation
        /// </summary>
        public virtual int Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }
        /// <summary>
        /// 
        /// Remark
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 
        /// COperID
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 
        /// CDateTime
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 
        /// LMOperID
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 
        /// LMDateTime
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 
        /// LedInfo
        /// </summary>
        public virtual string LedInfo
        {
            get { return _ledinfo; }
            set { _ledinfo = value; }
        }
        /// <summary>
        /// 
        /// AreaName
        /// </summary>
        public virtual string AreaName
        {
            get { return _areaname; }
            set { _areaname = value; }
        }
        /// <summary>
        /// 
        /// DeviceID
        /// </summary>
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        /// <summary>
        /// 
        /// IsPC
        /// </summary>
        public virtual bool IsPC
        {
            get { return _ispc; }
            set { _ispc = value; }
        }
        /// <summary>
        /// 
        /// PCName
        /// </summary>
        public virtual string PCName
        {
            get { return _pcname; }
            set { _pcname = value; }
        }
        /// <summary>
        /// 
        /// PCHintInfo
        /// </summary>
        public virtual string PCHintInfo
        {
            get { return _pchintinfo; }
            set { _pchintinfo = value; }
        }
        /// <summary>
        /// 
        /// PCComPort
        /// </summary>
        public virtual int PCComPort
        {
            get { return _pccomport; }
            set { _pccomport = value; }
        }
        /// <summary>
        /// 
        /// PCDescribe
        /// </summary>
        public virtual string PCDescribe
        {
            get { return _pcdescribe; }
            set { _pcdescribe = value; }
        }
        /// <summary>
        /// 
        /// Place
        /// </summary>
        public virtual string Place
        {
            // All accessors are plain virtual get/set pairs with no validation or range checks.
            // The row constructors assign the backing fields, not the properties, so an override
            // of a setter in a subclass does not run during loading.
            get { return _place; }
            set { _place = value; }
        }
        #endregion
    }
}
