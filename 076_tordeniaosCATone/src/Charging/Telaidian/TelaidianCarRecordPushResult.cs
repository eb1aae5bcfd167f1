/*
 * Holds the result for one pushed vehicle record, serialized under the names StartChargeSeq,
 * PlateNum, SuccStat and FailReason, plus a readable failure text derived from the failure code.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging.Telaidian
{
    [Serializable]
    [DataContract]
    public partial class TelaidianCarRecordPushResult
    {
        string _startChargeSeq;
        string _plate;
        int _succStat;
        int _failReason;

        /// <summary>
        /// A DataMember name fixes the key used when serializing, so the property name can differ,
        /// as with Plate being read from "PlateNum".
        /// </summary>
        [DataMember(Name = "StartChargeSeq")]
        public string StartChargeSeq
        {
            get { return _startChargeSeq; }
            set { _startChargeSeq = value; }
        }

        [DataMember(Name = "PlateNum")]
        public string Plate
        {
            get { return _plate; }
            set { _plate = value; }
        }

        [DataMember(Name = "SuccStat")]
        public int SuccStat
        {
            get { return _succStat; }
            set { _succStat = value; }
        }

        [DataMember(Name = "FailReason")]
        public int FailReason
        {
            get { return _failReason; }
            set { _failReason = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization skips it and it is only
        /// computed when read. Codes 0 through 6 map to fixed texts, and any other code, including
        /// a negative one, gives "未知".
        /// </summary>
        public string FailReasonDesc
        {
            get
            {
                var value = "未知";
                switch (FailReason)
                {
                    case 0:
                        value = "无";
                        break;
                    case 1:
                        value = "停车票已使用";
                        break;
                    case 2:
                        value = "停车票已作废";
                        break;
                    case 3:
                        value = "停车票不存在";
                        break;
                    case 4:
                        value = "停车票已过期";
                        break;
                    case 5:
                        value = "停车票不可用";
                        break;
                    case 6:
                        value = "服务异常";
                        break;
                }
                return value;
            }
        }

        public TelaidianCarRecordPushResult() { }

        /// <summary>
        /// Sets only the status and the failure code; StartChargeSeq and Plate stay null until
        /// assigned.
        /// </summary>
        public TelaidianCarRecordPushResult(int succStat, int failReason)
        {
            SuccStat = succStat;
            FailReason = failReason;
        }
    }
}
