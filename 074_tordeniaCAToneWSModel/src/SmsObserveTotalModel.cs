using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "SmsObserveTotalModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Sms")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class SmsObserveTotalModel : ResultData
    {
        [DataMember]
        public int CurrSmsCount
        {
            get;
            set;
        }

        [DataMember]
        public int HistorySmsCount
        {
            get;
            set;
        }

        [DataMember]
        public string IPAddress
        {
            get;
            set;
        }

        [DataMember]
        public bool IsLockAll
        {
            get;
            set;
        }

        [DataMember]
        public DateTime LastLockTime
        {
            get;
            set;
        }

        [DataMember]
        public DateTime LastSmsTime
        {
            get;
            set;
        }

        [DataMember]
        public int Status
        {
            get;
            set;
        }

        [DataMember]
        public DateTime UpdateTime
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? UpdateTimeEnd
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? UpdateTimeStart
        {
            get;
            set;
        }
        [DataMember]
        public string Mobile { get; set; }
    }
}
