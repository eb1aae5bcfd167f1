namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [DataContractAttribute(Name="AcssInOutModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.AcssInOut")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AcssInOutModel : CarInBase
    {

        [OptionalFieldAttribute()]
        private int CardInIdField;

        [OptionalFieldAttribute()]
        private string GateNameField;

        [OptionalFieldAttribute()]
        private System.DateTime IODateField;

        [OptionalFieldAttribute()]
        private int IOFlagField;

        [OptionalFieldAttribute()]
        private string MobileField;

        [OptionalFieldAttribute()]
        private int UserIDField;

        [OptionalFieldAttribute()]
        private string UserNameField;

        [DataMemberAttribute()]
        public int CardInId
        {
            get
            {
                return this.CardInIdField;
            }
            set
            {
                this.CardInIdField = value;
            }
        }

        [DataMemberAttribute()]
        public string GateName
        {
            get
            {
                return this.GateNameField;
            }
            set
            {
                this.GateNameField = value;
            }
        }

        [DataMemberAttribute()]
        public System.DateTime IODate
        {
            get
            {
                return this.IODateField;
            }
            set
            {
                this.IODateField = value;
            }
        }

        [DataMemberAttribute()]
        public int IOFlag
        {
            get
            {
                return this.IOFlagField;
            }
            set
            {
                this.IOFlagField = value;
            }
        }

        [DataMemberAttribute()]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                this.MobileField = value;
            }
        }

        [DataMemberAttribute()]
        public int UserID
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

        [DataMemberAttribute()]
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
