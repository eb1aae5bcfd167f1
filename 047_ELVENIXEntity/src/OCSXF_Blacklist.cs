/*
 * Carries one card-loss entry: the card in text and numeric form, the holder, the operator and
 * time of the action, the loss kind and number, whether the loss has been lifted, when it was
 * reported and lifted, and the reporting terminal. It has no logic; every property reads and
 * writes a private field in the Model region, so a new instance holds null, 0 or DateTime.MinValue
 * throughout.
 */
using System;

namespace ELVENIX.Entity
{
    /// <summary>
    /// OCSXF_Blacklist
    /// </summary>
    [Serializable]
    public class OCSXF_Blacklist
    {
        public OCSXF_Blacklist()
        { }
        /// <summary>
        /// 卡ID
        /// </summary>
        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }

        /// <summary>
        /// 卡ID(Num型）
        /// </summary>
        public long CardIDNum
        {
            // Kept apart from CardID; neither is derived from the other, so a caller setting one
            // has to set the other to keep them matching.
            set { _cardidnum = value; }
            get { return _cardidnum; }
        }

        /// <summary>
        /// 员工号
        /// </summary>
        public string EmpID
        {
            set { _empid = value; }
            get { return _empid; }
        }
        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName
        {
            set { _empname = value; }
            get { return _empname; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperTime
        {
            set { _opertime = value; }
            get { return _opertime; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperatorID
        {
            set { _operatorid = value; }
            get { return _operatorid; }
        }
        /// <summary>
        /// Y：成片挂失，N：单本挂失
        /// </summary>
        public string BLtype
        {
            // Single-letter text code; the setter accepts any string, not just the two values in
            // the summary.
            set { _bltype = value; }
            get { return _bltype; }
        }
        /// <summary>
        /// 挂失号
        /// </summary>
        public int LCNO
        {
            set { _lcno = value; }
            get { return _lcno; }
        }
        /// <summary>
        /// 是否已解挂；1，0
        /// </summary>
        public int ISLC
        {
            // An int rather than a bool: per the summary 1 and 0 are the meaningful values, but
            // other ints are stored unchanged.
            set { _islc = value; }
            get { return _islc; }
        }
        /// <summary>
        /// 挂失时间
        /// </summary>
        public DateTime LCTime
        {
            set { _lctime = value; }
            get { return _lctime; }
        }
        /// <summary>
        /// 解挂时间
        /// </summary>
        public DateTime LCUptime
        {
            // Non-nullable, so an entry not yet lifted still holds a date, DateTime.MinValue
            // unless set.
            set { _lcuptime = value; }
            get { return _lcuptime; }
        }
        /// <summary>
        /// 挂失终端
        /// </summary>
        public int LCMac
        {
            set { _lcmac = value; }
            get { return _lcmac; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #region Model
        private string _cardid;
        private long _cardidnum;
        private string _empid;
        private string _empname;
        private DateTime _opertime;
        private string _operatorid;
        private string _bltype;
        private int _lcno;
        private int _islc;
        private DateTime _lctime;
        private DateTime _lcuptime;
        private int _lcmac;
        private string _comment;
        #endregion
    }
}
