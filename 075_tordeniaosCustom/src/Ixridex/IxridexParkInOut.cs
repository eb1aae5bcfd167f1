/*
 * Holds one parking-lot entry or exit record as a data contract. The plate is serialized under the
 * name "plant", the time as a preformatted string, and the status as a string, with IN and OUT
 * available as constants. The parameterless constructor leaves every field null for serializers,
 * while the three-argument constructor fills all three through the properties.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixridex
{
    /// <summary>
    /// 海尔停车场进出记录实体,存储停车场进出记录，用于上传海尔春风服务平台
    /// </summary>
    [DataContractAttribute]
    public class IxridexParkInOut
    {
        /// <summary>
        /// 进场常量
        /// </summary>
        public const string STATUS_IN = "IN";

        /// <summary>
        /// 出场常量
        /// </summary>
        public const string STATUS_OUT = "OUT";

        // 车牌号
        private string licensePlate;

        // 进出时间
        private string time;

        // 状态
        private string status;
        
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plant")]
        public string LicensePlate
        {
            get { return licensePlate; }

            set { licensePlate = value; }
        }

        /// <summary>
        /// 进出时间
        /// </summary>
        [DataMember(Name = "time")]
        public string Time
        {
            get { return time; }

            set { time = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 停车场进出记录构造函数
        /// </summary>
        public IxridexParkInOut()
        {
        }

        /// <summary>
        /// 停车场进出记录构造函数
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="time">进出时间</param>
        /// <param name="status">装填</param>
        public IxridexParkInOut(string licensePlate, DateTime time, string status)
        {
            this.LicensePlate = licensePlate;
            // The DateTime is converted once through DateUtil.Format, so the contract carries text
            // in that helper's format rather than a DateTime value.
            this.Time = DateUtil.Format(time);
            // The status is stored exactly as given and is not compared with STATUS_IN or
            // STATUS_OUT here.
            this.Status = status;
        }
    }
}
