/*
 * Carries one card transaction record: date and time, cardholder, transaction kind and amount,
 * balances before and after, and the terminal and sequence numbers that locate it. It has no
 * logic; the explicit properties read and write the private fields in the Model region, while
 * CreateTime and RecordNo are auto-properties. Nothing here relates Remain, Remain2 and
 * InOutMoney, so any agreement between them depends on whoever fills the object.
 */
using System;

namespace ELVENIX.Entity
{
    /// <summary>
    /// OCSDemo_Record
    /// </summary>
    [Serializable]
    public class OCSDemo_Record
    {
        public OCSDemo_Record()
        { }
        /// <summary>
        /// 
        /// </summary>
        public DateTime Recdate
        {
            // Date and time are held as two separate DateTime values that nothing here combines;
            // each is DateTime.MinValue until set.
            set { _recdate = value; }
            get { return _recdate; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime Rectime
        {
            set { _rectime = value; }
            get { return _rectime; }
        }

        /// <summary>
        /// 交易记录创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int Empsysid
        {
            set { _empsysid = value; }
            get { return _empsysid; }
        }
        /// <summary>
        /// 工号
        /// </summary>
        public string Empid
        {
            set { _empid = value; }
            get { return _empid; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Empname
        {
            set { _empname = value; }
            get { return _empname; }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public string Cardid
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// XYCS:灰记录,XFCS:消费,
        /// </summary>
        public string InOutType
        {
            // The code is plain text; the setter accepts any string, including null, and matches
            // it against no list.
            set { _inouttype = value; }
            get { return _inouttype; }
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal InOutMoney
        {
            set { _inoutmoney = value; }
            get { return _inoutmoney; }
        }
        /// <summary>
        /// 卡内余额
        /// </summary>
        public decimal Remain
        {
            set { _remain = value; }
            get { return _remain; }
        }
        /// <summary>
        /// POS机流水号
        /// </summary>
        public int CardRecID
        {
            // CardRecID and RecPosition are separate sequence numbers, both int, with no
            // uniqueness enforced here.
            set { _cardrecid = value; }
            get { return _cardrecid; }
        }
        /// <summary>
        /// 记录表流水号
        /// </summary>
        public int RecPosition
        {
            set { _recposition = value; }
            get { return _recposition; }
        }
        /// <summary>
        /// 这条记录的终端号
        /// </summary>
        public int Termac
        {
            // Terminal number as an int; nothing here checks it against a terminal list.
            set { _termac = value; }
            get { return _termac; }
        }
        /// <summary>
        /// 交易前余额
        /// </summary>
        public decimal Remain2
        {
            // Stored independently of Remain; a new record starts with both at 0m.
            set { _remain2 = value; }
            get { return _remain2; }
        }
        /// <summary>
        /// zhbz
        /// </summary>
        public int zhbz
        {
            set { _zhbz = value; }
            get { return _zhbz; }
        }
        /// <summary>
        /// 下载批号
        /// </summary>
        public int bzph
        {
            set { _bzph = value; }
            get { return _bzph; }
        }
        #region Model
        /// <summary>
        /// Private storage for the explicit properties above; a new instance holds zero, null or
        /// DateTime.MinValue in each.
        /// </summary>
        private DateTime _recdate;
        private DateTime _rectime;
        private int _empsysid;
        private string _empid;
        private string _empname;
        private string _cardid;
        private string _inouttype;
        private decimal _inoutmoney;
        private decimal _remain;
        private int _cardrecid;
        private int _recposition;
        private int _termac;
        private decimal _remain2;
        private int _zhbz;
        private int _bzph;

        /// <summary>
        /// 交易流水号（可在ocsxf_consumerecord 查找）
        /// </summary>
        public string RecordNo { get; set; }
        #endregion
    }
}
