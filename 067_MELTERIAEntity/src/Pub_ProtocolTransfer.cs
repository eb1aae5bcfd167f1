/*
 * Represents one protocol transfer record of device id, addresses, serial port settings, and
 * creation and modification audit values. The IDataReader constructor converts each column through
 * EntityExtension.To, naming the target type per column. The DataRow constructor unboxes each
 * column by direct cast with no try/catch, so on that path the first DBNull or mismatched type
 * throws out of the constructor and no object is produced.
 */
using System;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_ProtocolTransfer 。
    /// </summary>	
    [Serializable]
    public class Pub_ProtocolTransfer
    {
        public Pub_ProtocolTransfer()
        { }
        #region Model
        public Pub_ProtocolTransfer(IDataReader dr)
        {
            // Column names here match the DataRow constructor one for one, so renaming a column
            // means changing both constructors.
            _transferno = EntityExtension.To<string>(dr["TransferNo"]);
            _deviceid = EntityExtension.To<int>(dr["DeviceID"]);
            _ipaddress = EntityExtension.To<string>(dr["IPAddress"]);
            _remark = EntityExtension.To<string>(dr["Remark"]);
            _coperid = EntityExtension.To<int>(dr["COperID"]);
            _cdatetime = EntityExtension.To<System.DateTime>(dr["CDateTime"]);
            _lmoperid = EntityExtension.To<int>(dr["LMOperID"]);
            _lmdatetime = EntityExtension.To<System.DateTime>(dr["LMDateTime"]);
            _comip = EntityExtension.To<string>(dr["COMIP"]);
            _comport = EntityExtension.To<int>(dr["COMPort"]);
            _comno = EntityExtension.To<int>(dr["COMNo"]);
        }

        public Pub_ProtocolTransfer(DataRow dr)
        {
            // A direct cast needs the exact stored type, so a DBNull in Remark or any other column
            // throws InvalidCastException here.
            this._transferno = (string)dr["TransferNo"];
            // For example, a DeviceID column typed as smallint comes back boxed as a short, and
            // the int cast fails even though the value fits.
            this._deviceid = (int)dr["DeviceID"];
            this._ipaddress = (string)dr["IPAddress"];
            this._remark = (string)dr["Remark"];
            this._coperid = (int)dr["COperID"];
            // Both timestamps must be non-null DateTime values in the row; a NULL CDateTime or
            // LMDateTime throws.
            this._cdatetime = (DateTime)dr["CDateTime"];
            this._lmoperid = (int)dr["LMOperID"];
            this._lmdatetime = (DateTime)dr["LMDateTime"];
            this._comip = (string)dr["COMIP"];
            this._comport = (int)dr["COMPort"];
            this._comno = (int)dr["COMNo"];
        }
        private string _transferno;
        private int _deviceid;
        private string _ipaddress;
        private string _remark;
        /// <summary>
        /// The operator ids are plain int, so an unloaded id reads as 0.
        /// </summary>
        private int _coperid;
        /// <summary>
        /// Non-nullable, so before loading the two timestamps read as DateTime.MinValue.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _comip;
        private int _comport;
        private int _comno;
        /// <summary>
        /// 转换编号（ProtocolTransfer--GetNewTransreNo）
        /// </summary>
        public virtual string TransferNo
        {
            get { return _transferno; }
            set { _transferno = value; }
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
        /// 设备内置IP或逻议地址
        /// </summary>
        public virtual string IPAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }
        /// <summary>
        /// 转换地址描述
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 最后修改人编号
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 最后修改日期
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 外界控制网络
        /// </summary>
        public virtual string COMIP
        {
            get { return _comip; }
            set { _comip = value; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public virtual int COMPort
        {
            get { return _comport; }
            set { _comport = value; }
        }
        /// <summary>
        /// 接口
        /// </summary>
        public virtual int COMNo
        {
            get { return _comno; }
            set { _comno = value; }
        }
        #endregion Model

    }
}
