namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SmsObserveLockAllModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Sms")]
    public class SmsObserveLockAllModel : ResultData
    {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AutoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CreateTimeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> CreateTimeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastSmsTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ObserveIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SmsCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTime
        {
            get
            {
                return this.CreateTimeField;
            }
            set
            {
                this.CreateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreateTimeEnd
        {
            get
            {
                return this.CreateTimeEndField;
            }
            set
            {
                this.CreateTimeEndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreateTimeStart
        {
            get
            {
                return this.CreateTimeStartField;
            }
            set
            {
                this.CreateTimeStartField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastSmsTime
        {
            get
            {
                return this.LastSmsTimeField;
            }
            set
            {
                this.LastSmsTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ObserveInterval
        {
            get
            {
                return this.ObserveIntervalField;
            }
            set
            {
                this.ObserveIntervalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SmsCount
        {
            get
            {
                return this.SmsCountField;
            }
            set
            {
                this.SmsCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                this.UserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                this.UserNameField = value;
            }
        }
    }
}
