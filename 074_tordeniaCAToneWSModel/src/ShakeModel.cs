namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [DataContractAttribute(Name="ShakeModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Shake")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class ShakeModel : ResultData    {
        
        [OptionalFieldAttribute()]
        private System.DateTime CreateDateField;
        
        [OptionalFieldAttribute()]
        private string DeviceSNField;
        
        [OptionalFieldAttribute()]
        private ShakeAreaModel[] ShakeAreaListField;
        
        [OptionalFieldAttribute()]
        private int ShakeIDField;
        
        [OptionalFieldAttribute()]
        private System.DateTime UpdateDateField;
        
        [OptionalFieldAttribute()]
        private int UserIDField;
    
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public string DeviceSN {
            get {
                return this.DeviceSNField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceSNField, value) != true)) {
                    this.DeviceSNField = value;
                    this.RaisePropertyChanged("DeviceSN");
                }
            }
        }
        
        [DataMemberAttribute()]
        public ShakeAreaModel[] ShakeAreaList {
            get {
                return this.ShakeAreaListField;
            }
            set {
                if ((object.ReferenceEquals(this.ShakeAreaListField, value) != true)) {
                    this.ShakeAreaListField = value;
                    this.RaisePropertyChanged("ShakeAreaList");
                }
            }
        }
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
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
        
        [DataMemberAttribute()]
        public int UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        [DataMemberAttribute()]
        public string HexShakeID {
            get {
              int iValue = System.Net.IPAddress.HostToNetworkOrder(ShakeID);
              return System.BitConverter.ToString(System.BitConverter.GetBytes(iValue)).Replace("-", "");
            }
            set {
            }
        }
    }
}
