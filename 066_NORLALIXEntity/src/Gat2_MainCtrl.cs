/*
 * Holds one main-controller configuration record and fills it from a Hashtable of column values.
 * Each key is converted in its own try block with an empty catch, so a missing, null or malformed
 * entry leaves that one property unchanged while the rest still load.
 */
using System;

namespace NORLALIX.Entity
{
    public class Gat2_MainCtrl
    {
        #region constructors
        public Gat2_MainCtrl() { }
        /// <summary>
        /// Delegates to ConvertEntity, so construction does not throw even when dr is null, because
        /// every lookup's exception is caught; properties that fail to convert keep their defaults.
        /// </summary>
        public Gat2_MainCtrl(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        #endregion

        #region methods
        /// <summary>
        /// Can also be called on an existing instance to overwrite it. A property is replaced only
        /// when its conversion succeeds, so old values survive for absent or unparsable keys. For
        /// example, {"AutoID": "7", "Address": "x"} sets AutoID to 7 and leaves Address as it was.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                // A missing key makes the Hashtable return null, so the ToString call throws and
                // the catch swallows it. A DBNull value becomes empty text and fails in
                // Convert.ToInt32 the same way.
                this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // Uses a direct cast rather than a conversion. A missing key assigns null without
                // throwing, while a non-string value such as DBNull throws InvalidCastException
                // and keeps the previous MainCtrlNo.
                this.MainCtrlNo = (string)dr["MainCtrlNo"];
            }
            catch { }
            try
            {
                this.DeviceID = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch { }
            try
            {
                this.Address = Convert.ToInt32(dr["Address"].ToString());
            }
            catch { }
            try
            {
                this.Remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                this.COperID = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                this.CDateTime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                this.LMOperID = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                this.LMDateTime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }
        #endregion

        #region states
        private int _autoid;
        /// <summary>
        /// 自动编号
        /// 
        /// </summary>        
        public int AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        private string _mainctrlno;
        /// <summary>
        /// 主控器
        /// 
        /// </summary>        
        public string MainCtrlNo
        {
            get { return this._mainctrlno; }
            set { this._mainctrlno = value; }
        }
        private int _deviceid;
        /// <summary>
        /// 设备号，对应于通信服务器上的设备号，应保持唯一
        /// 
        /// </summary>        
        public int DeviceID
        {
            get { return this._deviceid; }
            set { this._deviceid = value; }
        }
        private int _address;
        /// <summary>
        /// 主控器在线路上的地址
        /// 
        /// </summary>        
        public int Address
        {
            get { return this._address; }
            set { this._address = value; }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// 
        /// </summary>        
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }
        private int _coperid;
        /// <summary>
        /// 创建操作员
        /// 
        /// </summary>        
        public int COperID
        {
            get { return this._coperid; }
            set { this._coperid = value; }
        }
        private DateTime _cdatetime;
        /// <summary>
        /// 创建时间
        /// 
        /// </summary>        
        public DateTime CDateTime
        {
            get { return this._cdatetime; }
            set { this._cdatetime = value; }
        }
        private int _lmoperid;
        /// <summary>
        /// 最后修改操作员
        /// 
        /// </summary>        
        public int LMOperID
        {
            get { return this._lmoperid; }
            set { this._lmoperid = value; }
        }
        private DateTime _lmdatetime;
        /// <summary>
        /// 最后修改时间
        /// 
        /// </summary>        
        public DateTime LMDateTime
        {
            get { return this._lmdatetime; }
            set { this._lmdatetime = value; }
        }
        #endregion
    }
}
