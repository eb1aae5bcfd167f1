using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using tordenia.CATone.WSModel;

using tordenia.Util;

namespace tordenia.CATone.WSModel
{
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "FindCarRouting", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Berth")]
    public class FindCarRouting : tordenia.CATone.WSModel.ResultData
    {

        [OptionalField()]
        private string CarImageField;

        [OptionalField()]
        private string Height1Field;

        [OptionalField()]
        private string Height2Field;

        [OptionalField()]
        private string Height3Field;

        [OptionalField()]
        private string InDateField;

        [OptionalField()]
        private string MapNo1Field;

        [OptionalField()]
        private string MapNo2Field;

        [OptionalField()]
        private string MapNo3Field;

        [OptionalField()]
        private string PageDesc1Field;

        [OptionalField()]
        private string PageDesc2Field;

        [OptionalField()]
        private string PageDesc3Field;

        [OptionalField()]
        private string Path1Field;

        [OptionalField()]
        private string Path2Field;

        [OptionalField()]
        private string Path3Field;

        [OptionalField()]
        private string PathDesc1Field;

        [OptionalField()]
        private string PathDesc2Field;

        [OptionalField()]
        private string PathDesc3Field;

        [OptionalField()]
        private string TypeField;

        [OptionalField()]
        private string Width1Field;

        [OptionalField()]
        private string Width2Field;

        [OptionalField()]
        private string Width3Field;

        [DataMember()]
        public string CarImage
        {
            get
            {
                return this.CarImageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CarImageField, value) != true))
                {
                    this.CarImageField = value;
                    this.RaisePropertyChanged("CarImage");
                }
            }
        }

        [DataMember()]
        public string Height1
        {
            get
            {
                return this.Height1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Height1Field, value) != true))
                {
                    this.Height1Field = value;
                    this.RaisePropertyChanged("Height1");
                }
            }
        }

        [DataMember()]
        public string Height2
        {
            get
            {
                return this.Height2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Height2Field, value) != true))
                {
                    this.Height2Field = value;
                    this.RaisePropertyChanged("Height2");
                }
            }
        }

        [DataMember()]
        public string Height3
        {
            get
            {
                return this.Height3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Height3Field, value) != true))
                {
                    this.Height3Field = value;
                    this.RaisePropertyChanged("Height3");
                }
            }
        }

        [DataMember()]
        public string InDate
        {
            get
            {
                return this.InDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InDateField, value) != true))
                {
                    this.InDateField = value;
                    this.RaisePropertyChanged("InDate");
                }
            }
        }

        [DataMember()]
        public string MapNo1
        {
            get
            {
                return this.MapNo1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.MapNo1Field, value) != true))
                {
                    this.MapNo1Field = value;
                    this.RaisePropertyChanged("MapNo1");
                }
            }
        }

        [DataMember()]
        public string MapNo2
        {
            get
            {
                return this.MapNo2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.MapNo2Field, value) != true))
                {
                    this.MapNo2Field = value;
                    this.RaisePropertyChanged("MapNo2");
                }
            }
        }

        [DataMember()]
        public string MapNo3
        {
            get
            {
                return this.MapNo3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.MapNo3Field, value) != true))
                {
                    this.MapNo3Field = value;
                    this.RaisePropertyChanged("MapNo3");
                }
            }
        }

        [DataMember()]
        public string PageDesc1
        {
            get
            {
                return this.PageDesc1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PageDesc1Field, value) != true))
                {
                    this.PageDesc1Field = value;
                    this.RaisePropertyChanged("PageDesc1");
                }
            }
        }

        [DataMember()]
        public string PageDesc2
        {
            get
            {
                return this.PageDesc2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PageDesc2Field, value) != true))
                {
                    this.PageDesc2Field = value;
                    this.RaisePropertyChanged("PageDesc2");
                }
            }
        }

        [DataMember()]
        public string PageDesc3
        {
            get
            {
                return this.PageDesc3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PageDesc3Field, value) != true))
                {
                    this.PageDesc3Field = value;
                    this.RaisePropertyChanged("PageDesc3");
                }
            }
        }

        [DataMember()]
        public string Path1
        {
            get
            {
                return this.Path1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Path1Field, value) != true))
                {
                    this.Path1Field = value;
                    this.RaisePropertyChanged("Path1");
                }
            }
        }

        [DataMember()]
        public string Path2
        {
            get
            {
                return this.Path2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Path2Field, value) != true))
                {
                    this.Path2Field = value;
                    this.RaisePropertyChanged("Path2");
                }
            }
        }

        [DataMember()]
        public string Path3
        {
            get
            {
                return this.Path3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Path3Field, value) != true))
                {
                    this.Path3Field = value;
                    this.RaisePropertyChanged("Path3");
                }
            }
        }

        [DataMember()]
        public string PathDesc1
        {
            get
            {
                return this.PathDesc1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PathDesc1Field, value) != true))
                {
                    this.PathDesc1Field = value;
                    this.RaisePropertyChanged("PathDesc1");
                }
            }
        }

        [DataMember()]
        public string PathDesc2
        {
            get
            {
                return this.PathDesc2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PathDesc2Field, value) != true))
                {
                    this.PathDesc2Field = value;
                    this.RaisePropertyChanged("PathDesc2");
                }
            }
        }

        [DataMember()]
        public string PathDesc3
        {
            get
            {
                return this.PathDesc3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.PathDesc3Field, value) != true))
                {
                    this.PathDesc3Field = value;
                    this.RaisePropertyChanged("PathDesc3");
                }
            }
        }

        [DataMember()]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TypeField, value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [DataMember()]
        public string Width1
        {
            get
            {
                return this.Width1Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Width1Field, value) != true))
                {
                    this.Width1Field = value;
                    this.RaisePropertyChanged("Width1");
                }
            }
        }

        [DataMember()]
        public string Width2
        {
            get
            {
                return this.Width2Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Width2Field, value) != true))
                {
                    this.Width2Field = value;
                    this.RaisePropertyChanged("Width2");
                }
            }
        }

        [DataMember()]
        public string Width3
        {
            get
            {
                return this.Width3Field;
            }
            set
            {
                if ((object.ReferenceEquals(this.Width3Field, value) != true))
                {
                    this.Width3Field = value;
                    this.RaisePropertyChanged("Width3");
                }
            }
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "TempMsgFieldModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Msg")]
    public class TempMsgFieldModel : tordenia.CATone.WSModel.ResultData
    {

        [OptionalField()]
        private string FieldNameField;

        [OptionalField()]
        private string KeywordField;

        [OptionalField()]
        private int TempIDField;

        [DataMember()]
        public string FieldName
        {
            get
            {
                return this.FieldNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true))
                {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }

        [DataMember()]
        public string Keyword
        {
            get
            {
                return this.KeywordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KeywordField, value) != true))
                {
                    this.KeywordField = value;
                    this.RaisePropertyChanged("Keyword");
                }
            }
        }

        [DataMember()]
        public int TempID
        {
            get
            {
                return this.TempIDField;
            }
            set
            {
                if ((this.TempIDField.Equals(value) != true))
                {
                    this.TempIDField = value;
                    this.RaisePropertyChanged("TempID");
                }
            }
        }
    }
}
