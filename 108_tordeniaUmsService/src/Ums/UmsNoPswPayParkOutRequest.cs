/*
 * Extends the entry message into an exit message: it reuses the base constructor for the shared
 * identifiers and adds the exit time under exit_time.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 出停车场请求
    /// </summary>
    [DataContract]
    public class UmsNoPswPayParkOutRequest : UmsNoPswPayParkInRequest
    {
        public const string TRANS_ID = "40201";

        #region Member
        /// <summary>
        /// The private new property, with its own field, hides the inherited InTime only inside
        /// this class; outside code still reaches the base property, which keeps its entry_time
        /// name.
        /// </summary>
        private string _inTime;
        /// <summary>
        /// 入场时间
        /// </summary>
        [XmlElement("InTime"), DataMember(Name = "InTime")]
        private new string InTime { get { return _inTime; } set { _inTime = value; } }

        private string _outTime;

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "exit_time"), XmlElement("exit_time")]
        public string OutTime { get { return _outTime; } set { _outTime = value; } }

        #endregion

        #region Constructor
        public UmsNoPswPayParkOutRequest() { }

        /// <summary>
        /// outTime is handed to the base as its time argument, so the inherited entry_time member
        /// receives the same formatted value as exit_time.
        /// </summary>
        public UmsNoPswPayParkOutRequest(string merCode, string parkCode, string parkName, string refNo, string carNo, DateTime outTime):
            base(merCode, parkCode, parkName, refNo, carNo, outTime)
        {
            OutTime = tordenia.Util.DateUtil.Format(outTime);
        }
        #endregion
    }
}
