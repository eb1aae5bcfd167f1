using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [KnownType(typeof(SysTypeModel))]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(SysTypeConditionModel))]
    [DataContract(Name = "SysTypeBase", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.SysType")]
    public class SysTypeBase : ResultData, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private int CategoryIDField;
        [OptionalField]
        private string InputCodeField;
        [OptionalField]
        private bool? IsEnableField;
        [OptionalField]
        private int ItemIDField;
        [OptionalField]
        private string ItemNameField;
        [OptionalField]
        private string ItemValueField;
        [OptionalField]
        private int LangIDField;
        [OptionalField]
        private int OperIDField;
        [OptionalField]
        private string PingYingField;
        [OptionalField]
        private long SeqNoField;
        [OptionalField]
        private int SyncTypeField;
        [OptionalField]
        private int SyncVersionField;
        [OptionalField]
        private string SysTypeField;
        [OptionalField]
        private string WuBiField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int CategoryID
        {
            get { return CategoryIDField; }
            set
            {
                if (!CategoryIDField.Equals(value))
                {
                    CategoryIDField = value;
                    RaisePropertyChanged("CategoryID");
                }
            }
        }

        [DataMember]
        public string InputCode
        {
            get { return InputCodeField; }
            set
            {
                if (!object.ReferenceEquals(InputCodeField, value))
                {
                    InputCodeField = value;
                    RaisePropertyChanged("InputCode");
                }
            }
        }

        [DataMember]
        public bool? IsEnable
        {
            get { return IsEnableField; }
            set
            {
                if (!IsEnableField.Equals(value))
                {
                    IsEnableField = value;
                    RaisePropertyChanged("IsEnable");
                }
            }
        }

        [DataMember]
        public int ItemID
        {
            get { return ItemIDField; }
            set
            {
                if (!ItemIDField.Equals(value))
                {
                    ItemIDField = value;
                    RaisePropertyChanged("ItemID");
                }
            }
        }

        [DataMember]
        public string ItemName
        {
            get { return ItemNameField; }
            set
            {
                if (!object.ReferenceEquals(ItemNameField, value))
                {
                    ItemNameField = value;
                    RaisePropertyChanged("ItemName");
                }
            }
        }

        [DataMember]
        public string ItemValue
        {
            get { return ItemValueField; }
            set
            {
                if (!object.ReferenceEquals(ItemValueField, value))
                {
                    ItemValueField = value;
                    RaisePropertyChanged("ItemValue");
                }
            }
        }

        [DataMember]
        public int LangID
        {
            get { return LangIDField; }
            set
            {
                if (!LangIDField.Equals(value))
                {
                    LangIDField = value;
                    RaisePropertyChanged("LangID");
                }
            }
        }

        [DataMember]
        public int OperID
        {
            get { return OperIDField; }
            set
            {
                if (!OperIDField.Equals(value))
                {
                    OperIDField = value;
                    RaisePropertyChanged("OperID");
                }
            }
        }

        [DataMember]
        public string PingYing
        {
            get { return PingYingField; }
            set
            {
                if (!object.ReferenceEquals(PingYingField, value))
                {
                    PingYingField = value;
                    RaisePropertyChanged("PingYing");
                }
            }
        }

        [DataMember]
        public long SeqNo
        {
            get { return SeqNoField; }
            set
            {
                if (!SeqNoField.Equals(value))
                {
                    SeqNoField = value;
                    RaisePropertyChanged("SeqNo");
                }
            }
        }

        [DataMember]
        public int SyncType
        {
            get { return SyncTypeField; }
            set
            {
                if (!SyncTypeField.Equals(value))
                {
                    SyncTypeField = value;
                    RaisePropertyChanged("SyncType");
                }
            }
        }

        [DataMember]
        public int SyncVersion
        {
            get { return SyncVersionField; }
            set
            {
                if (!SyncVersionField.Equals(value))
                {
                    SyncVersionField = value;
                    RaisePropertyChanged("SyncVersion");
                }
            }
        }

        [DataMember]
        public string SysType
        {
            get { return SysTypeField; }
            set
            {
                if (!object.ReferenceEquals(SysTypeField, value))
                {
                    SysTypeField = value;
                    RaisePropertyChanged("SysType");
                }
            }
        }

        [DataMember]
        public string WuBi
        {
            get { return WuBiField; }
            set
            {
                if (!object.ReferenceEquals(WuBiField, value))
                {
                    WuBiField = value;
                    RaisePropertyChanged("WuBi");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
