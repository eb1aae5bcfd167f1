namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// ShakeAreaModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShakeAreaModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Shake")]
    [System.SerializableAttribute()]
    public partial class ShakeAreaModel : ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime CreateDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string MobileField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int ShakeIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime UpdateDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                if ((this.AreaIDField.Equals(value) != true)) {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if ((this.CreateDateField.Equals(value) != true)) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((object.ReferenceEquals(this.MobileField, value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShakeID {
            get {
                return this.ShakeIDField;
            }
            set {
                if ((this.ShakeIDField.Equals(value) != true)) {
                    this.ShakeIDField = value;
                    this.RaisePropertyChanged("ShakeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UpdateDate {
            get {
                return this.UpdateDateField;
            }
            set {
                if ((this.UpdateDateField.Equals(value) != true)) {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
    }
}
