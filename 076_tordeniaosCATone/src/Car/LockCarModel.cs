/*
 * Describes one vehicle lock record exchanged as a data-contract result, identified by AutoID and
 * tied to an area, a plate and the user who placed the lock. The three-argument constructor fills
 * a new lock, stamping LockDate with the current local time and setting Status to Locked. The
 * parameterless constructor leaves every field at its default for later filling.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 车辆锁定管理请求响应模型
    /// </summary>
    [DataContract]
    public class LockCarModel : ResultData
    {
        /// <summary>
        /// Stays 0 until assigned; neither constructor sets it.
        /// </summary>
        private long _autoId;
        private int _areaId;
        private string _licensePlate;
        private int _userID;
        private DateTime _lockDate;
        /// <summary>
        /// ConfirmDate and UnlockDate are non-nullable, so a lock not yet confirmed or released
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _confirmDate;
        private DateTime _unlockDate;
        private LockCarStatus _status;

        public LockCarModel()
        { }

        public LockCarModel(int areaId, int userID, string licensePlate)
        {
            this.AreaID = areaId;
            this.UserID = userID;
            this.LicensePlate = licensePlate;
            // DateTime.Now is local time, so LockDate follows the server's clock and time zone,
            // not UTC.
            this.LockDate = DateTime.Now;
            this.Status = LockCarStatus.Locked;
        }

        /// <summary>
        /// 锁定ID
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return _autoId; }
            set { _autoId = value; }
        }

        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }

        /// <summary>
        /// 锁定用户ID
        /// </summary>
        [DataMember]
        public int UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        /// <summary>
        /// 锁定日期时间
        /// </summary>
        [DataMember]
        public DateTime LockDate
        {
            get { return _lockDate; }
            set { _lockDate = value; }
        }

        /// <summary>
        /// 确认日期时间
        /// </summary>
        [DataMember]
        public DateTime ConfirmDate
        {
            get { return _confirmDate; }
            set { _confirmDate = value; }
        }

        /// <summary>
        /// 解锁日期时间
        /// </summary>
        [DataMember]
        public DateTime UnlockDate
        {
            get { return _unlockDate; }
            set { _unlockDate = value; }
        }

        /// <summary>
        /// 锁定车辆状态
        /// </summary>
        [DataMember]
        public LockCarStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
