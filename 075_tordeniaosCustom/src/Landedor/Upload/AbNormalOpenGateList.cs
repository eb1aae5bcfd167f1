/*
 * Holds one abnormal gate-opening entry. The codes are plain ints and strings, and nothing checks
 * them against the values listed in the property comments. An unassigned int stays 0.
 */
namespace tordenia.os.Custom.Landedor.Upload
{
    public class AbNormalOpenGateList
    {
        string _carNo;
        string _recordId;
        /// <summary>
        /// Only 1 and 2 are listed as valid, so an entry left at 0 carries a reason outside that
        /// set.
        /// </summary>
        int _exReason;
        /// <summary>
        /// Like exReason, this defaults to 0, which is neither entry (1) nor exit (2).
        /// </summary>
        int _inoutType;
        string _stationId;
        string _laneId;
        /// <summary>
        /// The listed codes skip 3 to 7, and none of them is 0, so an unset value matches no listed
        /// method.
        /// </summary>
        int _kinds;
        /// <summary>
        /// Stored as a long. The unit is not stated here, unlike the seconds noted for ts on the
        /// enclosing notice.
        /// </summary>
        long _expOpenTime;
        string _picUrl;
        /// <summary>
        /// This is the one code field where the default of 0 has a listed meaning ("no"). For
        /// example, leaving it unset sends 0, while 2 would name shift 2.
        /// </summary>
        int _scheduling;

        /// <summary>
        /// 车牌号
        /// </summary>
        public string carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        /// <summary>
        /// 开闸记录ID 
        /// </summary>
        public string recordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// 异常开闸类型 1:强制开闸 2:违规开闸
        /// </summary>
        public int exReason
        {
            get { return _exReason; }
            set { _exReason = value; }
        }

        /// <summary>
        /// 车辆行为类型:1:入场 2:出场 
        /// </summary>
        public int inoutType
        {
            get { return _inoutType; }
            set { _inoutType = value; }
        }

        /// <summary>
        /// 出入口ID 
        /// </summary>
        public string stationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        /// <summary>
        /// 通道ID
        /// </summary>
        public string laneId
        {
            get { return _laneId; }
            set { _laneId = value; }
        }

        /// <summary>
        /// 开闸方式 1:其他开闸 2:手提一体机 8:车位引导屏 9:自动识别道闸
        /// </summary>
        public int kinds
        {
            get { return _kinds; }
            set { _kinds = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public long expOpenTime
        {
            get { return _expOpenTime; }
            set { _expOpenTime = value; }
        }

        /// <summary>
        /// 照片路径
        /// </summary>
        public string picUrl
        {
            get { return _picUrl; }
            set { _picUrl = value; }
        }

        /// <summary>
        /// 0：否 非0 两班倒班次编号
        /// </summary>
        public int scheduling
        {
            get { return _scheduling; }
            set { _scheduling = value; }
        }
    }
}
