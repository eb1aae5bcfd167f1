namespace tordenia.CATone.WSModel
{
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [DataContractAttribute(Name="FindCarFlag", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Berth")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class FindCarFlag : ResultData    {
        
        [OptionalFieldAttribute()]
        private string IDField;
        
        [OptionalFieldAttribute()]
        private string NameField;

        [DataMemberAttribute()]
        public string BarcodeUrl
        {
          get;
          set;
        }

        [DataMemberAttribute()]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                if ((object.ReferenceEquals(this.IDField, value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
    }
}
