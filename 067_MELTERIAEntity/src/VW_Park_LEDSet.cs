/*
 * Maps one row of LED display settings into typed fields. These cover the device link
 * (communication type, channel, addresses, baud rate), layout and display options, per-position
 * static and dynamic texts, area and content selectors, arrow and colour options, and create and
 * modify stamps. Rows arrive as a Hashtable, as the current IDataReader row, or as each DataTable
 * row through GetList, and every path ends in ConvertEntity. ConvertEntity converts numbers, dates
 * and ShowTime through their string form and casts text columns directly, each inside its own
 * try/catch, so a bad column affects only its own field. The three *Str fields come from their own
 * columns and are not derived from the matching integer codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable()]
    public class VW_Park_LEDSet
    {
        #region Model

        /// <summary>
        /// LEDNo is text read by direct cast, so a numeric source column fails the cast and leaves
        /// it null on a new instance.
        /// </summary>
        private string _ledno;

        private int _deviceid;

        private string _ledname;

        private int _ledmode;

        private int _ledtype;

        private int _commtype;

        private string _channel;

        /// <summary>
        /// Address is text, while Address2 and Address22 are integers loaded from separate columns.
        /// None of the three is derived from another.
        /// </summary>
        private string _address;

        private int _connecttype;

        private string _workstationno;

        private int _controladdr;

        private int _ledusage;

        private int _baudrate;

        private string _fixedinfo;

        private int _ledlen;

        /// <summary>
        /// This and the seven other Fst/Lst Front/Back Static/Dynamic strings are independent
        /// columns. ConvertEntity fills each with its own cast and neither combines nor checks
        /// them.
        /// </summary>
        private string _fstfrontstatic;

        private string _fstfrontdynamic;

        private string _fstbackstatic;

        private string _fstbackdynamic;

        private string _lstfrontstatic;

        private string _lstfrontdynamic;
        private string _lstbackstatic;
        private string _lstbackdynamic;
        private int _displaytype;
        private int _delaysecond;
        private int _shiftrate;
        private string _remark;
        private int _coperid;

        private DateTime _cdatetime;

        private int _lmoperid;

        private DateTime _lmdatetime;

        private string _areanolist;

        private int _address2;

        /// <summary>
        /// Each of the four AreaNo/Content pairs keeps the area as text and the content selector as
        /// an integer. A non-numeric Content value leaves only that integer unchanged while its
        /// AreaNo still loads.
        /// </summary>
        private string _fstfrontareano;

        private int _fstfrontcontent;

        private string _fstbackareano;

        private int _fstbackcontent;

        private string _lstfrontareano;

        private int _lstfrontcontent;

        private string _lstbackareano;

        private int _lstbackcontent;

        private int _address22;

        private string _fixedinfo2;

        /// <summary>
        /// Loaded with Convert.ToBoolean on a string, so only "True" or "False" in any case parse.
        /// Anything else leaves it false on a new instance.
        /// </summary>
        private bool _showtime;

        private int _arrowpos;

        private int _arroworient;

        private int _numcolor;

        /// <summary>
        /// Text counterparts of CommType, ConnectType and LEDUsage, read as whatever the source row
        /// supplies.
        /// </summary>
        private string _commtypestr;

        private string _connecttypestr;

        private string _ledusagestr;
        #endregion Model

        public VW_Park_LEDSet()
        { }

        public VW_Park_LEDSet(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Uses only the reader's current row; the caller must have called Read. Duplicate column
        /// names throw from Hashtable.Add.
        /// </summary>
        public VW_Park_LEDSet(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// One entity per DataRow, keyed by column name. An empty table returns an empty list.
        /// </summary>
        public static IList<VW_Park_LEDSet> GetList(DataTable dt)
        {
            IList<VW_Park_LEDSet> entityList = new List<VW_Park_LEDSet>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                entityList.Add(new VW_Park_LEDSet(ht));
            }
            return entityList;
        }

        /// <summary>
        /// 将哈希表转换成实体类
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key casts to null and overwrites LEDNo. A DBNull or non-string value
            // throws InvalidCastException, is swallowed, and keeps the prior text.
            try { _ledno = (string)dr["LEDNo"]; }
            catch { }
            // A missing key makes ToString throw and DBNull becomes "", which Convert.ToInt32
            // rejects. Both keep DeviceID unchanged.
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { _ledname = (string)dr["LEDName"]; }
            catch { }
            try { _ledmode = Convert.ToInt32(dr["LEDMode"].ToString()); }
            catch { }
            try { _ledtype = Convert.ToInt32(dr["LEDType"].ToString()); }
            catch { }
            try { _commtype = Convert.ToInt32(dr["CommType"].ToString()); }
            catch { }
            try { _channel = (string)dr["Channel"]; }
            catch { }
            try { _address = (string)dr["Address"]; }
            catch { }
            try { _connecttype = Convert.ToInt32(dr["ConnectType"].ToString()); }
            catch { }
            try { _workstationno = (string)dr["WorkStationNo"]; }
            catch { }
            try { _controladdr = Convert.ToInt32(dr["ControlAddr"].ToString()); }
            catch { }
            try { _ledusage = Convert.ToInt32(dr["LEDUsage"].ToString()); }
            catch { }
            // Must parse as an Int32 string. A value such as "9600.0" throws FormatException and
            // keeps the old rate.
            try { _baudrate = Convert.ToInt32(dr["Baudrate"].ToString()); }
            catch { }
            try { _fixedinfo = (string)dr["FixedInfo"]; }
            catch { }
            try { _ledlen = Convert.ToInt32(dr["LEDLen"].ToString()); }
            catch { }
            try { _fstfrontstatic = (string)dr["FstFrontStatic"]; }
            catch { }
            try { _fstfrontdynamic = (string)dr["FstFrontDynamic"]; }
            catch { }
            try { _fstbackstatic = (string)dr["FstBackStatic"]; }
            catch { }
            try { _fstbackdynamic = (string)dr["FstBackDynamic"]; }
            catch { }
            try { _lstfrontstatic = (string)dr["LstFrontStatic"]; }
            catch { }
            try { _lstfrontdynamic = (string)dr["LstFrontDynamic"]; }
            catch { }
            try { _lstbackstatic = (string)dr["LstBackStatic"]; }
            catch { }
            try { _lstbackdynamic = (string)dr["LstBackDynamic"]; }
            catch { }
            // DisplayType, DelaySecond and ShiftRate are plain integers here; no range or
            // combination rule is applied while loading.
            try { _displaytype = Convert.ToInt32(dr["DisplayType"].ToString()); }
            catch { }
            try { _delaysecond = Convert.ToInt32(dr["DelaySecond"].ToString()); }
            catch { }
            try { _shiftrate = Convert.ToInt32(dr["ShiftRate"].ToString()); }
            catch { }
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Round-trips through ToString with the current culture. Fractional seconds are
            // dropped, and an empty or DBNull value leaves DateTime.MinValue on a new instance.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            // AreaNoList is kept as the raw comma-separated text; it is not split or checked here.
            try { _areanolist = (string)dr["AreaNoList"]; }
            catch { }
            try { _address2 = Convert.ToInt32(dr["Address2"].ToString()); }
            catch { }
            try { _fstfrontareano = (string)dr["FstFrontAreaNo"]; }
            catch { }
            try { _fstfrontcontent = Convert.ToInt32(dr["FstFrontContent"].ToString()); }
            catch { }
            try { _fstbackareano = (string)dr["FstBackAreaNo"]; }
            catch { }
            try { _fstbackcontent = Convert.ToInt32(dr["FstBackContent"].ToString()); }
            catch { }
            try { _lstfrontareano = (string)dr["LstFrontAreaNo"]; }
            catch { }
            try { _lstfrontcontent = Convert.ToInt32(dr["LstFrontContent"].ToString()); }
            catch { }
            try { _lstbackareano = (string)dr["LstBackAreaNo"]; }
            catch { }
            try { _lstbackcontent = Convert.ToInt32(dr["LstBackContent"].ToString()); }
            catch { }
            try { _address22 = Convert.ToInt32(dr["Address22"].ToString()); }
            catch { }
            try { _fixedinfo2 = (string)dr["FixedInfo2"]; }
            catch { }
            // A bit column read as bool gives "True" or "False" and converts, but a numeric 1
            // gives "1" and is rejected.
            try { _showtime = Convert.ToBoolean(dr["ShowTime"].ToString()); }
            catch { }
            try { _arrowpos = Convert.ToInt32(dr["ArrowPos"].ToString()); }
            catch { }
            try { _arroworient = Convert.ToInt32(dr["ArrowOrient"].ToString()); }
            catch { }
            try { _numcolor = Convert.ToInt32(dr["NumColor"].ToString()); }
            catch { }
            // Loaded independently of CommType, so the text and the code can disagree if the
            // source row does.
            try { _commtypestr = (string)dr["CommTypeStr"]; }
            catch { }
            try { _connecttypestr = (string)dr["ConnectTypeStr"]; }
            catch { }
            try { _ledusagestr = (string)dr["LEDUsageStr"]; }
            catch { }
        }

        #region Model
        /// <summary>
        /// --LED编号：
        /// </summary>
        public virtual string LEDNo
        {
            set { _ledno = value; }
            get { return _ledno; }
        }
        /// <summary>
        /// --外设ID：
        /// </summary>
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        /// <summary>
        /// --LED名称：
        /// </summary>
        public virtual string LEDName
        {
            set { _ledname = value; }
            get { return _ledname; }
        }
        /// <summary>
        /// --LED显示模式：1-全屏模式；2-局部显示模式
        /// </summary>
        public virtual int LEDMode
        {
            // The setter stores any int, including values outside the listed modes; callers must
            // keep it valid.
            set { _ledmode = value; }
            get { return _ledmode; }
        }
        /// <summary>
        /// --LED类型：1-市政LED显示屏
        /// </summary>
        public virtual int LEDType
        {
            set { _ledtype = value; }
            get { return _ledtype; }
        }
        /// <summary>
        /// --通讯类型：0－接口;1-RS485;2-RS232;3-TCPIP;4-以太网
        /// </summary>
        public virtual int CommType
        {
            // Not linked to CommTypeStr. Changing one leaves the other as it was.
            set { _commtype = value; }
            get { return _commtype; }
        }
        /// <summary>
        /// --通讯通道：
        /// </summary>
        public virtual string Channel
        {
            set { _channel = value; }
            get { return _channel; }
        }
        /// <summary>
        /// --通讯地址：
        /// </summary>
        public virtual string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// --联机方式：0-单机；1-级联
        /// </summary>
        public virtual int ConnectType
        {
            // Like CommType, stored without validation and not synchronised with ConnectTypeStr.
            set { _connecttype = value; }
            get { return _connecttype; }
        }
        /// <summary>
        /// --工作站名称：
        /// </summary>
        public virtual string WorkStationNo
        {
            set { _workstationno = value; }
            get { return _workstationno; }
        }
        /// <summary>
        /// --控制机地址：
        /// </summary>
        public virtual int ControlAddr
        {
            // ControlAddr is an integer while Address is text, so each is set and read on its own.
            set { _controladdr = value; }
            get { return _controladdr; }
        }
        /// <summary>
        /// --LED用途：0-出口(停车场)；1-通道(停车场)
        /// </summary>
        public virtual int LEDUsage
        {
            // No check against the listed usages, and LEDUsageStr is not updated when this
            // changes.
            set { _ledusage = value; }
            get { return _ledusage; }
        }
        /// <summary>
        /// --波特率：
        /// </summary>
        public virtual int Baudrate
        {
            // Any int is accepted, including zero or negative values.
            set { _baudrate = value; }
            get { return _baudrate; }
        }
        /// <summary>
        /// --固定信息：
        /// </summary>
        public virtual string FixedInfo
        {
            set { _fixedinfo = value; }
            get { return _fixedinfo; }
        }
        /// <summary>
        /// --LED箱宽：
        /// </summary>
        public virtual int LEDLen
        {
            // Stored as given; no relation to the lengths of the display texts is enforced.
            set { _ledlen = value; }
            get { return _ledlen; }
        }
        /// <summary>
        /// --首车入口前静态字符内容：
        /// </summary>
        public virtual string FstFrontStatic
        {
            set { _fstfrontstatic = value; }
            get { return _fstfrontstatic; }
        }
        /// <summary>
        /// --首车入口前动态字符内容：
        /// </summary>
        public virtual string FstFrontDynamic
        {
            set { _fstfrontdynamic = value; }
            get { return _fstfrontdynamic; }
        }
        /// <summary>
        /// --首车入口后静态字符内容：
        /// </summary>
        public virtual string FstBackStatic
        {
            set { _fstbackstatic = value; }
            get { return _fstbackstatic; }
        }
        /// <summary>
        /// --首车入口后动态字符内容：
        /// </summary>
        public virtual string FstBackDynamic
        {
            set { _fstbackdynamic = value; }
            get { return _fstbackdynamic; }
        }
        /// <summary>
        /// --末车入口前静态字符内容：
        /// </summary>
        public virtual string LstFrontStatic
        {
            set { _lstfrontstatic = value; }
            get { return _lstfrontstatic; }
        }
        /// <summary>
        /// --末车入口前动态字符内容：
        /// </summary>
        public virtual string LstFrontDynamic
        {
            set { _lstfrontdynamic = value; }
            get { return _lstfrontdynamic; }
        }
        /// <summary>
        /// --末车入口后静态字符内容：
        /// </summary>
        public virtual string LstBackStatic
        {
            set { _lstbackstatic = value; }
            get { return _lstbackstatic; }
        }
        /// <summary>
        /// --末车入口后动态字符内容：
        /// </summary>
        public virtual string LstBackDynamic
        {
            set { _lstbackdynamic = value; }
            get { return _lstbackdynamic; }
        }
        /// <summary>
        /// --显示类型：（1）空车位显示模式 0-双屏独立显示；1-双屏只显示一个(2)临时卡收费规则提示器模式    0-超时警告    2-繁忙提示    3-超时警告+繁忙提示(3)独立显示:1-9999-10所有车位-1停频达闲已满-2组合工作站空余车位-3组合工作站空余车位+车位-4显示固定文字+组合站停车数-5显示固定文字+组合站空余数-6显示固定文字-7显示停车数+空余数-8显示停车数-9显示空余数-10显示固定文字+停车数+空余数
        /// </summary>
        public virtual int DisplayType
        {
            // A plain int whose allowed values depend on the mode described above. Nothing here
            // checks that the value fits the current mode.
            set { _displaytype = value; }
            get { return _displaytype; }
        }
        /// <summary>
        /// --延时时间：用于[临时卡收费规则提示器]的中文显示
        /// </summary>
        public virtual int DelaySecond
        {
            // A count in seconds per its name, stored unchecked, so negative values pass through.
            set { _delaysecond = value; }
            get { return _delaysecond; }
        }
        /// <summary>
        /// --移动速率：0-单次显示
        /// </summary>
        public virtual int ShiftRate
        {
            // Stored as given; this class does not treat 0 or any other value specially.
            set { _shiftrate = value; }
            get { return _shiftrate; }
        }
        /// <summary>
        /// --备注：
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// --登录操作员ID：
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// --登录操作时间：
        /// </summary>
        public virtual DateTime CDateTime
        {
            // Holds DateTime.MinValue when no creation time could be parsed from the row.
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// --最后修改的操作员ID：
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// --最后修改的操作员时间：
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// --显示区域编号列表：停车区域编号（以逗号分割）
        /// </summary>
        public virtual string AreaNoList
        {
            // Left as one string. Splitting on commas and handling empty entries is up to whoever
            // reads it.
            set { _areanolist = value; }
            get { return _areanolist; }
        }
        /// <summary>
        /// --通讯设置：
        /// </summary>
        public virtual int Address2
        {
            set { _address2 = value; }
            get { return _address2; }
        }
        /// <summary>
        /// --静态显示：
        /// </summary>
        public virtual string FstFrontAreaNo
        {
            // Pairs with FstFrontContent; both are set independently and may be filled one without
            // the other.
            set { _fstfrontareano = value; }
            get { return _fstfrontareano; }
        }
        /// <summary>
        /// --动态显示内容：
        /// </summary>
        public virtual int FstFrontContent
        {
            set { _fstfrontcontent = value; }
            get { return _fstfrontcontent; }
        }
        /// <summary>
        /// --静态显示：
        /// </summary>
        public virtual string FstBackAreaNo
        {
            set { _fstbackareano = value; }
            get { return _fstbackareano; }
        }
        /// <summary>
        /// --动态显示内容：
        /// </summary>
        public virtual int FstBackContent
        {
            set { _fstbackcontent = value; }
            get { return _fstbackcontent; }
        }
        /// <summary>
        /// --静态显示：
        /// </summary>
        public virtual string LstFrontAreaNo
        {
            set { _lstfrontareano = value; }
            get { return _lstfrontareano; }
        }
        /// <summary>
        /// --动态显示内容：
        /// </summary>
        public virtual int LstFrontContent
        {
            set { _lstfrontcontent = value; }
            get { return _lstfrontcontent; }
        }
        /// <summary>
        /// --静态显示：
        /// </summary>
        public virtual string LstBackAreaNo
        {
            set { _lstbackareano = value; }
            get { return _lstbackareano; }
        }
        /// <summary>
        /// --动态显示内容：
        /// </summary>
        public virtual int LstBackContent
        {
            set { _lstbackcontent = value; }
            get { return _lstbackcontent; }
        }
        /// <summary>
        /// --LED联动地址：
        /// </summary>
        public virtual int Address22
        {
            // Integer address loaded from its own column; unrelated in this class to Address or
            // Address2.
            set { _address22 = value; }
            get { return _address22; }
        }
        /// <summary>
        /// --固定文字2：
        /// </summary>
        public virtual string FixedInfo2
        {
            // A second fixed text kept separately from FixedInfo, with no fallback between them.
            set { _fixedinfo2 = value; }
            get { return _fixedinfo2; }
        }
        /// <summary>
        /// --是否显示时间：
        /// </summary>
        public virtual bool ShowTime
        {
            // Defaults to false when ShowTime is missing or not a recognised boolean string.
            set { _showtime = value; }
            get { return _showtime; }
        }
        /// <summary>
        /// --箭头位置：1-左边；2-右边
        /// </summary>
        public virtual int ArrowPos
        {
            // ArrowPos, ArrowOrient and NumColor accept any int; only the codes listed in their
            // summaries carry a described meaning.
            set { _arrowpos = value; }
            get { return _arrowpos; }
        }
        /// <summary>
        /// --箭头方向：0-上；1-下
        /// </summary>
        public virtual int ArrowOrient
        {
            set { _arroworient = value; }
            get { return _arroworient; }
        }
        /// <summary>
        /// --数字颜色：0-绿色；1-红色
        /// </summary>
        public virtual int NumColor
        {
            set { _numcolor = value; }
            get { return _numcolor; }
        }
        /// <summary>
        /// --通讯类型：0－接口;1-RS485;2-RS232;3-TCPIP;4-以太网
        /// </summary>
        public virtual string CommTypeStr
        {
            // Holds the text read from the CommTypeStr column, not a value computed from CommType.
            set { _commtypestr = value; }
            get { return _commtypestr; }
        }
        /// <summary>
        /// --联机方式：0-单机；1-级联
        /// </summary>
        public virtual string ConnectTypeStr
        {
            set { _connecttypestr = value; }
            get { return _connecttypestr; }
        }
        /// <summary>
        /// --LED用途：0-出口(停车场)；1-通道(停车场)
        /// </summary>
        public virtual string LEDUsageStr
        {
            // Like the other *Str fields, it is only as current as the row it was loaded from or
            // the last explicit assignment.
            set { _ledusagestr = value; }
            get { return _ledusagestr; }
        }
        #endregion Model

    }
}
