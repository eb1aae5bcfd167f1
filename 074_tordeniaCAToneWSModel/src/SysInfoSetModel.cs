using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
	[DataContract(Name = "SysInfoSetModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.SysInfoSet")]
    public class SysInfoSetModel : ResultData, INotifyPropertyChanged
    {
        [OptionalField]
        private string ItemNameField;
        [OptionalField]
        private string ItemValueField;
        [OptionalField]
        private string SysTypeField;

        public SysInfoSetModel() { }

        public SysInfoSetModel(string sysType, string itemName, string itemValue)
        {
            SysType = sysType;
            ItemName = itemName;
            ItemValue = itemValue;
        }

        #region 属性

        [DataMember]
        public string ItemName
        {
            get { return ItemNameField; }
            set
            {
                if ((object.ReferenceEquals(ItemNameField, value) != true))
                {
                    ItemNameField = value;
                    this.RaisePropertyChanged("ItemName");
                }
            }
        }

        [DataMember]
        public string ItemValue
        {
            get { return this.ItemValueField; }
            set
            {
                if ((object.ReferenceEquals(this.ItemValueField, value) != true))
                {
                    this.ItemValueField = value;
                    this.RaisePropertyChanged("ItemValue");
                }
            }
        }

        [DataMember]
        public string SysType
        {
            get { return SysTypeField; }
            set
            {
                if ((object.ReferenceEquals(SysTypeField, value) != true))
                {
                    this.SysTypeField = value;
                    this.RaisePropertyChanged("SysType");
                }
            }
        }

        #endregion
    }
}
