/*
 * Holds one card's permission data as a plain mutable record. Each property reads and writes its
 * own backing field with no checks or conversions. The parameterless constructor leaves strings
 * null, numbers 0, flags false and dates DateTime.MinValue.
 */
using System;

namespace NORLALIX.Entity
{
    /// <summary>
    /// 卡片
    /// 卡片权限实体类
    /// </summary>
    public class Gate_CardInfo
    {
        private string cardno;
        private int cardtypeid;
        private int usergroupid;
        /// <summary>
        /// Any int can be stored here; nothing in this class limits it to the status codes listed
        /// on CardStatus.
        /// </summary>
        private int cardstatus;
        private bool ismastercard;
        private bool haspsw;
        /// <summary>
        /// Stored as the plain string passed in; the class does not tie it to haspsw, so Psw can be
        /// set while HasPsw is false.
        /// </summary>
        private string psw;
        private bool allgrant;
        private int grantid;
        /// <summary>
        /// Set separately from grantid; the class does not look the name up from the id, so whoever
        /// fills the object must keep the two consistent.
        /// </summary>
        private string ggrantName;
        /// <summary>
        /// Dates that are never set stay at DateTime.MinValue, and nothing here checks that
        /// startdate comes before expirydate.
        /// </summary>
        private DateTime startdate;
        private DateTime expirydate;
        private DateTime issuedatetime;
        /// <summary>
        /// Audit id and time are set independently; neither setter updates the other.
        /// </summary>
        private int lmoperid;
        private DateTime lmdatetime;

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo
        {
            get { return cardno; }
            set { cardno = value; }
        }

        /// <summary>
        /// 卡类型ID
        /// </summary>
        public int CardTypeID
        {
            get { return cardtypeid; }
            set { cardtypeid = value; }
        }

        /// <summary>
        /// 所属用户组ID
        /// </summary>
        public int UserGroupID
        {
            get { return usergroupid; }
            set { usergroupid = value; }
        }

        /// <summary>
        /// 卡的使用状态：0正常，1信用卡，2挂失，3储值卡，4消费卡
        /// </summary>
        public int CardStatus
        {
            get { return cardstatus; }
            set { cardstatus = value; }
        }

        /// <summary>
        /// 是否管理卡
        /// </summary>
        public bool IsMasterCard
        {
            get { return ismastercard; }
            set { ismastercard = value; }
        }

        /// <summary>
        /// 是否个人密码
        /// </summary>
        public bool HasPsw
        {
            get { return haspsw; }
            set { haspsw = value; }
        }

        /// <summary>
        /// 个人密码
        /// </summary>
        public string Psw
        {
            get { return psw; }
            set { psw = value; }
        }

        /// <summary>
        /// 是否通行所有控制器
        /// </summary>
        public bool AllGrant
        {
            get { return allgrant; }
            set { allgrant = value; }
        }

        /// <summary>
        /// 通行组ID
        /// </summary>
        public int GrantID
        {
            get { return grantid; }
            set { grantid = value; }
        }

        /// <summary>
        /// 通行组名称
        /// </summary>
        public string GGrantName
        {
            get { return ggrantName; }
            set { ggrantName = value; }
        }

        /// <summary>
        /// 有效期起始时间
        /// </summary>
        public DateTime StartDate
        {
            get { return startdate; }
            set { startdate = value; }
        }

        /// <summary>
        /// 有效期截至时间
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return expirydate; }
            set { expirydate = value; }
        }

        /// <summary>
        /// 卡发出日期
        /// </summary>
        public DateTime IssueDateTime
        {
            get { return issuedatetime; }
            set { issuedatetime = value; }
        }

        /// <summary>
        /// 上次修改操作员ID
        /// </summary>
        public int LMOperID
        {
            get { return lmoperid; }
            set { lmoperid = value; }
        }

        /// <summary>
        /// 上次修改时间
        /// </summary>
        public DateTime LMDateTime
        {
            get { return lmdatetime; }
            set { lmdatetime = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Gate_CardInfo()
        {
        }
    }
}
