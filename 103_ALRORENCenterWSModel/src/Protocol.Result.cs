/*
 * Defines the outdoor detection-device contract, carrying the area, device number and type, full
 * name, MAC, map, remark, sync type, and creation and update times. It extends ResultData and
 * raises the inherited RaisePropertyChanged from each setter only when the value changes.
 * Value-typed members such as ints, the long and DateTime compare by Equals, while strings compare
 * by reference. Members missing from a message keep their defaults, so a date that was not sent
 * reads as DateTime.MinValue.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name matches the class. The namespace differs from the parking-lot contracts,
    /// so the two are distinct on the wire.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="OutdoorDetectionDevModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.DetectionDev")]
    public class OutdoorDetectionDevModel : ALROREN.Center.WSModel.ResultData
    {
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string AreaNoField;
        /// <summary>
        /// AutoID is a long here, though ParkLotModel uses an int for the same member name, so
        /// values cannot be copied between them without a conversion.
        /// </summary>
        [OptionalField]
        private long AutoIDField;
        /// <summary>
        /// Non-nullable dates cannot express "unknown" except as DateTime.MinValue.
        /// </summary>
        [OptionalField]
        private DateTime CreateDateField;
        [OptionalField]
        private string DevNoField;
        [OptionalField]
        private int DevTypeField;
        [OptionalField]
        private string FullNameField;
        [OptionalField]
        private string MacField;
        [OptionalField]
        private string MapNoField;
        [OptionalField]
        private string RemarkField;
        [OptionalField]
        private int SyncTypeField;
        [OptionalField]
        private DateTime UpdateDateField;

        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                if (!this.AreaIDField.Equals(value))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public string AreaName
        {
            get
            {
                return this.AreaNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.AreaNameField, value))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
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
                if (!object.ReferenceEquals(this.AreaNoField, value))
                {
                    this.AreaNoField = value;
                    this.RaisePropertyChanged("AreaNo");
                }
            }
        }

        [DataMember]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                if (!this.AutoIDField.Equals(value))
                {
                    this.AutoIDField = value;
                    this.RaisePropertyChanged("AutoID");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                return this.CreateDateField;
            }
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind. Assigning the same instant
                // as Utc over a Local value stores nothing and raises nothing.
                if (!this.CreateDateField.Equals(value))
                {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public string DevNo
        {
            get
            {
                return this.DevNoField;
            }
            set
            {
                // DevNo is a string compared by reference, so an equal but separate string still
                // triggers "DevNo".
                if (!object.ReferenceEquals(this.DevNoField, value))
                {
                    this.DevNoField = value;
                    this.RaisePropertyChanged("DevNo");
                }
            }
        }

        [DataMember]
        public int DevType
        {
            get
            {
                return this.DevTypeField;
            }
            set
            {
                if (!this.DevTypeField.Equals(value))
                {
                    this.DevTypeField = value;
                    this.RaisePropertyChanged("DevType");
                }
            }
        }

        [DataMember]
        public string FullName
        {
            get
            {
                return this.FullNameField;
            }
            set
            {
                if (!object.ReferenceEquals(this.FullNameField, value))
                {
                    this.FullNameField = value;
                    this.RaisePropertyChanged("FullName");
                }
            }
        }

        [DataMember]
        public string Mac
        {
            get
            {
                return this.MacField;
            }
            set
            {
                if (!object.ReferenceEquals(this.MacField, value))
                {
                    this.MacField = value;
                    this.RaisePropertyChanged("Mac");
                }
            }
        }

        [DataMember]
        public string MapNo
        {
            get
            {
                return this.MapNoField;
            }
            set
            {
                if (!object.ReferenceEquals(this.MapNoField, value))
                {
                    this.MapNoField = value;
                    this.RaisePropertyChanged("MapNo");
                }
            }
        }

        [DataMember]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                if (!object.ReferenceEquals(this.RemarkField, value))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        [DataMember]
        public int SyncType
        {
            get
            {
                return this.SyncTypeField;
            }
            set
            {
                // SyncType is a raw int. A repeated value raises no notification.
                if (!this.SyncTypeField.Equals(value))
                {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                // Same tick-only comparison as CreateDate. A value differing only in Kind is not
                // stored.
                if (!this.UpdateDateField.Equals(value))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
    }
}
