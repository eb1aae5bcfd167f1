/*
 * Describes one terminal: its number and name, its group, how it is reached (serial port and baud
 * rate, or IP and port), its enable and connection state, a block of access-control and attendance
 * settings, and then spare numbered slots of each basic type. It can be built empty, or from a
 * Hashtable row through the constructor that forwards to ConvertEntity. ConvertEntity reads only
 * four columns, AutoID, TerMac, TerName and GroupName, so every other property of an object built
 * that way keeps its default until a caller sets it. Apart from that method it is a plain property
 * bag over the private fields.
 */
using System;
using System.Collections;

namespace ELVENIX.Entity
{
    /// <summary>
    /// OCSXF_Terminal
    /// </summary>
    [Serializable]
    public class OCSXF_Terminal
    {
        public OCSXF_Terminal()
        { }
         /// <summary>
         /// A null dr throws NullReferenceException inside ConvertEntity, and bad AutoID or TerMac
         /// text throws from int.Parse and aborts construction.
         /// </summary>
         public OCSXF_Terminal(Hashtable dr)
         {
             ConvertEntity(dr);
         }
        #region Model

         /// <summary>
         /// Runs in a fixed order, AutoID, TerMac, TerName and then GroupName, so if TerMac fails
         /// to parse, AutoID is already set and the two names are not. Absent keys read back null
         /// from the Hashtable and are skipped. Nothing is reset, so calling it again on an
         /// existing object overwrites only the columns present.
         /// </summary>
         public void ConvertEntity(Hashtable row)
         {
             // Requires non-empty text before parsing, so DBNull.Value, whose ToString is empty,
             // leaves AutoID at 0; "17" gives 17, while "17.0" or a value beyond int range throws.
             if (row["AutoID"] != null && row["AutoID"].ToString() != "")
             {
                 AutoID = int.Parse(row["AutoID"].ToString());
             }
             // Same rule as AutoID: DBNull leaves TerMac at 0, and text outside int range throws
             // OverflowException before TerName and GroupName are read.
             if (row["TerMac"] != null && row["TerMac"].ToString() != "")
             {
                 TerMac = int.Parse(row["TerMac"].ToString());
             }
             // Name columns are copied without the empty test: DBNull.Value becomes "" and any
             // other object becomes its ToString text.
             if (row["TerName"] != null)
             {
                 TerName = row["TerName"].ToString();
             }
             if (row["GroupName"] != null)
             {
                 GroupName = row["GroupName"].ToString();
             }
         }
        /// <summary>
        /// Private storage for every property below; the nullable DateTime fields let LastConn,
        /// date01 and date02 hold null when no value is set.
        /// </summary>
        private int _autoid;
        private int _termac;
        private string _tername;
        private string _groupid;
        private string _groupname;
        private string _contractor;
        private string _tertype;
        private string _termodel;
        private long _xfgroup;
        private int _xflimite;
        private string _computername;
        private int _comport;
        private int _combit;
        private string _terip;
        private int _terport;
        private string _mjarea;
        private int _teruse;
        private int _terstate;
        private string _statecomm;
        private string _describe;
        private DateTime? _lastconn;
        private int _socknum;
        private int _prttimes;
        private int _prtrelay;
        private int _tertr;
        private int _acworkmode;
        private int _aclockmode;
        private int _aclockdelay;
        private int _acalarmdelay;
        private string _acsyscard;
        private string _acbosspwd;
        private int _acperenabled;
        private int _acconfigflag;
        private int _acdoorstate;
        private int _flag;
        private string _str01;
        private string _str02;
        private string _str03;
        private string _str04;
        private string _str05;
        private int _int01;
        private int _int02;
        private int _int03;
        private int _int04;
        private int _int05;
        private decimal _dec01;
        private decimal _dec02;
        private decimal _dec03;
        private decimal _dec04;
        private decimal _dec05;
        private DateTime? _date01;
        private DateTime? _date02;
        /// <summary>
        /// 
        /// </summary>
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        public int TerMac
        {
            set { _termac = value; }
            get { return _termac; }
        }
        /// <summary>
        /// 终端名称
        /// </summary>
        public string TerName
        {
            set { _tername = value; }
            get { return _tername; }
        }
        /// <summary>
        /// 群组号
        /// </summary>
        public string GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// 群组名
        /// </summary>
        public string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        /// <summary>
        /// 承建商
        /// </summary>
        public string Contractor
        {
            set { _contractor = value; }
            get { return _contractor; }
        }
        /// <summary>
        /// 终端类型
        /// </summary>
        public string TerType
        {
            set { _tertype = value; }
            get { return _tertype; }
        }
        /// <summary>
        /// 终端型号
        /// </summary>
        public string TerModel
        {
            set { _termodel = value; }
            get { return _termodel; }
        }
        /// <summary>
        /// 消费组
        /// </summary>
        public long xfgroup
        {
            // xfgroup is a long while xflimite is an int, so group values beyond int range still
            // fit.
            set { _xfgroup = value; }
            get { return _xfgroup; }
        }
        /// <summary>
        /// 消费限制
        /// </summary>
        public int xflimite
        {
            set { _xflimite = value; }
            get { return _xflimite; }
        }
        /// <summary>
        /// 该终端在上位机中的计算机名
        /// </summary>
        public string ComputerName
        {
            // Plain text; the class does not look up or validate the name.
            set { _computername = value; }
            get { return _computername; }
        }
        /// <summary>
        /// 连接串口
        /// </summary>
        public int ComPort
        {
            // ComPort and ComBit describe a serial link while TerIP and TerPort describe a network
            // one; both sets are stored side by side, and nothing here chooses between them.
            set { _comport = value; }
            get { return _comport; }
        }
        /// <summary>
        /// 连接波特率
        /// </summary>
        public int ComBit
        {
            set { _combit = value; }
            get { return _combit; }
        }
        /// <summary>
        /// ip址
        /// </summary>
        public string TerIP
        {
            set { _terip = value; }
            get { return _terip; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        public int TerPort
        {
            set { _terport = value; }
            get { return _terport; }
        }
        /// <summary>
        /// 使用区域
        /// </summary>
        public string MJArea
        {
            set { _mjarea = value; }
            get { return _mjarea; }
        }
        /// <summary>
        /// 是否使用(1:使用，0：没有启用)
        /// </summary>
        public int TerUse
        {
            // An int flag: the summary gives 1 and 0 as the meaningful values, but any int is
            // stored.
            set { _teruse = value; }
            get { return _teruse; }
        }
        /// <summary>
        /// 通讯状态(1：已初始化，2：没有初始化,-2:表示没连上)
        /// </summary>
        public int TerState
        {
            // Codes per the summary are 1, 2 and -2; StateComm carries the same state separately
            // and is not updated when this changes.
            set { _terstate = value; }
            get { return _terstate; }
        }
        /// <summary>
        /// 与TerState同
        /// </summary>
        public string StateComm
        {
            set { _statecomm = value; }
            get { return _statecomm; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Describe
        {
            set { _describe = value; }
            get { return _describe; }
        }
        /// <summary>
        /// 终端最后通讯时间
        /// </summary>
        public DateTime? LastConn
        {
            // Nullable, so a terminal that was never given a communication time reads null rather
            // than DateTime.MinValue.
            set { _lastconn = value; }
            get { return _lastconn; }
        }
        /// <summary>
        /// 网口通讯号
        /// </summary>
        public int socknum
        {
            set { _socknum = value; }
            get { return _socknum; }
        }
        /// <summary>
        /// 冲正次数
        /// </summary>
        public int PRTTimes
        {
            // Counter stored as an int; this class never increments it.
            set { _prttimes = value; }
            get { return _prttimes; }
        }
        /// <summary>
        /// 当收到上位机下间时是否已经送给了有机板(0：没有，1：有)
        /// </summary>
        public int PRTRelay
        {
            // A 0/1 flag per the summary; like the other int flags, it is stored without a range
            // check.
            set { _prtrelay = value; }
            get { return _prtrelay; }
        }
        /// <summary>
        /// 考勤是否开启（0：关闭，1：为进，2：为出，3：为任意）
        /// </summary>
        public int Tertr
        {
            // Codes per the summary: 0 off, 1 entry, 2 exit, 3 either; other values are not
            // rejected.
            set { _tertr = value; }
            get { return _tertr; }
        }
        /// <summary>
        /// 门禁工作模式(1：默认模式，2：常开模式，3：常闭模式)
        /// </summary>
        public int ACWorkMode
        {
            // Codes per the summary: 1 default, 2 always open, 3 always closed.
            set { _acworkmode = value; }
            get { return _acworkmode; }
        }
        /// <summary>
        /// 开锁模式(1：只言工号，2：工号加密码3：卡加密码，4：卡工号加密码，5：卡加密码)
        /// </summary>
        public int ACLockMode
        {
            // Codes 1 to 5 per the summary; the setter stores any int without checking the range.
            set { _aclockmode = value; }
            get { return _aclockmode; }
        }
        /// <summary>
        /// 门锁打开延时
        /// </summary>
        public int ACLockDelay
        {
            // Held as a plain int; its unit is not fixed in this class.
            set { _aclockdelay = value; }
            get { return _aclockdelay; }
        }
        /// <summary>
        /// 门锁报警延时(暂时未用)
        /// </summary>
        public int ACAlarmDelay
        {
            set { _acalarmdelay = value; }
            get { return _acalarmdelay; }
        }
        /// <summary>
        /// 系统卡操作权限
        /// </summary>
        public string ACSysCard
        {
            set { _acsyscard = value; }
            get { return _acsyscard; }
        }
        /// <summary>
        /// 考勤管理密码
        /// </summary>
        public string ACBossPwd
        {
            set { _acbosspwd = value; }
            get { return _acbosspwd; }
        }
        /// <summary>
        /// 是否考勤超进出时长(0：为NO，1为Yes)
        /// </summary>
        public int ACPerEnabled
        {
            // 0 means no and 1 means yes per the summary; it is stored as an int.
            set { _acperenabled = value; }
            get { return _acperenabled; }
        }
        /// <summary>
        /// 相关参数是否有修改(0：没有，1为有)
        /// </summary>
        public int ACConfigFlag
        {
            // A 0/1 change marker per the summary; this class never sets or clears it on its own,
            // so callers must change it explicitly.
            set { _acconfigflag = value; }
            get { return _acconfigflag; }
        }
        /// <summary>
        /// 开关门后是否合法，当正常开门之后需要在规定时间关门方为合法
        /// </summary>
        public int ACDoorState
        {
            set { _acdoorstate = value; }
            get { return _acdoorstate; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int flag
        {
            // flag and the numbered str, int, dec and date properties that follow have no meaning
            // defined in this class; each starts at its type's default: null, 0, 0m or null.
            set { _flag = value; }
            get { return _flag; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string str01
        {
            set { _str01 = value; }
            get { return _str01; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string str02
        {
            set { _str02 = value; }
            get { return _str02; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string str03
        {
            set { _str03 = value; }
            get { return _str03; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string str04
        {
            set { _str04 = value; }
            get { return _str04; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string str05
        {
            set { _str05 = value; }
            get { return _str05; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int int01
        {
            set { _int01 = value; }
            get { return _int01; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int int02
        {
            set { _int02 = value; }
            get { return _int02; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int int03
        {
            set { _int03 = value; }
            get { return _int03; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int int04
        {
            set { _int04 = value; }
            get { return _int04; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int int05
        {
            set { _int05 = value; }
            get { return _int05; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal dec01
        {
            set { _dec01 = value; }
            get { return _dec01; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal dec02
        {
            set { _dec02 = value; }
            get { return _dec02; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal dec03
        {
            set { _dec03 = value; }
            get { return _dec03; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal dec04
        {
            set { _dec04 = value; }
            get { return _dec04; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal dec05
        {
            set { _dec05 = value; }
            get { return _dec05; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? date01
        {
            // Nullable, unlike the numbered int and decimal slots, so an unset date reads back
            // null rather than DateTime.MinValue.
            set { _date01 = value; }
            get { return _date01; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? date02
        {
            set { _date02 = value; }
            get { return _date02; }
        }
        #endregion
    }
}
