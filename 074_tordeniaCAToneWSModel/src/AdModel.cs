namespace tordenia.CATone.WSModel
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AdModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    [System.SerializableAttribute()]
    public class AdModel : ResultData
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdConfigModel AdConfigField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AdVendorModel AdVendorField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdConfigModel AdConfig
        {
            get
            {
                return this.AdConfigField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AdConfigField, value) != true))
                {
                    this.AdConfigField = value;
                    this.RaisePropertyChanged("AdConfig");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdVendorModel AdVendor
        {
            get
            {
                return this.AdVendorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AdVendorField, value) != true))
                {
                    this.AdVendorField = value;
                    this.RaisePropertyChanged("AdVendor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdUrl
        {
            get
            {
                return this.AdUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AdUrlField, value) != true))
                {
                    this.AdUrlField = value;
                    this.RaisePropertyChanged("AdUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MUrl
        {
            get
            {
                return this.MUrlField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MUrlField, value) != true))
                {
                    this.MUrlField = value;
                    this.RaisePropertyChanged("MUrl");
                }
            }
        }
    }
}
