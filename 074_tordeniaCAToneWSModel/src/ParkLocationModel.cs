/*
 * Carries one parking-location record as a data contract derived from ResultData: area and plate
 * identifiers, a creation time, in and out times, and start and end bounds for both. Unlike
 * GateInOutCondition or ParkLotModel, every setter here just assigns its field, with no equality
 * check and no RaisePropertyChanged call, so a change notifies no listener. All sixteen properties
 * are DataMember, so the serializer reads them through the getters and fills them through the
 * setters.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// This contract namespace differs from the ones on the other models; the serializer matches on
    /// Name plus Namespace, so both must stay as the service expects.
    /// </summary>
    [DebuggerStepThrough, DataContract(Name="ParkLocationModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Car"), Serializable, GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class ParkLocationModel : ResultData
    {
        [OptionalField]
        private int AreaIDField;
        /// <summary>
        /// A long, while Park_ScoreCard.AutoId is an int.
        /// </summary>
        [OptionalField]
        private long AutoIdField;
        /// <summary>
        /// Non-nullable: when a stream omits it, the field stays at DateTime.MinValue rather than
        /// null, unlike the nullable in and out dates.
        /// </summary>
        [OptionalField]
        private DateTime CreateTimeField;
        [OptionalField]
        private DateTime? InDateField;
        /// <summary>
        /// InDateStart and InDateEnd, like the OutDate pair, are independent fields; nothing here
        /// checks that a start comes before its end or that either is set.
        /// </summary>
        [OptionalField]
        private DateTime? InDateEndField;
        [OptionalField]
        private DateTime? InDateStartField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private DateTime? OutDateField;
        [OptionalField]
        private DateTime? OutDateEndField;
        [OptionalField]
        private DateTime? OutDateStartField;
        [OptionalField]
        private string ParkLotNameField;
        [OptionalField]
        private string ParkLotNoField;
        /// <summary>
        /// A string here, while GateInOutCondition.UserID is an int, so copying between the two
        /// needs a conversion.
        /// </summary>
        [OptionalField]
        private string UserIDField;
        [OptionalField]
        private string AreaNoField;
        [OptionalField]
        private string SiteField;
        [OptionalField]
        private string PAreaNoField;

        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                // Plain assignment: setting the same value again is harmless and raises nothing.
                this.AreaIDField = value;
            }
        }

        [DataMember]
        public long AutoId
        {
            get
            {
                return this.AutoIdField;
            }
            set
            {
                this.AutoIdField = value;
            }
        }

        [DataMember]
        public DateTime CreateTime
        {
            get
            {
                return this.CreateTimeField;
            }
            set
            {
                this.CreateTimeField = value;
            }
        }

        [DataMember]
        public DateTime? InDate
        {
            get
            {
                return this.InDateField;
            }
            set
            {
                this.InDateField = value;
            }
        }

        [DataMember]
        public DateTime? InDateEnd
        {
            get
            {
                return this.InDateEndField;
            }
            set
            {
                this.InDateEndField = value;
            }
        }

        [DataMember]
        public DateTime? InDateStart
        {
            get
            {
                return this.InDateStartField;
            }
            set
            {
                this.InDateStartField = value;
            }
        }

        [DataMember]
        public string LicensePlate
        {
            get
            {
                return this.LicensePlateField;
            }
            set
            {
                // Stored as given; null or empty strings are not rejected.
                this.LicensePlateField = value;
            }
        }

        [DataMember]
        public DateTime? OutDate
        {
            get
            {
                return this.OutDateField;
            }
            set
            {
                this.OutDateField = value;
            }
        }

        [DataMember]
        public DateTime? OutDateEnd
        {
            get
            {
                return this.OutDateEndField;
            }
            set
            {
                this.OutDateEndField = value;
            }
        }

        [DataMember]
        public DateTime? OutDateStart
        {
            get
            {
                return this.OutDateStartField;
            }
            set
            {
                this.OutDateStartField = value;
            }
        }

        [DataMember]
        public string ParkLotName
        {
            get
            {
                return this.ParkLotNameField;
            }
            set
            {
                this.ParkLotNameField = value;
            }
        }

        [DataMember]
        public string ParkLotNo
        {
            get
            {
                return this.ParkLotNoField;
            }
            set
            {
                this.ParkLotNoField = value;
            }
        }

        [DataMember]
        public string UserID
        {
            get
            {
                return this.UserIDField;
            }
            set
            {
                // No notification, unlike the string setters on the other models.
                this.UserIDField = value;
            }
        }

        [DataMember]
        public string AreaNo
        {
            get
            {
                return this.AreaNoField;
            }
            set
            {
                this.AreaNoField = value;
            }
        }

        [DataMember]
        public string Site
        {
            get
            {
                return this.SiteField;
            }
            set
            {
                this.SiteField = value;
            }
        }

        [DataMember]
        public string PAreaNo
        {
            get
            {
                return this.PAreaNoField;
            }
            set
            {
                // Like every other setter here, it only stores the value.
                this.PAreaNoField = value;
            }
        }
    }
}
