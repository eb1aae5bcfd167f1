/*
 * Carries one person's fingerprint enrollment: identity and card fields, a passage password, an
 * admin flag, audit stamps, the lists of fingerprint data and grants, and three progress counters.
 * It is a property bag with no constructor logic or validation. Every member starts at its type's
 * default until callers fill it in.
 */
using System;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Module:服务端  Pub_FingerEnroll
    /// </summary>
    [Serializable]
    public class Pub_FingerEnroll
    {
        #region  Common
        /// <summary>
        /// Does not create the FingerData or Grants lists, so both stay null until assigned.
        /// Callers must check for null before adding to or iterating them.
        /// </summary>
        public Pub_FingerEnroll()
        { }
        #endregion

        #region  BasicMethod

        #region  Model
        private string _userno;
        private string _username;
        private string _enrollno;
        /// <summary>
        /// Stored exactly as given, with no format check or transformation in this class.
        /// </summary>
        private string _fingerpsw;
        private string _cardid;
        /// <summary>
        /// Defaults to false, so an enrollment built without setting it reads as not being an
        /// administrator.
        /// </summary>
        private bool _isenrolladmin;
        /// <summary>
        /// The time and operator stamps are nullable, so a record can exist without them. They are
        /// null until set.
        /// </summary>
        private DateTime? _registertime;
        private int? _coperid;
        private DateTime? _cdatetime;
        private int? _lmoperid;
        private DateTime? _lmdatetime;
        private List<Pub_FingerData> _fingerdata;
        private List<Pub_FingerGrant> _grants;
        /// <summary>
        /// These three counters are plain ints with no range check, so negative values are stored
        /// as given. All of them start at 0.
        /// </summary>
        private int collectstatus;
        private int downloadstatus;
        private int undownctrlnum;

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        public string EnrollNo
        {
            set { _enrollno = value; }
            get { return _enrollno; }
        }
        /// <summary>
        /// 指纹通行密码
        /// </summary>
        public string FingerPsw
        {
            set { _fingerpsw = value; }
            get { return _fingerpsw; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool IsEnrollAdmin
        {
            set { _isenrolladmin = value; }
            get { return _isenrolladmin; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? RegisterTime
        {
            set { _registertime = value; }
            get { return _registertime; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public int? COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public int? LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// 指纹数据
        /// </summary>
        public List<Pub_FingerData> FingerData
        {
            set { _fingerdata = value; }
            // The getter hands back the stored list itself, so callers that add or remove items
            // change this enrollment's data.
            get { return _fingerdata; }
        }

        /// <summary>
        /// 人员授权
        /// </summary>
        public List<Pub_FingerGrant> Grants
        {
            set { _grants = value; }
            get { return _grants; }
        }

        /// <summary>
        /// 采集状态
        /// </summary>
        public int CollectStatus { get => collectstatus; set => collectstatus = value; }
        /// <summary>
        /// 下载状态
        /// </summary>
        public int DownLoadStatus { get => downloadstatus; set => downloadstatus = value; }
        /// <summary>
        /// 未下载门数
        /// </summary>
        public int UnDownCtrlNum { get => undownctrlnum; set => undownctrlnum = value; }

        #endregion Model

        #endregion 
    }
}
