/*
 * Describes one parking lot as a data contract derived from ResultData: its area and map
 * identifiers, drawing geometry (X, Y, width, height, angle), a sequence number, sync type, group,
 * probe, plate and two type codes. Each setter compares the incoming value with the stored one
 * and, only on a change, stores it and calls RaisePropertyChanged with the property's name. Ints
 * and the long compare by value, strings by reference. The KnownType attribute lets the
 * data-contract serializer accept a ParkLotGroupInfoModel wherever a ParkLotModel is declared.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// KnownType(ParkLotGroupInfoModel) lets that type appear on the wire in a slot typed
    /// ParkLotModel; without it, the serializer rejects such an instance when writing or reading.
    /// </summary>
    [KnownType(typeof(ParkLotGroupInfoModel)), GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ParkLotModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.BerthStatus"), DebuggerStepThrough]
    public class ParkLotModel : ResultData
    {
        /// <summary>
        /// OptionalField leaves a missing value at 0 for the numeric fields and null for the
        /// strings when an older [Serializable] stream lacks it.
        /// </summary>
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string AreaNoField;
        [OptionalField]
        private string ParkLotNoField;
        [OptionalField]
        private string MapNoField;
        [OptionalField]
        private string MapNameField;
        /// <summary>
        /// The geometry fields are ints, so fractional positions, sizes or angles cannot be held.
        /// </summary>
        [OptionalField]
        private int ParkLotAngleField;
        [OptionalField]
        private int ParkLotHeightField;
        [OptionalField]
        private string ParkLotNameField;
        [OptionalField]
        private int ParkLotWidthField;
        [OptionalField]
        private int ParkLotXField;
        [OptionalField]
        private int ParkLotYField;
        /// <summary>
        /// The only long here; SeqNo compares by value like the ints.
        /// </summary>
        [OptionalField]
        private long SeqNoField;
        [OptionalField]
        private int SyncTypeField;
        [OptionalField]
        private string GroupNoField;
        [OptionalField]
        private string ProbeNoField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private int DetectionDevTypeField;
        [OptionalField]
        private int ParkLotTypeField;

        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                // Value comparison: AreaID 3 to 3 does nothing; 3 to 4 stores and raises "AreaID"
                // once.
                if (!this.AreaIDField.Equals(value))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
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
                // Reference comparison: an equal string in a different instance still stores and
                // raises "AreaNo"; the same instance or null to null does not.
                if (!ReferenceEquals(this.AreaNoField, value))
                {
                    this.AreaNoField = value;
                    this.RaisePropertyChanged("AreaNo");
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
                if (!ReferenceEquals(this.AreaNameField, value))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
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
                if (!ReferenceEquals(this.ParkLotNoField, value))
                {
                    this.ParkLotNoField = value;
                    this.RaisePropertyChanged("ParkLotNo");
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
                if (!ReferenceEquals(this.MapNoField, value))
                {
                    this.MapNoField = value;
                    this.RaisePropertyChanged("MapNo");
                }
            }
        }

        [DataMember]
        public string MapName
        {
            get
            {
                return this.MapNameField;
            }
            set
            {
                if (!ReferenceEquals(this.MapNameField, value))
                {
                    this.MapNameField = value;
                    this.RaisePropertyChanged("MapName");
                }
            }
        }

        [DataMember]
        public int ParkLotAngle
        {
            get
            {
                return this.ParkLotAngleField;
            }
            set
            {
                // No range check: any int, negative or above 360 included, is stored as given.
                if (!this.ParkLotAngleField.Equals(value))
                {
                    this.ParkLotAngleField = value;
                    this.RaisePropertyChanged("ParkLotAngle");
                }
            }
        }

        [DataMember]
        public int ParkLotHeight
        {
            get
            {
                return this.ParkLotHeightField;
            }
            set
            {
                // Width and height accept zero and negative values; nothing here validates them.
                if (!this.ParkLotHeightField.Equals(value))
                {
                    this.ParkLotHeightField = value;
                    this.RaisePropertyChanged("ParkLotHeight");
                }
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
                if (!ReferenceEquals(this.ParkLotNameField, value))
                {
                    this.ParkLotNameField = value;
                    this.RaisePropertyChanged("ParkLotName");
                }
            }
        }

        [DataMember]
        public int ParkLotWidth
        {
            get
            {
                return this.ParkLotWidthField;
            }
            set
            {
                if (!this.ParkLotWidthField.Equals(value))
                {
                    this.ParkLotWidthField = value;
                    this.RaisePropertyChanged("ParkLotWidth");
                }
            }
        }

        [DataMember]
        public int ParkLotX
        {
            get
            {
                return this.ParkLotXField;
            }
            set
            {
                if (!this.ParkLotXField.Equals(value))
                {
                    // X and Y are set separately, so moving a lot raises "ParkLotX" and "ParkLotY"
                    // as two events, and a handler can see the new X with the old Y.
                    this.ParkLotXField = value;
                    this.RaisePropertyChanged("ParkLotX");
                }
            }
        }

        [DataMember]
        public int ParkLotY
        {
            get
            {
                return this.ParkLotYField;
            }
            set
            {
                if (!this.ParkLotYField.Equals(value))
                {
                    this.ParkLotYField = value;
                    this.RaisePropertyChanged("ParkLotY");
                }
            }
        }

        [DataMember]
        public long SeqNo
        {
            get
            {
                return this.SeqNoField;
            }
            set
            {
                // Equals on long compares by value, as with the ints.
                if (!this.SeqNoField.Equals(value))
                {
                    this.SeqNoField = value;
                    this.RaisePropertyChanged("SeqNo");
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
                // SyncType is a bare int; no set of allowed values is enforced here.
                if (!this.SyncTypeField.Equals(value))
                {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }

        [DataMember]
        public string GroupNo
        {
            get
            {
                return this.GroupNoField;
            }
            set
            {
                if (!ReferenceEquals(this.GroupNoField, value))
                {
                    this.GroupNoField = value;
                    this.RaisePropertyChanged("GroupNo");
                }
            }
        }

        [DataMember]
        public string ProbeNo
        {
            get
            {
                return this.ProbeNoField;
            }
            set
            {
                if (!ReferenceEquals(this.ProbeNoField, value))
                {
                    this.ProbeNoField = value;
                    this.RaisePropertyChanged("ProbeNo");
                }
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
                // LicensePlate follows the same reference rule; clearing it to null raises once,
                // and a second null does nothing.
                if (!ReferenceEquals(this.LicensePlateField, value))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
                }
            }
        }

        [DataMember]
        public int DetectionDevType
        {
            get
            {
                return this.DetectionDevTypeField;
            }
            set
            {
                // DetectionDevType and ParkLotType are plain ints with the same value rule; any
                // int is stored.
                if (!this.DetectionDevTypeField.Equals(value))
                {
                    this.DetectionDevTypeField = value;
                    this.RaisePropertyChanged("DetectionDevType");
                }
            }
        }

        [DataMember]
        public int ParkLotType
        {
            get
            {
                return this.ParkLotTypeField;
            }
            set
            {
                // Last member; ParkLotType changes raise "ParkLotType" only when the int differs.
                if (!this.ParkLotTypeField.Equals(value))
                {
                    this.ParkLotTypeField = value;
                    this.RaisePropertyChanged("ParkLotType");
                }
            }
        }
    }
}
