namespace tordenia.CATone.WSModel
{
    using System;
    using System.Xml.Serialization;

    using System.Runtime.Serialization;

    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CarPositionInfo", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Berth")]
    public class CarPositionInfo : ResultData
    {
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private string AreaNoField;
        [OptionalField]
        private string CarDotField;
        [OptionalField]
        private string FloorNoField;

        [DataMember]
        public string LicensePlate
        {
            get { return LicensePlateField; }
            set
            {
                if (!object.ReferenceEquals(LicensePlateField, value))
                {
                    LicensePlateField = value;
                    RaisePropertyChanged("LicensePlate");
                }
            }
        }

        [DataMember]
        public string AreaNo
        {
            get { return AreaNoField; }
            set
            {
                if (!object.ReferenceEquals(AreaNoField, value))
                {
                    AreaNoField = value;
                    RaisePropertyChanged("AreaNo");
                }
            }
        }

        [DataMember]
        public string CarDot
        {
            get { return CarDotField; }
            set
            {
                if (!object.ReferenceEquals(CarDotField, value))
                {
                    CarDotField = value;
                    RaisePropertyChanged("CarDot");
                }
            }
        }

        [DataMember]
        public string FloorNo
        {
            get { return FloorNoField; }
            set
            {
                if (!object.ReferenceEquals(FloorNoField, value))
                {
                    FloorNoField = value;
                    RaisePropertyChanged("FloorNo");
                }
            }
        }
    }
}
