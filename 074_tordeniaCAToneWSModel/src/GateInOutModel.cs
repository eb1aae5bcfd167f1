namespace tordenia.CATone.WSModel
{
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GateInOutModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.GateInOut")]
    [System.SerializableAttribute()]
    public class GateInOutModel : tordenia.CATone.WSModel.CarInBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CardInIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GateNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime IODateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IOFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UserIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GateNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpenModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OpenModeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CardInId {
            get {
                return this.CardInIdField;
            }
            set {
                this.CardInIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GateName {
            get {
                return this.GateNameField;
            }
            set {
                this.GateNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime IODate {
            get {
                return this.IODateField;
            }
            set {
                this.IODateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IOFlag {
            get {
                return this.IOFlagField;
            }
            set {
                this.IOFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                this.MobileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                this.UserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserNo {
            get {
                return this.UserNoField;
            }
            set {
                this.UserNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GateNo {
            get {
                return this.GateNoField;
            }
            set {
                this.GateNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenMode {
            get {
                return this.OpenModeField;
            }
            set {
                this.OpenModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenModeName {
            get {
                return this.OpenModeNameField;
            }
            set {
                this.OpenModeNameField = value;
            }
        }
    }
}
