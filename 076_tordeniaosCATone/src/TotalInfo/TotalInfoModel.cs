/*
 * Holds one summary record as a DataContract derived from ResultData: a count (Total) of an
 * InfoType for an area between StartDate and EndDate, plus separate area-side and system-side
 * viewed flags. All properties are plain pass-throughs with no checks.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// 汇总信息
    /// </summary>
    [DataContract()]
    public class TotalInfoModel : ResultData
    {
        /// <summary>
        /// AutoId is a long while AreaID is an int; both viewed flags are false until set.
        /// </summary>
        private long _AutoId;
        private int _AreaID;
        private TotalInfoType _InfoType;
        private DateTime _StartDate;
        private DateTime _EndDate;
        private int _Total;
        private bool _AreaViewed;
        private bool _SysViewed;

        [DataMember()]
        public long AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }
        [DataMember()]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }
        /// <summary>
        /// InfoType is virtual, so a derived model can override it and the serializer reads the
        /// override.
        /// </summary>
        [DataMember()]
        public virtual TotalInfoType InfoType
        {
            get { return _InfoType; }
            set { _InfoType = value; }
        }
        [DataMember()]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        [DataMember()]
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        [DataMember()]
        public int Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
        [DataMember()]
        public bool AreaViewed
        {
            get { return _AreaViewed; }
            set { _AreaViewed = value; }
        }
        [DataMember()]
        public bool SysViewed
        {
            get { return _SysViewed; }
            set { _SysViewed = value; }
        }
    }
}
