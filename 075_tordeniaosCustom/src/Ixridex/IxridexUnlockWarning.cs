/*
 * Holds one unusual gate-opening alarm as a data contract: the plate number goes out under key
 * carNum and the time under key time. Both are strings that default to empty, and the two-argument
 * constructor turns a DateTime into text through DateUtil.Format.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.Ixridex
{
    /// <summary>
    /// 海尔非常规开闸报警
    /// </summary>
    [DataContract()]
    public class IxridexUnlockWarning
    {
        private string _licensePlate = "";
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carNum")]
        public string LicensePlate
        {
            get { return this._licensePlate; }
            set { this._licensePlate = value; }
        }

        private string _time = "";
        /// <summary>
        /// 时间
        /// </summary>
        [DataMember(Name = "time")]
        public string Time
        {
            get { return this._time; }
            set { this._time = value; }
        }


        /// <summary>
        /// 创建报警对象
        /// </summary>
        public IxridexUnlockWarning()
        {
        }

        /// <summary>
        /// 创建报警对象
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <param name="time">时间</param>
        public IxridexUnlockWarning(string licensePlate, DateTime time)
        {
            this.LicensePlate = licensePlate;
            // The time is kept as text, so anyone reading it back must parse the format
            // DateUtil.Format writes.
            this.Time = DateUtil.Format(time);
        }
    }
}
