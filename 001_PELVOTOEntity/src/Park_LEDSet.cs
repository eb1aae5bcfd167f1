/*
 * Loads one guide-screen settings row from loosely typed data. Both the IDataReader constructor
 * and GetList first copy a record into a Hashtable keyed by column name, then pass it to
 * ConvertEntity. ConvertEntity reads each known key inside its own try block, converting most
 * values through ToString followed by a Convert call. For numeric, date and boolean fields, a key
 * that is absent, DBNull or unparsable is silently skipped, and the field keeps the value it
 * already had. A partial or renamed result set therefore still yields an object instead of
 * throwing. ConvertEntity is public, so it can also refresh an existing instance in place.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 车位引导屏设置表（Park_LEDSet）业务实体对象
    /// </summary>
    [Serializable]
    public class Park_LEDSet
    {
        #region 键成员

        /// <summary>
        /// Fields start at CLR defaults, and ConvertEntity overwrites a field only when that
        /// field's conversion succeeds. On a freshly built object, 0, false and DateTime.MinValue
        /// therefore also stand for "not supplied or not parsable".
        /// </summary>
        string _ledno;
        int _deviceid;
        string _ledname;
        int _ledmode;
        int _ledtype;
        int _commtype;
        string _channel;
        string _address;
        int _connecttype;
        string _workstationno;
        int _controladdr;
        int _ledusage;
        int _baudrate;
        string _fixedinfo;
        int _ledlen;
        string _fstfrontstatic;
        string _fstfrontdynamic;
        string _fstbackstatic;
        string _fstbackdynamic;
        string _lstfrontstatic;
        string _lstfrontdynamic;
        string _lstbackstatic;
        string _lstbackdynamic;
        int _displaytype;
        int _delaysecond;
        int _shiftrate;
        string _remark;
        int _coperid;
        DateTime _cdatetime;
        int _lmoperid;
        DateTime _lmdatetime;
        string _areanolist;
        int _address2;
        string _fstfrontareano;
        int _fstfrontcontent;
        string _fstbackareano;
        int _fstbackcontent;
        string _lstfrontareano;
        int _lstfrontcontent;
        string _lstbackareano;
        int _lstbackcontent;
        int _address22;
        string _fixedinfo2;
        bool _showtime;
        int _arrowpos;
        int _arroworient;
        int _numcolor;
        bool _fourBit;
        string _ipAddress;
        int _fontSize;
        int _fontColorR;
        int _fontColorG;
        int _fontColorB;

        #endregion

        #region 构造函数
        /// <summary>
        /// 表实体构造函数
        /// </summary>
        public Park_LEDSet()
        {
        }
        /// <summary>
        /// Hashtable构造函数
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public Park_LEDSet(Hashtable dr)
        {
            // The Hashtable is only read, never kept. Its keys must match the column names
            // exactly, because a default Hashtable compares keys case-sensitively: a key spelled
            // "deviceid" leaves DeviceID at 0.
            ConvertEntity(dr);
        }
        /// <summary>
        /// IDataReader构造函数
        /// </summary>
        /// <param name="dr">IDataReader</param>
        public Park_LEDSet(System.Data.IDataReader dr)
        {

            // Copies the reader's current record, so the reader must already be positioned on a
            // row. Hashtable.Add throws ArgumentException when two result columns share a name,
            // for example a join selecting the same column twice. That exception is not caught
            // here and leaves the constructor.
            Hashtable hs = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // A DBNull value is stored as is; ConvertEntity decides per field what DBNull
                // turns into.
                hs.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hs);
        }
        /// <summary>
        /// 获取表实体列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        public static System.Collections.Generic.IList<Park_LEDSet> GetList(System.Data.DataTable dt)
        {
            // Builds one entity per row, in table order. An empty table returns an empty list, not
            // null.
            System.Collections.Generic.IList<Park_LEDSet> l = new System.Collections.Generic.List<Park_LEDSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hs = new Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // DataColumnCollection keeps column names unique, so Add cannot collide here.
                    // Each row gets a fresh Hashtable, so a value from one row never carries into
                    // the next row's entity.
                    hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                l.Add(new Park_LEDSet(hs));
            }
            return l;
        }
        #endregion

        #region 转换实体

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="dr">需要转换的Hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {

            //LEDNo
            try
            {
                // LEDNo is read with a direct cast, unlike the other string fields. A missing key
                // assigns null. DBNull or a non-string value, such as an int column, throws
                // InvalidCastException; the catch swallows it and LEDNo stays unchanged.
                this._ledno = (string)dr["LEDNo"];
            }
            catch { }
            //DeviceID
            try
            {
                // Integer fields go through ToString and Convert.ToInt32(string). A missing key
                // makes ToString throw NullReferenceException. DBNull becomes an empty string that
                // fails parsing. A decimal column value such as 5.0 becomes text with a decimal
                // separator and fails too. In each of these cases the catch leaves the field
                // unchanged.
                this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch { }
            //LEDName
            try
            {
                // String fields read through ToString behave differently from LEDNo. A missing key
                // throws and is skipped, leaving the field unchanged. DBNull is not skipped: it is
                // stored as the empty string that DBNull.ToString returns, so on a new object a
                // missing column gives null while a DBNull column gives an empty string.
                this._ledname = dr["LEDName"].ToString();
            }
            catch { }
            //LEDMode
            try
            {
                this._ledmode = Convert.ToInt32(dr["LEDMode"].ToString());
            }
            catch { }
            //LEDType
            try
            {
                this._ledtype = Convert.ToInt32(dr["LEDType"].ToString());
            }
            catch { }
            //CommType
            try
            {
                this._commtype = Convert.ToInt32(dr["CommType"].ToString());
            }
            catch { }
            //Channel
            try
            {
                this._channel = dr["Channel"].ToString();
            }
            catch { }
            //Address
            try
            {
                // Address is held as text here, so any column type converts without a parse error.
                // Address2 and Address22 below are parsed as ints instead.
                this._address = dr["Address"].ToString();
            }
            catch { }
            //ConnectType
            try
            {
                this._connecttype = Convert.ToInt32(dr["ConnectType"].ToString());
            }
            catch { }
            //WorkStationNo
            try
            {
                this._workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            //ControlAddr
            try
            {
                this._controladdr = Convert.ToInt32(dr["ControlAddr"].ToString());
            }
            catch { }
            //LEDUsage
            try
            {
                this._ledusage = Convert.ToInt32(dr["LEDUsage"].ToString());
            }
            catch { }
            //Baudrate
            try
            {
                // Baudrate is parsed as a plain int with no check against any set of rates. An
                // unparsable value leaves it unchanged.
                this._baudrate = Convert.ToInt32(dr["Baudrate"].ToString());
            }
            catch { }
            //FixedInfo
            try
            {
                this._fixedinfo = dr["FixedInfo"].ToString();
            }
            catch { }
            //LEDLen
            try
            {
                // LEDLen is not compared with the length of any of the text fields that follow.
                this._ledlen = Convert.ToInt32(dr["LEDLen"].ToString());
            }
            catch { }
            //FstFrontStatic
            try
            {
                this._fstfrontstatic = dr["FstFrontStatic"].ToString();
            }
            catch { }
            //FstFrontDynamic
            try
            {
                this._fstfrontdynamic = dr["FstFrontDynamic"].ToString();
            }
            catch { }
            //FstBackStatic
            try
            {
                this._fstbackstatic = dr["FstBackStatic"].ToString();
            }
            catch { }
            //FstBackDynamic
            try
            {
                this._fstbackdynamic = dr["FstBackDynamic"].ToString();
            }
            catch { }
            //LstFrontStatic
            try
            {
                this._lstfrontstatic = dr["LstFrontStatic"].ToString();
            }
            catch { }
            //LstFrontDynamic
            try
            {
                this._lstfrontdynamic = dr["LstFrontDynamic"].ToString();
            }
            catch { }
            //LstBackStatic
            try
            {
                this._lstbackstatic = dr["LstBackStatic"].ToString();
            }
            catch { }
            //LstBackDynamic
            try
            {
                this._lstbackdynamic = dr["LstBackDynamic"].ToString();
            }
            catch { }
            //DisplayType
            try
            {
                this._displaytype = Convert.ToInt32(dr["DisplayType"].ToString());
            }
            catch { }
            //DelaySecond
            try
            {
                // DelaySecond and ShiftRate accept any int, including zero and negative values; no
                // range is checked on load.
                this._delaysecond = Convert.ToInt32(dr["DelaySecond"].ToString());
            }
            catch { }
            //ShiftRate
            try
            {
                this._shiftrate = Convert.ToInt32(dr["ShiftRate"].ToString());
            }
            catch { }
            //Remark
            try
            {
                this._remark = dr["Remark"].ToString();
            }
            catch { }
            //COperID
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            //CDateTime
            try
            {
                // Dates round-trip through text in the current culture. DateTime.ToString writes
                // the general format without fractional seconds, so milliseconds are lost:
                // 10:15:30.750 loads as 10:15:30. A parse failure leaves the field unchanged.
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            //LMOperID
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            //LMDateTime
            try
            {
                // Uses the same text round trip as CDateTime. Because this field is not nullable,
                // DBNull leaves LMDateTime at DateTime.MinValue on a new instance.
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            //AreaNoList
            try
            {
                // AreaNoList is stored as raw text; nothing in this class splits or validates it.
                this._areanolist = dr["AreaNoList"].ToString();
            }
            catch { }
            //Address2
            try
            {
                this._address2 = Convert.ToInt32(dr["Address2"].ToString());
            }
            catch { }
            //FstFrontAreaNo
            try
            {
                // Each AreaNo field is text while its matching Content field is parsed as an int,
                // so the two halves of a pair fail independently. A valid area number with an
                // unparsable content value keeps the area and leaves the content field at its
                // previous value.
                this._fstfrontareano =dr["FstFrontAreaNo"].ToString();
            }
            catch { }
            //FstFrontContent
            try
            {
                this._fstfrontcontent = Convert.ToInt32(dr["FstFrontContent"].ToString());
            }
            catch { }
            //FstBackAreaNo
            try
            {
                this._fstbackareano = dr["FstBackAreaNo"].ToString();
            }
            catch { }
            //FstBackContent
            try
            {
                this._fstbackcontent = Convert.ToInt32(dr["FstBackContent"].ToString());
            }
            catch { }
            //LstFrontAreaNo
            try
            {
                this._lstfrontareano =dr["LstFrontAreaNo"].ToString();
            }
            catch { }
            //LstFrontContent
            try
            {
                this._lstfrontcontent = Convert.ToInt32(dr["LstFrontContent"].ToString());
            }
            catch { }
            //LstBackAreaNo
            try
            {
                this._lstbackareano = dr["LstBackAreaNo"].ToString();
            }
            catch { }
            //LstBackContent
            try
            {
                this._lstbackcontent = Convert.ToInt32(dr["LstBackContent"].ToString());
            }
            catch { }
            //Address22
            try
            {
                // Address22 behaves like Address2: it is an int, and it stays unchanged when
                // missing or not numeric.
                this._address22 = Convert.ToInt32(dr["Address22"].ToString());
            }
            catch { }
            //FixedInfo2
            try
            {
                this._fixedinfo2 = dr["FixedInfo2"].ToString();
            }
            catch { }
            //ShowTime
            try
            {
                // Convert.ToBoolean(string) accepts only "True" or "False" text, in any letter
                // case. A boolean column works, but an int column holding 1 fails, and ShowTime
                // then stays false.
                this._showtime = Convert.ToBoolean(dr["ShowTime"].ToString());
            }
            catch { }
            //ArrowPos
            try
            {
                this._arrowpos = Convert.ToInt32(dr["ArrowPos"].ToString());
            }
            catch { }
            //ArrowOrient
            try
            {
                this._arroworient = Convert.ToInt32(dr["ArrowOrient"].ToString());
            }
            catch { }
            //NumColor
            try
            {
                this._numcolor = Convert.ToInt32(dr["NumColor"].ToString());
            }
            catch { }
            //ControllerNo
            try
            {
                // Convert.ToString(object) returns an empty string for null instead of throwing. A
                // missing ControllerNo key therefore still overwrites the value rather than being
                // skipped. This is the only field assigned through its property instead of its
                // backing field.
                this.ControllerNo = Convert.ToString(dr["ControllerNo"]).ToString();
            }
            catch { }
            //FourBit
            try
            {
                // FourBit is parsed like ShowTime, so only boolean text such as "True" sets it.
                this._fourBit = Convert.ToBoolean(dr["FourBit"].ToString());
            }
            catch { }
            //IPAddress
            try
            {
                // IPAddress is read like ControllerNo, so a missing key overwrites the stored
                // address instead of leaving it unchanged.
                this._ipAddress = Convert.ToString(dr["IPAddress"]).ToString();
            }
            catch { }
            //FontSize
            try
            {
                // FontSize and the three colour channels are parsed without clamping. A colour
                // value outside 0-255, such as 300, is kept exactly as loaded.
                this._fontSize = Convert.ToInt32(dr["FontSize"].ToString());
            }
            catch { }
            //FontColorR
            try
            {
                this._fontColorR = Convert.ToInt32(dr["FontColorR"].ToString());
            }
            catch { }
            //FontColorG
            try
            {
                this._fontColorG = Convert.ToInt32(dr["FontColorG"].ToString());
            }
            catch { }
            //FontColorB
            try
            {
                // This is the last conversion. Keys in the Hashtable that are not named in this
                // method are ignored. Each block writes only its own field, so the blocks could be
                // reordered without changing the result.
                this._fontColorB = Convert.ToInt32(dr["FontColorB"].ToString());
            }
            catch { }
        }
        #endregion

        #region 属性

        /// <summary>
        /// LED屏编号
        /// 
        /// </summary>
        public virtual string LEDNo
        {
            // Accessors are virtual get/set pairs without checks. ConvertEntity writes backing
            // fields directly, bypassing any subclass override, except for ControllerNo.
            get { return _ledno; }
            set { _ledno = value; }
        }

        /// <summary>
        /// LED设备ID
        /// 
        /// </summary>
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// LED屏名称
        /// 
        /// </summary>
        public virtual string LEDName
        {
            get { return _ledname; }
            set { _ledname = value; }
        }

        /// <summary>
        /// 引导屏模式
        /// 
        /// </summary>
        public virtual int LEDMode
        {
            get { return _ledmode; }
            set { _ledmode = value; }
        }

        /// <summary>
        /// 控制器类型
        /// 
        /// </summary>
        public virtual int LEDType
        {
            get { return _ledtype; }
            set { _ledtype = value; }
        }

        /// <summary>
        /// 通讯类型
        /// 
        /// </summary>
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }

        /// <summary>
        /// COM口/IP段
        /// 
        /// </summary>
        public virtual string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// 485通讯地址
        /// 
        /// </summary>
        public virtual string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 连接类型
        /// 
        /// </summary>
        public virtual int ConnectType
        {
            get { return _connecttype; }
            set { _connecttype = value; }
        }

        /// <summary>
        /// 工作站编号
        /// 
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// 控制卡地址
        /// 
        /// </summary>
        public virtual int ControlAddr
        {
            get { return _controladdr; }
            set { _controladdr = value; }
        }

        /// <summary>
        /// 引导屏用途
        /// 
        /// </summary>
        public virtual int LEDUsage
        {
            get { return _ledusage; }
            set { _ledusage = value; }
        }

        /// <summary>
        /// 波特率
        /// 
        /// </summary>
        public virtual int Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }

        /// <summary>
        /// 固定信息
        /// (显示固定内容)
        /// </summary>
        public virtual string FixedInfo
        {
            get { return _fixedinfo; }
            set { _fixedinfo = value; }
        }

        /// <summary>
        /// 文字字符数量
        /// 
        /// </summary>
        public virtual int LEDLen
        {
            get { return _ledlen; }
            set { _ledlen = value; }
        }

        /// <summary>
        /// 第一区域前空位的静态文字
        /// 
        /// </summary>
        public virtual string FstFrontStatic
        {
            get { return _fstfrontstatic; }
            set { _fstfrontstatic = value; }
        }

        /// <summary>
        /// 第一区域前空位的动态文字
        /// 
        /// </summary>
        public virtual string FstFrontDynamic
        {
            get { return _fstfrontdynamic; }
            set { _fstfrontdynamic = value; }
        }

        /// <summary>
        /// 第一区域后空位的静态文字
        /// 
        /// </summary>
        public virtual string FstBackStatic
        {
            get { return _fstbackstatic; }
            set { _fstbackstatic = value; }
        }

        /// <summary>
        /// 第一区域后空位的动态文字
        /// 
        /// </summary>
        public virtual string FstBackDynamic
        {
            get { return _fstbackdynamic; }
            set { _fstbackdynamic = value; }
        }

        /// <summary>
        /// 第二区域前空位的静态文字
        /// 
        /// </summary>
        public virtual string LstFrontStatic
        {
            get { return _lstfrontstatic; }
            set { _lstfrontstatic = value; }
        }

        /// <summary>
        /// 第二区域前空位的动态文字
        /// 
        /// </summary>
        public virtual string LstFrontDynamic
        {
            get { return _lstfrontdynamic; }
            set { _lstfrontdynamic = value; }
        }

        /// <summary>
        /// 第二区域后空位的静态文字
        /// 
        /// </summary>
        public virtual string LstBackStatic
        {
            get { return _lstbackstatic; }
            set { _lstbackstatic = value; }
        }

        /// <summary>
        /// 第二区域后空位的动态文字
        /// 
        /// </summary>
        public virtual string LstBackDynamic
        {
            get { return _lstbackdynamic; }
            set { _lstbackdynamic = value; }
        }

        /// <summary>
        /// 引导屏显示方式
        /// 
        /// </summary>
        public virtual int DisplayType
        {
            get { return _displaytype; }
            set { _displaytype = value; }
        }

        /// <summary>
        /// 滚动间隔
        /// 
        /// </summary>
        public virtual int DelaySecond
        {
            get { return _delaysecond; }
            set { _delaysecond = value; }
        }

        /// <summary>
        /// 静态信息转为动态信息的比率
        /// 
        /// </summary>
        public virtual int ShiftRate
        {
            get { return _shiftrate; }
            set { _shiftrate = value; }
        }

        /// <summary>
        /// 备注
        /// 
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 创建人操作员号
        /// 
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建日期时间
        /// 
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 最后维护人操作员号
        /// 
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 最后维护日期时间
        /// 
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 
        /// AreaNoList
        /// </summary>
        public virtual string AreaNoList
        {
            get { return _areanolist; }
            set { _areanolist = value; }
        }

        /// <summary>
        /// 
        /// Address2
        /// </summary>
        public virtual int Address2
        {
            // Address2 holds 0 when its column was missing, DBNull or non-numeric, which cannot be
            // told apart from an explicit 0.
            get { return _address2; }
            set { _address2 = value; }
        }

        /// <summary>
        /// 第一区域前空位停靠区
        /// 
        /// </summary>
        public virtual string FstFrontAreaNo
        {
            get { return _fstfrontareano; }
            set { _fstfrontareano = value; }
        }

        /// <summary>
        /// 第一区域前空位文字内容
        /// 
        /// </summary>
        public virtual int FstFrontContent
        {
            get { return _fstfrontcontent; }
            set { _fstfrontcontent = value; }
        }

        /// <summary>
        /// 第一区域后空位停靠区
        /// 
        /// </summary>
        public virtual string FstBackAreaNo
        {
            get { return _fstbackareano; }
            set { _fstbackareano = value; }
        }

        /// <summary>
        /// 第一区域后空位文字内容
        /// 
        /// </summary>
        public virtual int FstBackContent
        {
            get { return _fstbackcontent; }
            set { _fstbackcontent = value; }
        }

        /// <summary>
        /// 第二区域前空位停靠区
        /// 
        /// </summary>
        public virtual string LstFrontAreaNo
        {
            get { return _lstfrontareano; }
            set { _lstfrontareano = value; }
        }

        /// <summary>
        /// 第二区域前空位文字内容
        /// 
        /// </summary>
        public virtual int LstFrontContent
        {
            get { return _lstfrontcontent; }
            set { _lstfrontcontent = value; }
        }

        /// <summary>
        /// 第二区域后空位停靠区
        /// 
        /// </summary>
        public virtual string LstBackAreaNo
        {
            get { return _lstbackareano; }
            set { _lstbackareano = value; }
        }

        /// <summary>
        /// 第二区域后空位文字内容
        /// 
        /// </summary>
        public virtual int LstBackContent
        {
            get { return _lstbackcontent; }
            set { _lstbackcontent = value; }
        }

        /// <summary>
        /// 
        /// Address22
        /// </summary>
        public virtual int Address22
        {
            get { return _address22; }
            set { _address22 = value; }
        }

        /// <summary>
        /// 
        /// FixedInfo2
        /// </summary>
        public virtual string FixedInfo2
        {
            get { return _fixedinfo2; }
            set { _fixedinfo2 = value; }
        }

        /// <summary>
        /// 是否显示时间
        /// 
        /// </summary>
        public virtual bool ShowTime
        {
            // ShowTime reads false both for a stored false and for a value that failed to load.
            get { return _showtime; }
            set { _showtime = value; }
        }

        /// <summary>
        /// 引导箭头方向
        /// 
        /// </summary>
        public virtual int ArrowPos
        {
            get { return _arrowpos; }
            set { _arrowpos = value; }
        }

        /// <summary>
        /// 引导箭头的方位
        /// 
        /// </summary>
        public virtual int ArrowOrient
        {
            get { return _arroworient; }
            set { _arroworient = value; }
        }

        /// <summary>
        /// 数字颜色
        /// 
        /// </summary>
        public virtual int NumColor
        {
            get { return _numcolor; }
            set { _numcolor = value; }
        }

        /// <summary>
        /// This field is declared apart from the others, and its property is not virtual, unlike
        /// every other accessor in this class.
        /// </summary>
        private string _ControllerNo;
        /// <summary>
        /// 
        /// ControllerNo
        /// </summary>		
        public string ControllerNo
        {
            get
            {
                return this._ControllerNo;
            }
            set { this._ControllerNo = value; }
        }

        /// <summary>
        /// 4位屏，又叫RF4.0版性型使用的构件和RF2.0版有很大的区别。需要额外指定一下。
        /// 
        /// </summary>
        public virtual bool FourBit
        {
            // FourBit reads false both when the column says false and when it was missing or
            // unparsable.
            get { return _fourBit; }
            set { _fourBit = value; }
        }

        /// <summary>
        /// IP地址
        /// 
        /// </summary>
        public virtual string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// 字体大小，代表每个字符以及显示方向上每个像素点的大小。
        /// 
        /// </summary>
        public virtual int FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        /// <summary>
        /// 红色色阶（0-255）
        /// 
        /// </summary>
        public virtual int FontColorR
        {
            // This class never combines FontColorR, FontColorG and FontColorB into a colour and
            // never checks their range.
            get { return _fontColorR; }
            set { _fontColorR = value; }
        }

        /// <summary>
        /// 绿色色阶（0-255）
        /// 
        /// </summary>
        public virtual int FontColorG
        {
            get { return _fontColorG; }
            set { _fontColorG = value; }
        }

        /// <summary>
        /// 蓝色色阶（0-255）
        /// 
        /// </summary>
        public virtual int FontColorB
        {
            get { return _fontColorB; }
            set { _fontColorB = value; }
        }
        #endregion

    }
}
