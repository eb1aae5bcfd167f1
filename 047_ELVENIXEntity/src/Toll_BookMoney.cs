/*
 * Carries one booked top-up: card, amount, booking operator and time, whether the write has
 * happened and when, and a remark. The amount, operator and both times are nullable and read null
 * until set, while WriteCard is a plain bool that starts false. It has no logic; each property
 * reads and writes a private field in the Model region.
 */
using System;

namespace ELVENIX.Entity
{
    /// <summary>
    /// Toll_BookMoney
    /// </summary>
    [Serializable]
    public class Toll_BookMoney
    {
        public Toll_BookMoney()
        { }
        /// <summary>
        /// 
        /// </summary>
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// 充值额
        /// </summary>
        public int? AddMoney
        {
            // An int?, so only whole numbers are held; it is null when never set.
            set { _addmoney = value; }
            get { return _addmoney; }
        }
        /// <summary>
        /// 预约充值操作人
        /// </summary>
        public int? BookOperID
        {
            set { _bookoperid = value; }
            get { return _bookoperid; }
        }
        /// <summary>
        /// 预约充值时间
        /// </summary>
        public System.Nullable<System.DateTime> BookDateTime
        {
            set { _bookdatetime = value; }
            get { return _bookdatetime; }
        }
        /// <summary>
        /// 充值是否完成
        /// </summary>
        public bool WriteCard
        {
            // Nothing here sets WriteDateTime when this changes, so callers must update the two
            // together.
            set { _writecard = value; }
            get { return _writecard; }
        }
        /// <summary>
        /// 充值完成时间
        /// </summary>
        public System.Nullable<System.DateTime> WriteDateTime
        {
            set { _writedatetime = value; }
            get { return _writedatetime; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        #region Model
        private int _autoid;
        private string _cardno;
        private int? _addmoney;
        private int? _bookoperid;
        private DateTime? _bookdatetime;
        private bool _writecard;
        private DateTime? _writedatetime;
        private string _remark;
        #endregion
    }
}
