/*
 * Holds one operator's login account and permission settings. It is filled with fixed defaults, or
 * from an IDataReader row or a DataRow. Both row constructors read the same columns. UserNo,
 * OperNo, OperName, Psw, Remark, CardID, LastLoginIP and SignKey are read without a try/catch, so
 * any exception there ends construction. The numeric, date and flag columns sit in try/catch
 * blocks that fall back to 0, false or DateTime.Now. Each constructor ends by putting a new, empty
 * Pub_Role_Info into role.
 */
using System;
using System.Data;

namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// 操作员信息
    /// </summary>
    [Serializable]
    public class Pub_Operator
    {
        /// <summary>
        /// Text fields start as "", numbers as 0, flags as false and every time stamp as
        /// DateTime.Now, so a new operator has no null strings. AcceptEmail is false here, whereas
        /// the row constructors set it to null for a NULL column.
        /// </summary>
        public Pub_Operator()
        {
            _userno = "";
            _operid = 0;
            _operno = "";
            _opername = "";
            _psw = "";
            _status = 0;
            _loginroleid = 0;
            _operdatetime = DateTime.Now;
            _langid = 0;
            _loginmode = 0;
            _remark = "";
            _coperid = 0;
            _cdatetime = DateTime.Now;
            _lmoperid = 0;
            _lmdatetime = DateTime.Now;
            _cardid = "";
            _logincount = 0;
            _lastlogintime = DateTime.Now;
            _lastloginip = "";
            _checkSelfCharge = false;
            _OperMaxOpenCard = 0;
            _AQReportDeptID = 0;
            _AQReportScope = 0;
            _OnlySelfOperateCard = false;
            this.AcceptEmail = false;
            this.EmailAddress = "";
            this.QueryAuthority = "";
            _CannotQueryRedList = 0;
            this.CompanyIDStr = "";
            this.SignKey = "";
            //处理空值
            role = new Pub_Role_Info();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Operator(IDataReader dr)
        {
            // UserNo is cast directly, so a DBNull throws InvalidCastException out of the
            // constructor. The reader must already be positioned on a row.
            _userno = (string)dr["UserNo"];
            try
            {
                // OperID falls back to 0 when its text is not an integer, for example "" from a
                // DBNull.
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { _operid = 0; }
            // ToString turns a DBNull into "" rather than null, but the read itself has no guard.
            _operno = dr["OperNo"].ToString();
            _opername = dr["OperName"].ToString();
            _psw = dr["Psw"].ToString();
            try
            {
                _status = Convert.ToInt32(dr["Status"].ToString());
            }
            catch { _status = 0; }
            try
            {
                // A LoginRoleID of 0 can mean either a stored 0 or an unreadable value; nothing
                // records which.
                _loginroleid = Convert.ToInt32(dr["LoginRoleID"].ToString());
            }
            catch { _loginroleid = 0; }
            try
            {
                // This is a direct cast, not a parse, so only a value that already is a DateTime
                // works. A DBNull falls back to the current time, not to a fixed value.
                _operdatetime = (DateTime)dr["OperDateTime"];
            }
            catch { _operdatetime = DateTime.Now; }
            try
            {
                // The empty catch leaves _langid at its default of 0. COperID, LMOperID and
                // LoginCount below behave the same way.
                _langid = Convert.ToInt32(dr["LangID"].ToString());
            }
            catch { }
            try
            {
                _loginmode = Convert.ToInt32(dr["LoginMode"].ToString());
            }
            catch { _loginmode = 0; }
            _remark = dr["Remark"].ToString();
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                _cdatetime = (DateTime)dr["CDateTime"];
            }
            catch { _cdatetime = DateTime.Now; }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = (DateTime)dr["LMDateTime"];
            }
            catch { _lmdatetime = DateTime.Now; }
            _cardid = dr["CardID"].ToString();
            try
            {
                _logincount = Convert.ToInt32(dr["LoginCount"].ToString());
            }
            catch { }
            try
            {
                // Because of the DateTime.Now fallback, an operator with a NULL LastLoginTime
                // shows the moment this object was built.
                _lastlogintime = (DateTime)dr["LastLoginTime"];
            }
            catch { _lastlogintime = DateTime.Now; }
            _lastloginip = dr["LastLoginIP"].ToString();
            try
            {
                // Convert.ToBoolean on text accepts only "True" or "False", in any case. A bit
                // column works, but an integer flag of 1 gives "1", throws, and falls back to
                // false. OnlySelfOperateCard below follows the same rule.
                _checkSelfCharge = Convert.ToBoolean(dr["CheckSelfCharge"].ToString());
            }
            catch { _checkSelfCharge = false; }
            try
            {
                _notAllowViewVip = Convert.ToBoolean(dr["NotAllowViewVip"].ToString());
            }
            catch { _notAllowViewVip = false; }
            try
            {
                // The limit is kept as read. A non-integer value becomes 0.
                _OperMaxOpenCard = Convert.ToInt32(dr["OperMaxOpenCard"].ToString());
            }
            catch { _OperMaxOpenCard = 0; }
            try
            {
                _OnlySelfOperateCard = Convert.ToBoolean(dr["OnlySelfOperateCard"].ToString());
            }
            catch { _OnlySelfOperateCard = false; }
            try
            {
                // AQReportScope and AQReportDeptID are read separately, so a failure in one leaves
                // the other intact.
                _AQReportScope = Convert.ToInt32(dr["AQReportScope"].ToString());
            }
            catch { _AQReportScope = 0; }
            try
            {
                _AQReportDeptID = Convert.ToInt32(dr["AQReportDeptID"].ToString());
            }
            catch { _AQReportDeptID = 0; }
            //禁止查看红名单
            try
            {
                // This flag is stored as an int, not a bool. Any integer text is kept as is, and
                // anything else becomes 0.
                _CannotQueryRedList = Convert.ToInt32(dr["CannotQueryRedList"].ToString());
            }
            catch { _CannotQueryRedList = 0; }
            // There are three outcomes. NULL gives null, "True" or "False" gives the flag, and any
            // other text throws FormatException out of the constructor, because this line has no
            // try/catch.
            this.AcceptEmail = dr["AcceptEmail"] is DBNull ? (bool?)null : Convert.ToBoolean(dr["AcceptEmail"].ToString());
            try
            {
                // Convert.ToString returns "" for a DBNull, so the catch matters only when reading
                // the column itself fails.
                this.EmailAddress = Convert.ToString(dr["EmailAddress"]);
            }
            catch { this.EmailAddress = ""; }
            try
            {
                // As with EmailAddress, a NULL column yields "" through Convert.ToString.
                this.QueryAuthority = Convert.ToString(dr["QueryAuthority"]);
            }
            catch { this.QueryAuthority = ""; }
            //公司ID + 6 个字符
            try
            {
                this.CompanyIDStr = Convert.ToString(dr["CompanyIDStr"]);
            }
            catch { this.CompanyIDStr = ""; }
            //签名密钥
            this.SignKey = dr["SignKey"] is DBNull ? "" : Convert.ToString(dr["SignKey"]);
            //处理空值
            role = new Pub_Role_Info();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Operator(DataRow dr)
        {
            // CheckSelfCharge, NotAllowViewVip and CannotQueryRedList fall back to false, false and 0
            // when the row lacks them or holds an invalid value.
            _userno = (string)dr["UserNo"];
            // This mirrors the IDataReader constructor column for column. The DataRow indexer
            // throws ArgumentException for a column the table lacks. EmailAddress, QueryAuthority
            // and CompanyIDStr are read without a try/catch here.
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { _operid = 0; }
            _operno = dr["OperNo"].ToString();
            _opername = dr["OperName"].ToString();
            _psw = dr["Psw"].ToString();
            try
            {
                _status = Convert.ToInt32(dr["Status"].ToString());
            }
            catch { _status = 0; }
            try
            {
                _loginroleid = Convert.ToInt32(dr["LoginRoleID"].ToString());
            }
            catch { _loginroleid = 0; }
            try
            {
                // This uses the same direct cast as the reader path. A DateTime column passes
                // through unchanged, and a DBNull falls back to the current time.
                _operdatetime = (DateTime)dr["OperDateTime"];
            }
            catch { _operdatetime = DateTime.Now; }
            try
            {
                // A failed parse keeps the default of 0, as in the reader constructor.
                _langid = Convert.ToInt32(dr["LangID"].ToString());
            }
            catch { }
            try
            {
                _loginmode = Convert.ToInt32(dr["LoginMode"].ToString());
            }
            catch { _loginmode = 0; }
            _remark = dr["Remark"].ToString();
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                _cdatetime = (DateTime)dr["CDateTime"];
            }
            catch { _cdatetime = DateTime.Now; }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = (DateTime)dr["LMDateTime"];
            }
            catch { _lmdatetime = DateTime.Now; }
            _cardid = dr["CardID"].ToString();
            try
            {
                _logincount = Convert.ToInt32(dr["LoginCount"].ToString());
            }
            catch { }
            try
            {
                _lastlogintime = (DateTime)dr["LastLoginTime"];
            }
            catch { _lastlogintime = DateTime.Now; }
            try
            {
                _checkSelfCharge = Convert.ToBoolean(dr["CheckSelfCharge"].ToString());
            }
            catch { _checkSelfCharge = false; }
            try
            {
                _notAllowViewVip = Convert.ToBoolean(dr["NotAllowViewVip"].ToString());
            }
            catch { _notAllowViewVip = false; }
            //禁止查看红名单
            try
            {
                _CannotQueryRedList = Convert.ToInt32(dr["CannotQueryRedList"].ToString());
            }
            catch { _CannotQueryRedList = 0; }
            try
            {
                _OperMaxOpenCard = Convert.ToInt32(dr["OperMaxOpenCard"].ToString());
            }
            catch { _OperMaxOpenCard = 0; }
            try
            {
                _OnlySelfOperateCard = Convert.ToBoolean(dr["OnlySelfOperateCard"].ToString());
            }
            catch { _OnlySelfOperateCard = false; }
            try
            {
                _AQReportScope = Convert.ToInt32(dr["AQReportScope"].ToString());
            }
            catch { _AQReportScope = 0; }
            try
            {
                _AQReportDeptID = Convert.ToInt32(dr["AQReportDeptID"].ToString());
            }
            catch { _AQReportDeptID = 0; }
            // Each assignment touches only its own field, so reading LastLoginIP this late gives
            // the same result as in the reader constructor.
            _lastloginip = dr["LastLoginIP"].ToString();
            this.AcceptEmail = dr["AcceptEmail"] is DBNull ? (bool?)null : Convert.ToBoolean(dr["AcceptEmail"].ToString());
            // The DBNull check replaces the try/catch the reader path uses, so a missing
            // EmailAddress column throws here instead of giving "".
            this.EmailAddress = dr["EmailAddress"] is DBNull ? "" : Convert.ToString(dr["EmailAddress"]);
            // Like EmailAddress, a NULL value becomes "", but a missing column ends construction.
            this.QueryAuthority = dr["QueryAuthority"] is DBNull ? "" : Convert.ToString(dr["QueryAuthority"]);
            //公司ID + 6 个字符
            this.CompanyIDStr = dr["CompanyIDStr"] is DBNull ? "" : Convert.ToString(dr["CompanyIDStr"]);
            //签名密钥
            this.SignKey = dr["SignKey"] is DBNull ? "" : Convert.ToString(dr["SignKey"]);
            //处理空值
            role = new Pub_Role_Info();
        }
        #region 属性
        /// <summary>
        /// Each backing field sits next to its property. The field initializers are overwritten by
        /// every constructor, except _notAllowViewVip, which the default constructor leaves at its
        /// initializer.
        /// </summary>
        private string _userno;
        /// <summary>
        /// 用户编号
        /// </summary>
        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }
        private int _operid;
        /// <summary>
        /// OperID
        /// </summary>
        public virtual int OperID
        {
            get { return _operid; }
            set { _operid = value; }
        }
        private string _operno;
        /// <summary>
        /// OperNo
        /// </summary>
        public virtual string OperNo
        {
            get { return _operno; }
            set { _operno = value; }
        }
        private string _opername;
        /// <summary>
        /// OperName
        /// </summary>
        public virtual string OperName
        {
            get { return _opername; }
            set { _opername = value; }
        }
        private string _psw;
        /// <summary>
        /// Psw
        /// </summary>
        public virtual string Psw
        {
            get { return _psw; }
            set { _psw = value; }
        }
        private int _status;
        /// <summary>
        /// Status
        /// </summary>
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _loginroleid;
        /// <summary>
        /// LoginRoleID
        /// </summary>
        public virtual int LoginRoleID
        {
            get { return _loginroleid; }
            set { _loginroleid = value; }
        }
        private DateTime _operdatetime;
        /// <summary>
        /// OperDateTime
        /// </summary>
        public virtual DateTime OperDateTime
        {
            get { return _operdatetime; }
            set { _operdatetime = value; }
        }
        private int _langid;
        /// <summary>
        /// LangID
        /// </summary>
        public virtual int LangID
        {
            get { return _langid; }
            set { _langid = value; }
        }
        private int _loginmode;
        /// <summary>
        /// LoginMode
        /// </summary>
        public virtual int LoginMode
        {
            get { return _loginmode; }
            set { _loginmode = value; }
        }
        private string _remark;
        /// <summary>
        /// Remark
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private int _coperid;
        /// <summary>
        /// COperID
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        private DateTime _cdatetime;
        /// <summary>
        /// CDateTime
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        private int _lmoperid;
        /// <summary>
        /// LMOperID
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        private DateTime _lmdatetime;
        /// <summary>
        /// LMDateTime
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        private string _cardid;
        /// <summary>
        /// CardID
        /// </summary>
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        private int _logincount;
        /// <summary>
        /// LoginCount
        /// </summary>
        public virtual int LoginCount
        {
            get { return _logincount; }
            set { _logincount = value; }
        }
        private DateTime _lastlogintime;
        /// <summary>
        /// LastLoginTime
        /// </summary>
        public virtual DateTime LastLoginTime
        {
            get { return _lastlogintime; }
            set { _lastlogintime = value; }
        }
        private string _lastloginip;
        /// <summary>
        /// LastLoginIP
        /// </summary>
        public virtual string LastLoginIP
        {
            get { return _lastloginip; }
            set { _lastloginip = value; }
        }
        /// <summary>
        /// This initializer is the value kept when a constructor cannot read CheckSelfCharge.
        /// </summary>
        private bool _checkSelfCharge = false;
        /// <summary>
        /// 校验自己录入的充值金额(是否可以校验自己所录入的充值金额)
        /// </summary>
        public virtual bool CheckSelfCharge
        {
            get { return _checkSelfCharge; }
            set { _checkSelfCharge = value; }
        }
        /// <summary>
        /// The false set here is the value kept when a constructor cannot read NotAllowViewVip.
        /// </summary>
        private bool _notAllowViewVip = false;
        /// <summary>
        /// 界面不允许显示VIP持卡人的信息
        /// </summary>
        public virtual bool NotAllowViewVip
        {
            get { return _notAllowViewVip; }
            set { _notAllowViewVip = value; }
        }
        /// <summary>
        /// 0 is the value the constructors fall back to when OperMaxOpenCard cannot be read as an
        /// integer.
        /// </summary>
        private int _OperMaxOpenCard = 0;
        /// <summary>
        /// 开卡成功数量控制
        /// </summary>
        public virtual int OperMaxOpenCard
        {
            get { return _OperMaxOpenCard; }
            set { _OperMaxOpenCard = value; }
        }
        private bool _OnlySelfOperateCard = false;
        /// <summary>
        /// 不同操作员管理的卡，只有发卡员才具有管理权限
        /// </summary>
        public virtual bool OnlySelfOperateCard
        {
            get { return _OnlySelfOperateCard; }
            set { _OnlySelfOperateCard = value; }
        }
        private int _AQReportScope = 0;
        /// <summary>
        /// 报警统计统设范围
        /// </summary>
        public virtual int AQReportScope
        {
            get { return _AQReportScope; }
            set { _AQReportScope = value; }
        }
        private int _AQReportDeptID = 0;
        /// <summary>
        /// 报警统计统设部分
        /// </summary>
        public virtual int AQReportDeptID
        {
            get { return _AQReportDeptID; }
            set { _AQReportDeptID = value; }
        }
        private int _CannotQueryRedList = 0;
        /// <summary>
        /// 禁止查询红名单
        /// </summary>
        public virtual int CannotQueryRedList
        {
            get { return _CannotQueryRedList; }
            set { _CannotQueryRedList = value; }
        }
        /// 批量闪断报警接受账户
        public bool? AcceptEmail { get; set; }
        /// 批量闪断报警Email地址
        public string EmailAddress { get; set; }
        /// <summary>
        /// 权限ID串(1.2.2.5=》1.4.1.4)
        /// </summary>
        public string QueryAuthority { get; set; }
        /// <summary>
        /// 单位ID字符串 
        /// </summary>
        public string CompanyIDStr { get; set; }
        /// <summary>
        /// Ukey加载签名串
        /// </summary>
        public string SignKey { get; set; }
        /// <summary>
        /// 单点登录
        /// </summary>
        public bool IsSsoLogin { get; set; }
        #endregion
        /// <summary>
        /// 操作员角色权限
        /// </summary>
        public Pub_Role_Info role = new Pub_Role_Info();
    }
}
