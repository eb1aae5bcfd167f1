namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [DataContract(Name = "IntercomSubscribeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord")]
    public class IntercomSubscribeModel : IntercomRecordModel
    {
        [OptionalField]
        private long AutoIDField;
        [OptionalField]
        private DateTime CDateTimeField;
        [OptionalField]
        private int SubscriberField;

        [DataMember]
        public long AutoID
        {
            get { return AutoIDField; }
            set
            {
                if (!AutoIDField.Equals(value))
                {
                    AutoIDField = value;
                    RaisePropertyChanged("AutoID");
                }
            }
        }

        [DataMember]
        public DateTime CDateTime
        {
            get { return CDateTimeField; }
            set
            {
                if (!CDateTimeField.Equals(value))
                {
                    CDateTimeField = value;
                    RaisePropertyChanged("CDateTime");
                }
            }
        }

        [DataMember]
        public int Subscriber
        {
            get { return SubscriberField; }
            set
            {
                if (!SubscriberField.Equals(value))
                {
                    SubscriberField = value;
                    RaisePropertyChanged("Subscriber");
                }
            }
        }
    }
}
