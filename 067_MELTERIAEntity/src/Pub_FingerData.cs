/*
 * Plain data holder for one user's fingerprint entry: user number, finger ID, fingerprint data as
 * a string, an order number, and an optional creator and creation time. It has no conversion code,
 * so callers fill it through the setters.
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 存放用户的指纹数据信息
    /// </summary>
    [Serializable]
    public class Pub_FingerData
    {

        private string _userno;

        private Int32 _fingerid;

        private string _fingerdata;

        private Int32 _ordernum;

        /// <summary>
        /// Nullable, so an unset creator or time stays null instead of becoming 0 or
        /// DateTime.MinValue.
        /// </summary>
        private Int32? _coperid;

        private DateTime? _cdatetime;

        public Pub_FingerData() { }

        public string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }

        public Int32 FingerID
        {
            get { return _fingerid; }
            set { _fingerid = value; }
        }

        public string FingerData
        {
            get { return _fingerdata; }
            set { _fingerdata = value; }
        }

        public Int32 OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }

        public Int32? COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        public DateTime? CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
    }
}
