/*
 * Search-condition object for devices: it inherits every DeviceBase field and adds a status filter
 * and an activation-date range, all marked as data members so they are serialized with the rest.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// 设备条件信息
    /// </summary>
    [DataContract]
    public class DeviceConditionModel : DeviceBase
    {
        #region 状态

        /// <summary>
        /// Held as text, not an int, and nothing here checks its contents or how several status
        /// codes would be written.
        /// </summary>
        private string statuses;
        /// <summary>
        /// 状态(0：待开通 1：已开通 2：已撤销)
        /// </summary>
        [DataMember]
        public string Statuses
        {
            get { return statuses; }
            set { statuses = value; }
        }
        #endregion



        #region 激活日期

        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, so this class alone cannot tell a missing
        /// bound from a real one.
        /// </summary>
        private DateTime startDateStart;
        /// <summary>
        /// 激活日期-开始值
        /// </summary>
        [DataMember]
        public DateTime StartDateStart
        {
            get { return startDateStart; }
            set { startDateStart = value; }
        }

        private DateTime startDateEnd;
        /// <summary>
        /// 激活日期-结束值
        /// </summary>
        [DataMember]
        public DateTime StartDateEnd
        {
            get { return startDateEnd; }
            set { startDateEnd = value; }
        }

        #endregion
    }
}
