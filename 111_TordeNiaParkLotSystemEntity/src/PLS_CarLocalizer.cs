/*
 * Holds one positioning-controller record: identity, device address, floor and X/Y position,
 * orientation, area, audit stamps and settings for an attached LED computer. Three entry points
 * load data: the Hashtable constructor, the IDataReader constructor and GetList over a DataTable.
 * Each reduces a row to a Hashtable keyed by column name and hands it to ConvertEntity, which
 * copies each known key into its field. Conversion is per field and forgiving, so a row with
 * missing, null or malformed columns still yields an object with the other fields set. The Show*,
 * Number and IsChecked members are never filled from data; IsChecked alone raises PropertyChanged
 * for data binding.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;



namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 定位控制器
    /// </summary>
    [Serializable]
    public class PLS_CarLocalizer : INotifyPropertyChanged
    {
        #region Model
        /// <summary>
        /// Backing fields for the persisted columns. ConvertEntity writes them directly, without
        /// going through the virtual setters.
        /// </summary>
        private int _autoid;
        private string _localizerno;
        private string _workstationno;
        private int _deviceid;
        private long _address;
        private string _ledinfo;
        private int _floorno;
        private int _xpos;
        private int _ypos;
        private int _orientation;
        private string _areaname;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private bool _ispc;
        private string _pcname;
        private string _pchintinfo;
        private int _pccomport;
        private string _pcdescribe;
        private string _place;
        private int _readintype;
        /// <summary>
        /// Explicitly false, so a new or freshly loaded item starts unselected; ConvertEntity never
        /// touches it.
        /// </summary>
        private bool _ischecked = false;

        #endregion

        #region 构造

        /// <summary>
        /// 定位控制器
        /// </summary>
        public PLS_CarLocalizer()
        {
        }

        /// <summary>
        /// 定位控制器
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_CarLocalizer(Hashtable dr)
        {
            // The Hashtable is read but not kept. Its keys must match the names used in
            // ConvertEntity exactly, since a default Hashtable compares keys case-sensitively.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 定位控制器
        /// </summary>
        /// <param name="dr">数据行</param>
        public PLS_CarLocalizer(IDataReader dr)
        {
            // Copies only the reader's current row, so Read must already have returned true. A
            // result set with two columns of the same name makes Hashtable.Add throw
            // ArgumentException, which is not caught here.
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
        /// <param name="dt">数据行集</param>
        /// <returns>对象集合</returns>
        public static IList<PLS_CarLocalizer> GetList(DataTable dt)
        {
            // Builds one object per row in table order; an empty table gives an empty list, never
            // null.
            IList<PLS_CarLocalizer> list = new List<PLS_CarLocalizer>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                {
                    // Each row gets its own Hashtable because ConvertEntity reads values by column
                    // name rather than by index.
                    ht.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                }
                list.Add(new PLS_CarLocalizer(ht));
            }
            return list;
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="dr">数据行</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each column is read in its own try/catch, so one bad value does not stop the rest. A
            // failed read leaves that field at its previous value, which is the type default on a
            // new object.
            try
            {
                // Numeric and date fields go through ToString and then Convert, which accepts any
                // numeric column type. A missing key yields null, so ToString throws; DBNull
                // becomes an empty string that fails to parse. Either way the field is left
                // unchanged. The key looked up is AutoId, with that exact casing.
                this._autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch { }
            try
            {
                // String fields use a plain cast. A missing key returns null and sets the field to
                // null, while DBNull or a non-string value throws and keeps the old value. Calling
                // ConvertEntity again on a reused object therefore clears absent strings but keeps
                // absent numbers.
                this._localizerno = (string)dr["LocalizerNo"];
            }
            catch { }
            try
            {
                this._workstationno = (string)dr["WorkStationNo"];
            }
            catch { }
            try
            {
                this._deviceid = Convert.ToInt32(dr["DeviceId"].ToString());
            }
            catch { }
            try
            {
                // Address is parsed as Int64, so values beyond the Int32 range are kept.
                this._address = Convert.ToInt64(dr["Address"].ToString());
            }
            catch { }
            try
            {
                this._ledinfo = (string)dr["LedInfo"];
            }
            catch { }
            try
            {
                this._floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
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
                this._orientation = Convert.ToInt32(dr["Orientation"].ToString());
            }
            catch { }
            try
            {
                this._areaname = (string)dr["AreaName"];
            }
            catch { }
            try
            {
                this._remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // The text is parsed with the current culture, so a DateTime column round-trips
                // through ToString. Text stored in another culture's format may fail to parse and
                // leave the default value.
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
            try
            {
                // Convert.ToBoolean on a string accepts only True or False, in any letter case. A
                // bit column boxed as bool gives "True" and loads. A numeric 1 gives the text "1",
                // which throws FormatException and leaves IsPC false.
                this._ispc = Convert.ToBoolean(dr["IsPC"].ToString());
            }
            catch { }
            try
            {
                this._pcname = (string)dr["PCName"];
            }
            catch { }
            try
            {
                this._pchintinfo = (string)dr["PCHintInfo"];
            }
            catch { }
            try
            {
                this._pccomport = Convert.ToInt32(dr["PCComPort"].ToString());
            }
            catch { }
            try
            {
                this._pcdescribe = (string)dr["PCDescribe"];
            }
            catch { }
            try
            {
                this._place = (string)dr["Place"];
            }
            catch { }
            try
            {
                // Last column read; nothing else on the object is populated from the row.
                this._readintype = Convert.ToInt32(dr["ReadinType"].ToString());
            }
            catch { }
        }

        /// <summary>
        /// Persisted properties are virtual plain accessors with no validation and no change
        /// notification; only IsChecked notifies.
        /// </summary>
        public virtual int AutoId
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        
        /// <summary>
        /// 定位控制器编号
        /// </summary>
        public virtual string LocalizerNo
        {
            get { return this._localizerno; }
            set { this._localizerno = value; }
        }
        
        /// <summary>
        /// 车厂编号
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return this._workstationno; }
            set { this._workstationno = value; }
        }
        
        /// <summary>
        /// 标志位
        /// </summary>
        public virtual int DeviceId
        {
            get { return this._deviceid; }
            set { this._deviceid = value; }
        }
        
        /// <summary>
        /// 物理地址
        /// </summary>
        public virtual long Address
        {
            get { return this._address; }
            set { this._address = value; }
        }
        
        /// <summary>
        /// LED显示信息
        /// </summary>
        public virtual string LedInfo
        {
            get { return this._ledinfo; }
            set { this._ledinfo = value; }
        }
        
        /// <summary>
        /// 楼层编码
        /// </summary>
        public virtual int FloorNo
        {
            get { return this._floorno; }
            set { this._floorno = value; }
        }
        
        /// <summary>
        /// X坐标位置
        /// </summary>
        public virtual int XPos
        {
            get { return this._xpos; }
            set { this._xpos = value; }
        }
        
        /// <summary>
        /// Y坐标位置
        /// </summary>
        public virtual int YPos
        {
            get { return this._ypos; }
            set { this._ypos = value; }
        }
        
        /// <summary>
        /// 定位器朝向
        /// </summary>
        public virtual int Orientation
        {
            get { return this._orientation; }
            set { this._orientation = value; }
        }
        
        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string AreaName
        {
            get { return this._areaname; }
            set { this._areaname = value; }
        }
        
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }
        
        /// <summary>
        /// 创建人ID
        /// </summary>
        public virtual int COperID
        {
            get { return this._coperid; }
            set { this._coperid = value; }
        }
        
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return this._cdatetime; }
            set { this._cdatetime = value; }
        }
        
        /// <summary>
        /// 修改人ID
        /// </summary>
        public virtual int LMOperID
        {
            get { return this._lmoperid; }
            set { this._lmoperid = value; }
        }
        
        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return this._lmdatetime; }
            set { this._lmdatetime = value; }
        }
        
        /// <summary>
        /// 是否连接LED电脑
        /// </summary>
        public virtual bool IsPC
        {
            get { return this._ispc; }
            set { this._ispc = value; }
        }
        
        /// <summary>
        /// LED电脑名称
        /// </summary>
        public virtual string PCName
        {
            get { return this._pcname; }
            set { this._pcname = value; }
        }
        
        /// <summary>
        /// LED提示信息(前标识)
        /// </summary>
        public virtual string PCHintInfo
        {
            get { return this._pchintinfo; }
            set { this._pchintinfo = value; }
        }
        
        /// <summary>
        /// LED电脑端口
        /// </summary>
        public virtual int PCComPort
        {
            get { return this._pccomport; }
            set { this._pccomport = value; }
        }
        
        /// <summary>
        /// LED电脑描述
        /// </summary>
        public virtual string PCDescribe
        {
            get { return this._pcdescribe; }
            set { this._pcdescribe = value; }
        }
        
        /// <summary>
        /// 方位
        /// </summary>
        public virtual string Place
        {
            get { return this._place; }
            set { this._place = value; }
        }
        
        /// <summary>
        /// 读入类型
        /// </summary>
        public virtual int ReadinType
        {
            get { return this._readintype; }
            set { this._readintype = value; }
        }

        /// <summary>
        /// 显示的IP地址
        /// </summary>
        private string mShowIP;
        /// <summary>
        /// Display-only text not read by ConvertEntity. Callers must set it after loading,
        /// otherwise it is null.
        /// </summary>
        public virtual string ShowIP
        {
            set { mShowIP =value; }
            get { return mShowIP; }
        }


        /// <summary>
        /// 显示的地区名称
        /// </summary>
        private string mShowFullName;
        /// <summary>
        /// Also display-only, and null until a caller sets it.
        /// </summary>
        public virtual string ShowFullName
        {
            set { mShowFullName = value; }
            get { return mShowFullName; }
        }


        /// <summary>
        /// 显示的方向编码
        /// </summary>
        private string mShowOrientation;
        /// <summary>
        /// A string, unlike the integer Orientation. This class does not link the two, so setting
        /// one does not update the other.
        /// </summary>
        public virtual string ShowOrientation
        {
            set { mShowOrientation = value; }
            get { return mShowOrientation; }
        }

        /// <summary>
        /// Row number for display. It is never filled from data, so it stays 0 unless the caller
        /// sets it.
        /// </summary>
        private int number;// 序号

        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// 是否选中，便于页面选中此项。
        /// </summary>
        public bool IsChecked
        {
            get { return _ischecked; }
            set
            {
                // Notifies only on an actual change. Assigning the current value raises nothing,
                // so a binding that writes back the same value does not trigger another
                // notification.
                if (value != _ischecked)
                {
                    _ischecked = value;
                    OnPropertyChanged("IsChecked");
                }

            }


        }

        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached, and
        /// does nothing otherwise. It is virtual, so a subclass can intercept notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Part of INotifyPropertyChanged; only IsChecked raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
