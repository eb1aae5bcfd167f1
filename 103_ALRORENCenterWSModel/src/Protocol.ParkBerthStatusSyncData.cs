/*
 * Defines the parking-lot contract: area, map, group, probe, licence plate, lot geometry, a
 * sequence number and a sync type, all exchanged through DataContractSerializer. Every
 * [DataMember] property wraps a private field, and its setter raises change notification through
 * the inherited RaisePropertyChanged only when the value differs. Strings and ints use different
 * tests for "differs": reference identity for strings, value equality for numbers. Because the
 * contract extends ResultData, the base members are serialized first, and the members here follow
 * in alphabetical order when no Order is given, so the order of declaration in this file does not
 * affect the wire format.
 */
namespace ALROREN.Center.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// KnownType lets a ParkLotGroupInfoModel instance travel where a ParkLotModel is declared.
    /// Removing it makes deserializing a subclass instance through this contract fail.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable, DataContract(Name="ParkLotModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.BerthStatus")]
    [KnownType(typeof(ALROREN.Center.WSModel.ParkLotGroupInfoModel))]
    public class ParkLotModel : ALROREN.Center.WSModel.ResultData
    {
        /// <summary>
        /// OptionalField keeps binary deserialization tolerant of streams that lack the field,
        /// which then stays null or 0.
        /// </summary>
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private string AreaNoField;
        [OptionalField]
        private int AutoIDField;
        [OptionalField]
        private int DetectionDevTypeField;
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string GroupNoField;
        [OptionalField]
        private string IsBookSharedField;
        [OptionalField]
        private string IsChargedField;
        [OptionalField]
        private string LicensePlateField;
        [OptionalField]
        private string MapNameField;
        [OptionalField]
        private string MapNoField;
        [OptionalField]
        private int ParkLotAngleField;
        [OptionalField]
        private int ParkLotHeightField;
        [OptionalField]
        private string ParkLotNameField;
        [OptionalField]
        private string ParkLotNoField;
        [OptionalField]
        private int ParkLotTypeField;
        [OptionalField]
        private int ParkLotWidthField;
        [OptionalField]
        private int ParkLotXField;
        [OptionalField]
        private int ParkLotYField;
        [OptionalField]
        private string ProbeNoField;
        [OptionalField]
        private long SeqNoField;
        [OptionalField]
        private int SyncTypeField;

        /// <summary>
        /// String setters compare references, not text. Setting "A1" when the field holds a
        /// different "A1" instance stores it and raises "AreaName". Setting null over null, or the
        /// same instance again, does nothing.
        /// </summary>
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

        /// <summary>
        /// Int setters use value Equals. With AutoID at 5, assigning 5 raises nothing, and
        /// assigning 6 stores it and raises "AutoID".
        /// </summary>
        [DataMember]
        public int AutoID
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
        public int DetectionDevType
        {
            get
            {
                return this.DetectionDevTypeField;
            }
            set
            {
                if (!this.DetectionDevTypeField.Equals(value))
                {
                    this.DetectionDevTypeField = value;
                    this.RaisePropertyChanged("DetectionDevType");
                }
            }
        }

        /// <summary>
        /// AreaID is declared after DetectionDevType, but the serializer orders members
        /// alphabetically, so moving it here changes nothing on the wire.
        /// </summary>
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
        public string GroupNo
        {
            get
            {
                return this.GroupNoField;
            }
            set
            {
                if (!object.ReferenceEquals(this.GroupNoField, value))
                {
                    this.GroupNoField = value;
                    this.RaisePropertyChanged("GroupNo");
                }
            }
        }

        /// <summary>
        /// IsBookShared and IsCharged are strings, not bools, so any text, null included, passes
        /// through unchecked.
        /// </summary>
        [DataMember]
        public string IsBookShared
        {
            get
            {
                return this.IsBookSharedField;
            }
            set
            {
                if (!object.ReferenceEquals(this.IsBookSharedField, value))
                {
                    this.IsBookSharedField = value;
                    this.RaisePropertyChanged("IsBookShared");
                }
            }
        }

        [DataMember]
        public string IsCharged
        {
            get
            {
                return this.IsChargedField;
            }
            set
            {
                if (!object.ReferenceEquals(this.IsChargedField, value))
                {
                    this.IsChargedField = value;
                    this.RaisePropertyChanged("IsCharged");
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
                if (!object.ReferenceEquals(this.LicensePlateField, value))
                {
                    this.LicensePlateField = value;
                    this.RaisePropertyChanged("LicensePlate");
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
                if (!object.ReferenceEquals(this.MapNameField, value))
                {
                    this.MapNameField = value;
                    this.RaisePropertyChanged("MapName");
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

        /// <summary>
        /// The geometry values (X, Y, width, height, angle) are plain ints with no range check, so
        /// negative or zero values are stored as given.
        /// </summary>
        [DataMember]
        public int ParkLotAngle
        {
            get
            {
                return this.ParkLotAngleField;
            }
            set
            {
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
                if (!object.ReferenceEquals(this.ParkLotNameField, value))
                {
                    this.ParkLotNameField = value;
                    this.RaisePropertyChanged("ParkLotName");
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
                if (!object.ReferenceEquals(this.ParkLotNoField, value))
                {
                    this.ParkLotNoField = value;
                    this.RaisePropertyChanged("ParkLotNo");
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
                if (!this.ParkLotTypeField.Equals(value))
                {
                    this.ParkLotTypeField = value;
                    this.RaisePropertyChanged("ParkLotType");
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
        public string ProbeNo
        {
            get
            {
                return this.ProbeNoField;
            }
            set
            {
                if (!object.ReferenceEquals(this.ProbeNoField, value))
                {
                    this.ProbeNoField = value;
                    this.RaisePropertyChanged("ProbeNo");
                }
            }
        }

        /// <summary>
        /// SeqNo is a long and uses value equality, so resending the same sequence number raises no
        /// notification.
        /// </summary>
        [DataMember]
        public long SeqNo
        {
            get
            {
                return this.SeqNoField;
            }
            set
            {
                if (!this.SeqNoField.Equals(value))
                {
                    this.SeqNoField = value;
                    this.RaisePropertyChanged("SeqNo");
                }
            }
        }

        /// <summary>
        /// SyncType is stored as a raw int. No enum or validation limits its values.
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get
            {
                return this.SyncTypeField;
            }
            set
            {
                if (!this.SyncTypeField.Equals(value))
                {
                    this.SyncTypeField = value;
                    this.RaisePropertyChanged("SyncType");
                }
            }
        }
    }
}
