namespace tordenia.CATone.WSModel {
    
    /// <summary>
    /// 刷卡查询绑定车辆信息类。
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CardBindCheckItem", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Common")]
    [System.SerializableAttribute()]
    public class CardBindCheckItem : tordenia.CATone.WSModel.ResultData {
        
        [System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.CardAuthType AuthTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlateField;

        [System.Runtime.Serialization.OptionalField()]
        private string LicensePlate2Field;

        [System.Runtime.Serialization.OptionalField()]
        private tordenia.CATone.WSModel.ParkCardType CardTypeField;

        [System.Runtime.Serialization.OptionalField()]
        private string CardIDField;
        
        /// <summary>
        /// 获取或设置卡片类型。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.ParkCardType CardType {
            get {
                return this.CardTypeField;
            }
            set {
                if ((this.CardTypeField.Equals(value) != true)) {
                    this.CardTypeField = value;
                    this.RaisePropertyChanged("CardType");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置授权方式。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public tordenia.CATone.WSModel.CardAuthType AuthType {
            get {
                return this.AuthTypeField;
            }
            set {
                if ((this.AuthTypeField.Equals(value) != true)) {
                    this.AuthTypeField = value;
                    this.RaisePropertyChanged("AuthType");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置车牌号。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate {
            get {
                return this.LicensePlateField;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlateField, value) != true)) {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置卡片号。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardID {
            get {
                return this.CardIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CardIDField, value) != true)) {
                    this.CardIDField = value;
                    this.RaisePropertyChanged("CardID");
                }
            }
        }
        
        /// <summary>
        /// 获取或设置第二车牌。
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicensePlate2 {
            get {
                return this.LicensePlate2Field;
            }
            set {
                if ((object.ReferenceEquals(this.LicensePlate2Field, value) != true)) {
                    this.LicensePlate2Field = value;
                    this.RaisePropertyChanged("LicensePlate2");
                }
            }
        }
    }
}
