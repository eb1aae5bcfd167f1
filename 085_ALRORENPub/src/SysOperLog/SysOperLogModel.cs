/*
 * Holds one system operation log entry: operator, workstation, three log identifiers, a
 * description and the result and error fields. Construction stamps the entry with the current
 * local time, and the full constructor chains to the default one so both paths set it.
 */
using System;
using System.Runtime.Serialization;

namespace ALROREN.Pub.SysOperLog
{
    /// <summary>
    /// 系统操作日志
    /// </summary>
    [DataContract]
    public class SysOperLogModel
    {
        [DataMember]
        public int AutoID { get; set; }
        [DataMember]
        public int OperID { get; set; }
        [DataMember]
        public DateTime OperDateTime { get; set; }
        [DataMember]
        public string WorkStationNo { get; set; }
        [DataMember]
        public string LogID1 { get; set; }
        [DataMember]
        public int LogID2 { get; set; }
        [DataMember]
        public int LogID3 { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int OperResult { get; set; }
        [DataMember]
        public int ErrorID { get; set; }
        [DataMember]
        public string ErrorDesc { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized entry takes
        /// OperDateTime from its data, not from DateTime.Now.
        /// </summary>
        public SysOperLogModel()
        {
            OperDateTime = DateTime.Now;
        }

        /// <summary>
        /// AutoID is never set here and stays 0. If a caller passes only the six required
        /// arguments, OperResult and ErrorID are 0 and ErrorDesc is "".
        /// </summary>
        public SysOperLogModel(int operID, string workStationNo, string logID1, int logID2, int logID3, string description, int operResult = 0, int errorID = 0, string errorDesc = "")
            : this()
        {
            this.OperID = operID;
            this.WorkStationNo = workStationNo;
            this.LogID1 = logID1;
            this.LogID2 = logID2;
            this.LogID3 = logID3;
            this.Description = description;
            this.OperResult = operResult;
            this.ErrorID = errorID;
            this.ErrorDesc = errorDesc;
        }
    }
}
