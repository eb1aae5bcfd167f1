namespace tordenia.CATone.WSModel {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BerthMapInfo", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Berth")]
    [System.SerializableAttribute()]
    public class BerthMapInfo : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AreaIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MapWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MapHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] ImgDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MapPathField;
        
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
        public int MapWidth {
            get {
                return this.MapWidthField;
            }
            set {
                if ((this.MapWidthField.Equals(value) != true)) {
                    this.MapWidthField = value;
                    this.RaisePropertyChanged("MapWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MapHeight {
            get {
                return this.MapHeightField;
            }
            set {
                if ((this.MapHeightField.Equals(value) != true)) {
                    this.MapHeightField = value;
                    this.RaisePropertyChanged("MapHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ImgData {
            get {
                return this.ImgDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ImgDataField, value) != true)) {
                    this.ImgDataField = value;
                    this.RaisePropertyChanged("ImgData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapName {
            get {
                return this.MapNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MapNameField, value) != true)) {
                    this.MapNameField = value;
                    this.RaisePropertyChanged("MapName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapNo {
            get {
                return this.MapNoField;
            }
            set {
                if ((object.ReferenceEquals(this.MapNoField, value) != true)) {
                    this.MapNoField = value;
                    this.RaisePropertyChanged("MapNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MapPath {
            get {
                return this.MapPathField;
            }
            set {
                if ((object.ReferenceEquals(this.MapPathField, value) != true)) {
                    this.MapPathField = value;
                    this.RaisePropertyChanged("MapPath");
                }
            }
        }
    }
}
