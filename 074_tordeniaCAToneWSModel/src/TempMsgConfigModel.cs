/*
 * Holds one message template configuration as a data contract derived from ResultData: an array of
 * field entries, a message name and type, a platform template id and platform type, and a template
 * id. Each setter stores a value only when it changes and then calls RaisePropertyChanged with the
 * property's name; ints compare by value, and the string and array compare by reference.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DataContract(Name="TempMsgConfigModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Msg"), DebuggerStepThrough, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), Serializable]
    public class TempMsgConfigModel : ResultData
    {
        /// <summary>
        /// The array is held by reference, not copied, so a caller that keeps the array it passed
        /// in can still change its elements.
        /// </summary>
        [OptionalField]
        private TempMsgFieldModel[] FieldsField;
        [OptionalField]
        private string MsgNameField;
        [OptionalField]
        private int MsgTypeField;
        [OptionalField]
        private string PlatformTempIDField;
        [OptionalField]
        private int PlatformTypeField;
        [OptionalField]
        private int TempIDField;

        [DataMember]
        public TempMsgFieldModel[] Fields
        {
            get
            {
                return this.FieldsField;
            }
            set
            {
                // Reference comparison: assigning a new array with the same elements raises
                // "Fields", but changing an element inside the current array raises nothing, since
                // the setter never runs.
                if (!ReferenceEquals(this.FieldsField, value))
                {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }

        [DataMember]
        public string MsgName
        {
            get
            {
                return this.MsgNameField;
            }
            set
            {
                if (!ReferenceEquals(this.MsgNameField, value))
                {
                    this.MsgNameField = value;
                    this.RaisePropertyChanged("MsgName");
                }
            }
        }

        [DataMember]
        public int MsgType
        {
            get
            {
                return this.MsgTypeField;
            }
            set
            {
                // Value comparison: MsgType 2 to 2 does nothing, 2 to 3 raises "MsgType".
                if (!this.MsgTypeField.Equals(value))
                {
                    this.MsgTypeField = value;
                    this.RaisePropertyChanged("MsgType");
                }
            }
        }

        [DataMember]
        public string PlatformTempID
        {
            get
            {
                return this.PlatformTempIDField;
            }
            set
            {
                // PlatformTempID is a string, separate from the int TempID; setting one never
                // touches the other.
                if (!ReferenceEquals(this.PlatformTempIDField, value))
                {
                    this.PlatformTempIDField = value;
                    this.RaisePropertyChanged("PlatformTempID");
                }
            }
        }

        [DataMember]
        public int PlatformType
        {
            get
            {
                return this.PlatformTypeField;
            }
            set
            {
                if (!this.PlatformTypeField.Equals(value))
                {
                    this.PlatformTypeField = value;
                    this.RaisePropertyChanged("PlatformType");
                }
            }
        }

        [DataMember]
        public int TempID
        {
            get
            {
                return this.TempIDField;
            }
            set
            {
                // Same value rule; 0 is stored like any other int.
                if (!this.TempIDField.Equals(value))
                {
                    this.TempIDField = value;
                    this.RaisePropertyChanged("TempID");
                }
            }
        }
    }
}
