using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 功能描述：锁车Model
    /// </summary>
    [DataContract]
    public class LockCarModel
    {
        /// <summary>
        /// 自增键
        /// </summary>
		[DataMember]
        public Int64 AutoId { get; set; }

		/// <summary>
        /// 区域ID
        /// </summary>
		[DataMember]
        public int AreaID { get; set; }

		/// <summary>
        /// 车牌
        /// </summary>
		[DataMember]
        public string LicensePlate { get; set; }

		/// <summary>
        /// 用户ID
        /// </summary>
		[DataMember]
        public string UserID { get; set; }

		/// <summary>
        /// 锁车日期
        /// </summary>
		[DataMember]
        public DateTime LockDate { get; set; }

		/// <summary>
        /// 确认日期
        /// </summary>
		[DataMember]
        public DateTime ConfirmDate { get; set; }

		/// <summary>
        /// 解锁日期
        /// </summary>
		[DataMember]
        public DateTime UnlockDate { get; set; }

		/// <summary>
        /// 状态
        /// </summary>
		[DataMember]
        public int Status { get; set; }

		/// <summary>
        /// 锁车车牌的UUID
        /// </summary>
		[DataMember]
        public string LockUuiud { get; set; }
    }
}
