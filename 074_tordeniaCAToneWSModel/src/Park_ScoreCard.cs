/*
 * Holds one score card record (Alipay and mobile strings, an id, a type code with description and
 * info text) as a data contract derived from ResultData. Each setter stores a value only when it
 * changes and then calls RaisePropertyChanged with the property's name; the int members compare by
 * value and the strings by reference.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// The serializer matches on this Name and Namespace, so they must stay as the service expects.
    /// </summary>
    [DataContract(Name="Park_ScoreCard", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.WSModel"), GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DebuggerStepThrough]
    public class Park_ScoreCard : ResultData
    {
        [OptionalField]
        private string AlipayField;
        /// <summary>
        /// AutoId is an int here, while ParkLocationModel.AutoId is a long.
        /// </summary>
        [OptionalField]
        private int AutoIdField;
        [OptionalField]
        private string MobileField;
        [OptionalField]
        private string ScoreCardIDField;
        [OptionalField]
        private int ScorecardTypeField;
        [OptionalField]
        private string ScorecardTypeDescField;
        [OptionalField]
        private string ScorecardTypeInfoField;

        [DataMember]
        public string Alipay
        {
            get
            {
                return this.AlipayField;
            }
            set
            {
                // Reference comparison: an equal string in a new instance still stores and raises
                // "Alipay"; the same instance or null to null is skipped.
                if (!ReferenceEquals(this.AlipayField, value))
                {
                    this.AlipayField = value;
                    this.RaisePropertyChanged("Alipay");
                }
            }
        }

        [DataMember]
        public int AutoId
        {
            get
            {
                return this.AutoIdField;
            }
            set
            {
                // Value comparison: 7 to 7 raises nothing, 7 to 8 raises "AutoId".
                if (!this.AutoIdField.Equals(value))
                {
                    this.AutoIdField = value;
                    this.RaisePropertyChanged("AutoId");
                }
            }
        }

        [DataMember]
        public string Mobile
        {
            get
            {
                return this.MobileField;
            }
            set
            {
                if (!ReferenceEquals(this.MobileField, value))
                {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }

        [DataMember]
        public string ScoreCardID
        {
            get
            {
                return this.ScoreCardIDField;
            }
            set
            {
                // ScoreCardID is a string id, separate from the int AutoId; the setters never
                // change one when the other is set.
                if (!ReferenceEquals(this.ScoreCardIDField, value))
                {
                    this.ScoreCardIDField = value;
                    this.RaisePropertyChanged("ScoreCardID");
                }
            }
        }

        [DataMember]
        public int ScorecardType
        {
            get
            {
                return this.ScorecardTypeField;
            }
            set
            {
                // ScorecardType, ScorecardTypeDesc and ScorecardTypeInfo are set independently, so
                // nothing here keeps the text in step with the type code.
                if (!this.ScorecardTypeField.Equals(value))
                {
                    this.ScorecardTypeField = value;
                    this.RaisePropertyChanged("ScorecardType");
                }
            }
        }

        [DataMember]
        public string ScorecardTypeDesc
        {
            get
            {
                return this.ScorecardTypeDescField;
            }
            set
            {
                if (!ReferenceEquals(this.ScorecardTypeDescField, value))
                {
                    this.ScorecardTypeDescField = value;
                    this.RaisePropertyChanged("ScorecardTypeDesc");
                }
            }
        }

        [DataMember]
        public string ScorecardTypeInfo
        {
            get
            {
                return this.ScorecardTypeInfoField;
            }
            set
            {
                // Same reference rule as the other strings.
                if (!ReferenceEquals(this.ScorecardTypeInfoField, value))
                {
                    this.ScorecardTypeInfoField = value;
                    this.RaisePropertyChanged("ScorecardTypeInfo");
                }
            }
        }
    }
}
