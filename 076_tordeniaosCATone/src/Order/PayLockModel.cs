/*
 * Data contract for an exit lock on a plate in a parking area, tying the area ID, order number and
 * plate to the lock time and the record's creation time; it carries data only.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    [DataContract]
    public partial class PayLockModel : ResultData
    {

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember]
        public string OrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌号-锁定出场的车牌
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get;
            set;
        }

        /// <summary>
        /// 锁定出场时间
        /// </summary>
        [DataMember]
        public DateTime LockTime
        {
            // Non-nullable, so a lock without a set time serializes as DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [DataMember]
        public DateTime CDateTime
        {
            get;
            set;
        }
    }
}
