/*
 * Holds one row of charge-period data as a serializable set of plain properties, each a direct
 * get/set over its own private field with no checks or conversions. Nothing here loads or saves
 * the object, so callers fill and read it. Unset int fields stay 0, string fields stay null and
 * DateTime fields stay DateTime.MinValue.
 */
using System;


namespace PELVOTO.Entity
{
    /// <summary>
    /// Marked [Serializable], so formatters that honour this attribute copy the private fields by
    /// name; renaming a field changes the serialized shape and can stop data written before the
    /// rename from being read back.
    /// </summary>
    [Serializable]
    public class Park_ChargePeriodSeg
    {
        int _autoId;
        int _tariffId;
        string _periodName;
        /// <summary>
        /// StTime and EndTime are stored exactly as given; no ordering between them is enforced
        /// here.
        /// </summary>
        System.DateTime _stTime;
        System.DateTime _endTime;
        int _fixCharge;
        int _cOperId;
        System.DateTime _cDateTime;
        int _lmOperId;
        System.DateTime _lmDateTime;
        int _cycTime;
        int _tempFlag;
        string _remark;

        public int AutoID
        {
            get { return _autoId; }
            set { _autoId = value; }
        }
        public int TariffID
        {
            get { return _tariffId; }
            set { _tariffId = value; }
        }
        public string PeriodName
        {
            get { return _periodName; }
            set { _periodName = value; }
        }
        public System.DateTime StTime
        {
            get { return _stTime; }
            set { _stTime = value; }
        }
        public System.DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        public int FixCharge
        {
            get { return _fixCharge; }
            set { _fixCharge = value; }
        }
        public int COperID
        {
            get { return _cOperId; }
            set { _cOperId = value; }
        }
        public System.DateTime CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }
        public int LMOperID
        {
            get { return _lmOperId; }
            set { _lmOperId = value; }
        }
        public System.DateTime LMDateTime
        {
            get { return _lmDateTime; }
            set { _lmDateTime = value; }
        }

        public int CycTime
        {
            get { return _cycTime; }
            set { _cycTime = value; }
        }

        public int TempFlag
        {
            get { return _tempFlag; }
            set { _tempFlag = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
