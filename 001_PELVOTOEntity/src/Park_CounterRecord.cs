/*
 * Holds one counter record, mapped column by column from either an IDataReader or a DataRow.
 * Unlike the Hashtable-based entities beside it, neither constructor catches exceptions, so a
 * failure while reading any column reaches the caller and no object is produced. The reader path
 * passes each value through To<T> with the field's type. The DataRow path uses direct casts, which
 * demand exact types and non-null cells.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Park_CounterRecord
    {

        #region Constructors
        /// <summary>
        /// Leaves every field at its default: null strings, zeros, false and DateTime.MinValue.
        /// </summary>
        public Park_CounterRecord()
        {
        }

        /// <summary>
        /// Reads all 25 columns by name from the reader's current row, so the caller must already
        /// have called Read and the result set must contain every one of these names. The reader is
        /// neither advanced nor closed here.
        /// </summary>
        public Park_CounterRecord(IDataReader dr)
        {
            // The type argument on each line matches the field it fills; when changing a field's
            // type, change the argument with it.
            this._counterno = dr["CounterNo"].To<string>();
            this._deviceid = dr["DeviceID"].To<int>();
            this._commtype = dr["CommType"].To<int>();
            this._channel = dr["Channel"].To<string>();
            this._address = dr["Address"].To<int>();
            this._location = dr["Location"].To<int>();
            this._inareano = dr["InAreaNo"].To<string>();
            this._outareano = dr["OutAreaNo"].To<string>();
            this._lastin = dr["LastIn"].To<int>();
            this._lastout = dr["LastOut"].To<int>();
            this._monthlyin = dr["MonthlyIn"].To<int>();
            this._monthlyout = dr["MonthlyOut"].To<int>();
            this._updatedatetime = dr["UpdateDateTime"].To<DateTime>();
            this._manualreset = dr["ManualReset"].To<bool>();
            this._remark = dr["Remark"].To<string>();
            this._coperid = dr["COperID"].To<int>();
            this._cdatetime = dr["CDateTime"].To<DateTime>();
            this._lmoperid = dr["LMOperID"].To<int>();
            this._lmdatetime = dr["LMDateTime"].To<DateTime>();
            this._countertype = dr["CounterType"].To<int>();
            this._controllerno = dr["ControllerNo"].To<string>();
            this._inareaid = dr["InAreaID"].To<int>();
            this._outareaid = dr["OutAreaID"].To<int>();
            this._workstationno = dr["WorkStationNo"].To<string>();
            this._localaddr = dr["LocalAddr"].To<int>();
        }

        /// <summary>
        /// Each value is unboxed or cast directly, with no try/catch. A name missing from the table
        /// makes the DataRow indexer throw ArgumentException. A DBNull cell in any column throws
        /// InvalidCastException, string columns included.
        /// </summary>
        public Park_CounterRecord(DataRow dr)
        {
            // String columns are cast as well, so even Remark must be non-null in the row,
            // although the field itself could hold null.
            this._counterno = (string)dr["CounterNo"];
            // Unboxing needs the exact boxed type: an int field accepts only a boxed Int32. A
            // SmallInt column holding 5 arrives as a boxed short, and a BigInt column as a boxed
            // long; both throw InvalidCastException here.
            this._deviceid = (int)dr["DeviceID"];
            this._commtype = (int)dr["CommType"];
            this._channel = (string)dr["Channel"];
            this._address = (int)dr["Address"];
            this._location = (int)dr["Location"];
            this._inareano = (string)dr["InAreaNo"];
            this._outareano = (string)dr["OutAreaNo"];
            this._lastin = (int)dr["LastIn"];
            this._lastout = (int)dr["LastOut"];
            this._monthlyin = (int)dr["MonthlyIn"];
            this._monthlyout = (int)dr["MonthlyOut"];
            // The column must hold a DateTime; date text is not parsed and throws instead.
            this._updatedatetime = (DateTime)dr["UpdateDateTime"];
            // The column must hold a Boolean; an integer 0 or 1 throws InvalidCastException.
            this._manualreset = (bool)dr["ManualReset"];
            this._remark = (string)dr["Remark"];
            this._coperid = (int)dr["COperID"];
            this._cdatetime = (DateTime)dr["CDateTime"];
            this._lmoperid = (int)dr["LMOperID"];
            this._lmdatetime = (DateTime)dr["LMDateTime"];
            this._countertype = (int)dr["CounterType"];
            this._controllerno = (string)dr["ControllerNo"];
            this._inareaid = (int)dr["InAreaID"];
            this._outareaid = (int)dr["OutAreaID"];
            this._workstationno = (string)dr["WorkStationNo"];
            this._localaddr = (int)dr["LocalAddr"];
        }
        #endregion

        #region Public Properties

        //Private members for public properties
        private string _counterno;
        private int _deviceid;
        private int _commtype;
        private string _channel;
        private int _address;
        private int _location;
        private string _inareano;
        private string _outareano;
        private int _lastin;
        private int _lastout;
        private int _monthlyin;
        private int _monthlyout;
        private DateTime _updatedatetime;
        private bool _manualreset;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _countertype;
        private string _controllerno;
        private int _inareaid;
        private int _outareaid;
        private string _workstationno;
        private int _localaddr;

        #region Persistent properties

        /// <summary>
        /// 计数器标识
        /// </summary>
        public virtual string CounterNo
        {
            get { return _counterno; }
            set { _counterno = value; }
        }

        /// <summary>
        /// 设备ID（外键）（Park_TollDev）
        /// </summary>
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// 通讯设备类型
        /// </summary>
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }

        /// <summary>
        /// 通道
        /// </summary>
        public virtual string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// 通讯地址
        /// </summary>
        public virtual int Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 安装位置
        /// </summary>
        public virtual int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// 入口区域（Park_CounterArea）
        /// </summary>
        public virtual string InAreaNo
        {
            get { return _inareano; }
            set { _inareano = value; }
        }

        /// <summary>
        /// 出口区域（Park_CounterArea）
        /// </summary>
        public virtual string OutAreaNo
        {
            get { return _outareano; }
            set { _outareano = value; }
        }

        /// <summary>
        /// 最近一次收费车入
        /// </summary>
        public virtual int LastIn
        {
            get { return _lastin; }
            set { _lastin = value; }
        }

        /// <summary>
        /// 最近一次收费车出
        /// </summary>
        public virtual int LastOut
        {
            get { return _lastout; }
            set { _lastout = value; }
        }

        /// <summary>
        /// 月票车入
        /// </summary>
        public virtual int MonthlyIn
        {
            get { return _monthlyin; }
            set { _monthlyin = value; }
        }

        /// <summary>
        /// 月票车出
        /// </summary>
        public virtual int MonthlyOut
        {
            get { return _monthlyout; }
            set { _monthlyout = value; }
        }

        /// <summary>
        /// 每次操作数量发生变化后的数据库更新时间
        /// </summary>
        public virtual DateTime UpdateDateTime
        {
            get { return _updatedatetime; }
            set { _updatedatetime = value; }
        }

        /// <summary>
        /// 手工操作重置
        /// </summary>
        public virtual bool ManualReset
        {
            get { return _manualreset; }
            set { _manualreset = value; }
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
        /// 建档人
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 建档时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 编辑人
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 计数器类型
        /// </summary>
        public virtual int CounterType
        {
            get { return _countertype; }
            set { _countertype = value; }
        }

        /// <summary>
        /// 后台主机编号
        /// </summary>
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        /// <summary>
        /// 入口区域ID
        /// </summary>
        public virtual int InAreaID
        {
            get { return _inareaid; }
            set { _inareaid = value; }
        }

        /// <summary>
        /// 出口区域ID
        /// </summary>
        public virtual int OutAreaID
        {
            get { return _outareaid; }
            set { _outareaid = value; }
        }

        /// <summary>
        /// 工作站机位标识
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// 收费员本地计数地址
        /// </summary>
        public virtual int LocalAddr
        {
            get { return _localaddr; }
            set { _localaddr = value; }
        }



        #endregion

        #endregion
    }
}
