using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;


namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SysTypeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.SysType")]
    [DebuggerStepThrough]
    public class SysTypeModel : SysTypeBase
    {
        [OptionalField]
        private DateTime CreateTimeField;
        [OptionalField]
        private int OrderNumField;
        [OptionalField]
        private string RemarkField;

        [DataMember]
        public DateTime CreateTime
        {
            get { return CreateTimeField; }
            set
            {
                if (!CreateTimeField.Equals(value))
                {
                    CreateTimeField = value;
                    RaisePropertyChanged("CreateTime");
                }
            }
        }

        [DataMember]
        public int OrderNum
        {
            get { return OrderNumField; }
            set
            {
                if (!OrderNumField.Equals(value))
                {
                    OrderNumField = value;
                    RaisePropertyChanged("OrderNum");
                }
            }
        }

        [DataMember]
        public string Remark
        {
            get { return RemarkField; }
            set
            {
                if (!object.ReferenceEquals(RemarkField, value))
                {
                    RemarkField = value;
                    RaisePropertyChanged("Remark");
                }
            }
        }
    }
}
