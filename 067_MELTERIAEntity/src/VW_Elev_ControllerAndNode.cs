/*
 * Carries one row that pairs an elevator controller's settings (serial, workstation, addresses,
 * floor lists, timing values, audit fields, IP, vendor, SN) with one module's address, ID, device
 * ID and relation type. A row arrives as a Hashtable, as the reader's current row or as each row
 * of a DataTable, and every path builds a Hashtable keyed by column name and hands it to
 * ConvertEntity. ConvertEntity copies each known column into its backing field inside its own try
 * block, so one unreadable column never stops the rest from loading.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    [Serializable]
    public class VW_Elev_ControllerAndNode 
    {
        #region Model
        public VW_Elev_ControllerAndNode() { }

        public VW_Elev_ControllerAndNode(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads the reader's current row only, so Read must already have returned true; the reader
        /// is left where it is. Column names become keys with Hashtable.Add, so a query returning
        /// the same name twice throws ArgumentException out of the constructor.
        /// </summary>
        public VW_Elev_ControllerAndNode(IDataReader dr)
        {
            Hashtable _dtmp = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _dtmp.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_dtmp);
        }

        /// <summary>
        /// Returns one entity per row in row order, and an empty list, not null, for a table with
        /// no rows. Each row gets a fresh Hashtable, so the entities share no state. The keys are
        /// the table's column names as spelled, and ConvertEntity matches them case-sensitively.
        /// </summary>
        public static IList<VW_Elev_ControllerAndNode> GetList(DataTable dt)
        {
            IList<VW_Elev_ControllerAndNode> ls = new List<VW_Elev_ControllerAndNode>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                ls.Add(new VW_Elev_ControllerAndNode(dr));
            }
            return ls;
        }
        /// <summary>
        /// Can also refresh an existing object: a field is overwritten only when its conversion
        /// succeeds. The exception is the cast-based text fields, which become null when their key
        /// is absent. Numbers go through their text, so a column value 12 becomes the text 12 and
        /// then 12. DBNull becomes empty text, fails to parse and leaves the field at its prior
        /// value, 0 on a new object. Fields are written directly, so overrides of the virtual
        /// setters do not run here.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A cast to string gives null for a missing key, so ControllerNo is cleared. A DBNull
            // value throws InvalidCastException instead, which is caught, so the old value stays.
            // Every cast-read text column below behaves the same.
            try { _controllerno = (string)dr["ControllerNo"]; }
            catch { };
            try { _workstationno = (string)dr["WorkStationNo"]; }
            catch { };
            // Text such as 12.5 fails Int32 parsing, and text beyond the Int32 range overflows.
            // Both are caught, so DeviceID keeps its prior value rather than being rounded or
            // clipped.
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { };
            try { _address = Convert.ToInt32(dr["Address"].ToString()); }
            catch { };
            try { _cellid = Convert.ToInt32(dr["CellID"].ToString()); }
            catch { };
            try { _validfloors = (string)dr["ValidFloors"]; }
            catch { };
            try { _validfloors2 = (string)dr["ValidFloors2"]; }
            catch { };
            try { _openfloors = (string)dr["OpenFloors"]; }
            catch { };
            try { _openfloors2 = (string)dr["OpenFloors2"]; }
            catch { };
            try { _mainctrlno = (string)dr["MainCtrlNo"]; }
            catch { };
            // Convert.ToBoolean accepts only True or False in any case. A bit column yields that
            // text, but a value such as 1 fails and HasSound stays false.
            try { _hassound = Convert.ToBoolean(dr["HasSound"].ToString()); }
            catch { };
            try { _keyoption = Convert.ToInt32(dr["KeyOption"].ToString()); }
            catch { };
            try { _poweroption = Convert.ToInt32(dr["PowerOption"].ToString()); }
            catch { };
            try { _menacesignal = (string)dr["MenaceSignal"]; }
            catch { };
            try { _triggertime = Convert.ToInt32(dr["TriggerTime"].ToString()); }
            catch { };
            try { _delaytime = Convert.ToInt32(dr["DelayTime"].ToString()); }
            catch { };
            try { _cardinterval = Convert.ToInt32(dr["CardInterval"].ToString()); }
            catch { };
            try { _cardinterval2 = Convert.ToInt32(dr["CardInterval2"].ToString()); }
            catch { };
            try { _warningtime = Convert.ToInt32(dr["WarningTime"].ToString()); }
            catch { };
            try { _remark = (string)dr["Remark"]; }
            catch { };
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { };
            // The date passes through DateTime.ToString and back under the current culture. The
            // default text has no fraction of a second, so a stored 10:15:30.750 reads back as
            // 10:15:30.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { };
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { };
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { };
            try { _isrelated = Convert.ToBoolean(dr["IsRelated"].ToString()); }
            catch { };
            try { _relatetime = Convert.ToInt32(dr["RelateTime"].ToString()); }
            catch { };
            // FloorNo1, NodeAddress, ModuleID, NodeDeviceID and RelateType are integers too. A 0
            // here may come from a stored 0, a DBNull or an absent column, and this class keeps no
            // flag to tell these apart.
            try { _floorno1 = Convert.ToInt32(dr["FloorNo1"].ToString()); }
            catch { };
            try { _nodeaddress = Convert.ToInt32(dr["NodeAddress"].ToString()); }
            catch { };
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch { };
            try { _nodedeviceid = Convert.ToInt32(dr["NodeDeviceID"].ToString()); }
            catch { };
            try { _relatetype = Convert.ToInt32(dr["RelateType"].ToString()); }
            catch { };
            // IP, Vendor and ControllerSn are cast like the other text columns, so they are kept
            // as raw text with no parsing or format check.
            try { _ip = (string)dr["IP"]; }
            catch { };
            try { _vendor = (string)dr["Vendor"]; }
            catch { };
            try { _controllersn = (string)dr["ControllerSn"]; }
            catch { };
        }
        /// <summary>
        /// 控制器序列号
        /// </summary>
        private string _controllerno;
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        /// <summary>
        /// 工作站序列号
        /// </summary>
        private string _workstationno;
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }
        /// <summary>
        /// 设备ID
        /// </summary>
        private int _deviceid;
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        /// <summary>
        /// 控制器地址
        /// </summary>
        private int _address;
        public virtual int Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// 模块地址
        /// </summary>
        private int _cellid;
        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }
        /// <summary>
        /// 电梯控制器权限楼层
        /// </summary>
        private string _validfloors;
        /// <summary>
        /// Floor lists are kept as whatever text the column held; nothing in this class parses or
        /// checks them. ValidFloors2, OpenFloors and OpenFloors2 are handled the same way.
        /// </summary>
        public virtual string ValidFloors
        {
            get { return _validfloors; }
            set { _validfloors = value; }
        }
        /// <summary>
        /// ValidFloors2
        /// </summary>
        private string _validfloors2;
        public virtual string ValidFloors2
        {
            get { return _validfloors2; }
            set { _validfloors2 = value; }
        }
        /// <summary>
        /// 电梯控制器联动楼层
        /// </summary>
        private string _openfloors;
        public virtual string OpenFloors
        {
            get { return _openfloors; }
            set { _openfloors = value; }
        }
        /// <summary>
        /// OpenFloors2
        /// </summary>
        private string _openfloors2;
        public virtual string OpenFloors2
        {
            get { return _openfloors2; }
            set { _openfloors2 = value; }
        }
        /// <summary>
        /// 主控制器地址
        /// </summary>
        private string _mainctrlno;
        public virtual string MainCtrlNo
        {
            get { return _mainctrlno; }
            set { _mainctrlno = value; }
        }
        /// <summary>
        /// 是否语音报楼层
        /// </summary>
        private bool _hassound;
        /// <summary>
        /// False both when the column said False and when it could not be read, so a false value
        /// alone does not show what the row held.
        /// </summary>
        public virtual bool HasSound
        {
            get { return _hassound; }
            set { _hassound = value; }
        }
        /// <summary>
        /// 键盘授权
        /// </summary>
        private int _keyoption;
        public virtual int KeyOption
        {
            get { return _keyoption; }
            set { _keyoption = value; }
        }
        /// <summary>
        /// 电源保持
        /// </summary>
        private int _poweroption;
        public virtual int PowerOption
        {
            get { return _poweroption; }
            set { _poweroption = value; }
        }
        /// <summary>
        /// 胁迫信号
        /// </summary>
        private string _menacesignal;
        public virtual string MenaceSignal
        {
            get { return _menacesignal; }
            set { _menacesignal = value; }
        }
        /// <summary>
        /// 超时报警时间
        /// </summary>
        private int _triggertime;
        /// <summary>
        /// TriggerTime, DelayTime, both card intervals and WarningTime are plain integers. No unit
        /// or range is enforced here, so any parsed Int32, negative ones included, is kept.
        /// </summary>
        public virtual int TriggerTime
        {
            get { return _triggertime; }
            set { _triggertime = value; }
        }
        /// <summary>
        /// 继电器延时时间
        /// </summary>
        private int _delaytime;
        public virtual int DelayTime
        {
            get { return _delaytime; }
            set { _delaytime = value; }
        }
        /// <summary>
        /// 按钮层间保护
        /// </summary>
        private int _cardinterval;
        public virtual int CardInterval
        {
            get { return _cardinterval; }
            set { _cardinterval = value; }
        }
        /// <summary>
        /// 刷卡按钮间隔
        /// </summary>
        private int _cardinterval2;
        public virtual int CardInterval2
        {
            get { return _cardinterval2; }
            set { _cardinterval2 = value; }
        }
        /// <summary>
        /// 读卡间隔
        /// </summary>
        private int _warningtime;
        public virtual int WarningTime
        {
            get { return _warningtime; }
            set { _warningtime = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 添加者
        /// </summary>
        private int _coperid;
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// 添加日期
        /// </summary>
        private DateTime _cdatetime;
        /// <summary>
        /// Stays DateTime.MinValue on a new object when the column is absent, DBNull or unparsable,
        /// since a failed conversion leaves the default; LMDateTime follows the same rule.
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// 修改者
        /// </summary>
        private int _lmoperid;
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 是否关联
        /// </summary>
        private bool _isrelated;
        /// <summary>
        /// IsRelated and RelateTime load independently; nothing here ties a RelateTime value to
        /// IsRelated being true.
        /// </summary>
        public virtual bool IsRelated
        {
            get { return _isrelated; }
            set { _isrelated = value; }
        }
        /// <summary>
        /// 关联超时时间
        /// </summary>
        private int _relatetime;
        public virtual int RelateTime
        {
            get { return _relatetime; }
            set { _relatetime = value; }
        }
        /// <summary>
        /// 语音报楼层起始值
        /// </summary>
        private int _floorno1;
        public virtual int FloorNo1
        {
            get { return _floorno1; }
            set { _floorno1 = value; }
        }
        /// <summary>
        /// 电梯模块地址
        /// </summary>
        private int _nodeaddress;
        public virtual int NodeAddress
        {
            get { return _nodeaddress; }
            set { _nodeaddress = value; }
        }
        /// <summary>
        /// 电梯模块ID
        /// </summary>
        private int _moduleid;
        public virtual int ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }
        }
        /// <summary>
        /// 电梯模块设备ID
        /// </summary>
        private int _nodedeviceid;
        public virtual int NodeDeviceID
        {
            get { return _nodedeviceid; }
            set { _nodedeviceid = value; }
        }
        /// <summary>
        /// 电梯模块关联类型
        /// </summary>
        private int _relatetype;
        public virtual int RelateType
        {
            get { return _relatetype; }
            set { _relatetype = value; }
        }
        /// <summary>
        /// 控制器IP
        /// </summary>
        private string _ip;
        public virtual string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// 制造厂商
        /// </summary>
        private string _vendor;
        public virtual string Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }
        /// <summary>
        /// 控制器SN
        /// </summary>
        private string _controllersn;
        public virtual string ControllerSn
        {
            get { return _controllersn; }
            set { _controllersn = value; }
        }
        #endregion Model

    }
}
