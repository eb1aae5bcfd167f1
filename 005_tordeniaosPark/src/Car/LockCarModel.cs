using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// The three dates are non-nullable DateTime, so one that was never set holds DateTime.MinValue
    /// rather than null. ConfirmDate and UnlockDate only mean something once Status has reached 1
    /// or 2.
    /// </summary>
    [DataContract]
    public class LockCarModel
    {
        /// <summary>
        /// AutoId is Int64, so anything mapping it must use a 64-bit type or large values will
        /// overflow.
        /// </summary>
        private Int64 autoId;
        /// <summary>
        /// ID
        /// </summary>
        [DataMember]
        public Int64 AutoId { get { return autoId; } set { autoId = value; } }

        private int areaId;
        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember]
        public int AreaID { get { return areaId; } set { areaId = value; } }

        private string licensePlate;
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string LicensePlate { get { return licensePlate; } set { licensePlate = value; } }

        private string userId;
        /// <summary>
        /// 请求用户
        /// </summary>
        [DataMember]
        public string UserID { get { return userId; } set { userId = value; } }

        private DateTime lockDate;
        /// <summary>
        /// 锁车日期
        /// </summary>
        [DataMember]
        public DateTime LockDate { get { return lockDate; } set { lockDate = value; } }

        private DateTime confirmDate;
        /// <summary>
        /// 确认锁车日期
        /// </summary>
        [DataMember]
        public DateTime ConfirmDate { get { return confirmDate; } set { confirmDate = value; } }

        private DateTime unlockDate;
        /// <summary>
        /// 解锁日期
        /// </summary>
        [DataMember]
        public DateTime UnlockDate { get { return unlockDate; } set { unlockDate = value; } }

        /// <summary>
        /// Status is a plain int and accepts any value. Only 0, 1 and 2 carry the meanings in the
        /// summary.
        /// </summary>
        private int status;
        /// <summary>
        /// 状态，0:锁车中，1：确认锁车，2：解锁
        /// </summary>
        [DataMember]
        public int Status { get { return status; } set { status = value; } }

        /// <summary>
        /// The field and the property share this spelling, which is the member name on the wire, so
        /// changing it breaks existing clients.
        /// </summary>
        private string lockUuiud;
        /// <summary>
        /// 请求UUID
        /// </summary>
        [DataMember]
        public string LockUuiud { get { return lockUuiud; } set { lockUuiud = value; } }
    }
}
