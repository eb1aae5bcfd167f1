namespace ALROREN.Center.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// IntercomAdminRightModel
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IntercomAdminRightModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomAdminRigh" +
        "t")]
    [System.SerializableAttribute()]
    public partial class IntercomAdminRightModel : ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string AreaNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> LMDateTimeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int LMUserIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private int UserIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AreaID {
            get {
                return this.AreaIDField;
            }
            set {
                this.AreaIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaName {
            get {
                return this.AreaNameField;
            }
            set {
                this.AreaNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LMDateTime {
            get {
                return this.LMDateTimeField;
            }
            set {
                this.LMDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LMUserID {
            get {
                return this.LMUserIDField;
            }
            set {
                this.LMUserIDField = value;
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
    }
}
