using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NetMapObjectModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.NetMapObject")]
    [DebuggerStepThrough]
    [Serializable]
    public class NetMapObjectModel : BerthMapInfo
    {
        [OptionalField]
        private bool HasPICField;
        [OptionalField]
        private int NetMapObjectTypeField;
        [OptionalField]
        private string NoField;
        [OptionalField]
        private int XField;
        [OptionalField]
        private int YField;

        [DataMemberAttribute()]
        public bool HasPIC
        {
            get
            {
                return this.HasPICField;
            }
            set
            {
                if ((this.HasPICField.Equals(value) != true))
                {
                    this.HasPICField = value;
                    this.RaisePropertyChanged("HasPIC");
                }
            }
        }

        [DataMemberAttribute()]
        public int NetMapObjectType
        {
            get
            {
                return this.NetMapObjectTypeField;
            }
            set
            {
                if ((this.NetMapObjectTypeField.Equals(value) != true))
                {
                    this.NetMapObjectTypeField = value;
                    this.RaisePropertyChanged("NetMapObjectType");
                }
            }
        }

        [DataMemberAttribute()]
        public string No
        {
            get
            {
                return this.NoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NoField, value) != true))
                {
                    this.NoField = value;
                    this.RaisePropertyChanged("No");
                }
            }
        }

        [DataMemberAttribute()]
        public int X
        {
            get
            {
                return this.XField;
            }
            set
            {
                if ((this.XField.Equals(value) != true))
                {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }

        [DataMemberAttribute()]
        public int Y
        {
            get
            {
                return this.YField;
            }
            set
            {
                if ((this.YField.Equals(value) != true))
                {
                    this.YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }
    }
}
