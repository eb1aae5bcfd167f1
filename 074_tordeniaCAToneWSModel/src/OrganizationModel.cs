using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.CATone.WSModel
{
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "OrganizationModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Area")]
    public class OrganizationModel : ResultData
    {
        [OptionalField]
        private OrganizationModel[] ChildrenField;
        [OptionalField]
        private DateTime CreateDateField;
        [OptionalField]
        private int CreateOperIDField;
        [OptionalField]
        private string IDField;
        [OptionalField]
        private int ManageUserIDField;
        [OptionalField]
        private string NameField;
        [OptionalField]
        private string PIDField;
        [OptionalField]
        private string TypeField;
        [OptionalField]
        private DateTime UpdateDateField;
        [OptionalField]
        private int UpdateOperIDField;

        [DataMember]
        public OrganizationModel[] Children
        {
            get { return ChildrenField; }
            set
            {
                if (!object.ReferenceEquals(ChildrenField, value))
                {
                    ChildrenField = value;
                    RaisePropertyChanged("Children");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return CreateDateField; }
            set
            {
                if (!CreateDateField.Equals(value))
                {
                    CreateDateField = value;
                    RaisePropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public int CreateOperID
        {
            get { return CreateOperIDField; }
            set
            {
                if (!CreateOperIDField.Equals(value))
                {
                    CreateOperIDField = value;
                    RaisePropertyChanged("CreateOperID");
                }
            }
        }

        [DataMember]
        public string ID
        {
            get { return IDField; }
            set
            {
                if (!object.ReferenceEquals(IDField, value))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember]
        public int ManageUserID
        {
            get { return ManageUserIDField; }
            set
            {
                if (!ManageUserIDField.Equals(value))
                {
                    ManageUserIDField = value;
                    RaisePropertyChanged("ManageUserID");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (!object.ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public string PID
        {
            get { return PIDField; }
            set
            {
                if (!object.ReferenceEquals(PIDField, value))
                {
                    PIDField = value;
                    RaisePropertyChanged("PID");
                }
            }
        }

        [DataMember]
        public string Type
        {
            get { return TypeField; }
            set
            {
                if (!object.ReferenceEquals(TypeField, value))
                {
                    TypeField = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return UpdateDateField; }
            set
            {
                if (!UpdateDateField.Equals(value))
                {
                    UpdateDateField = value;
                    RaisePropertyChanged("UpdateDate");
                }
            }
        }

        [DataMember]
        public int UpdateOperID
        {
            get { return UpdateOperIDField; }
            set
            {
                if (!UpdateOperIDField.Equals(value))
                {
                    UpdateOperIDField = value;
                    RaisePropertyChanged("UpdateOperID");
                }
            }
        }

        [DataMember]
        public bool DisabledEdit { get; set; }
        [DataMember]
        public List<AreaParamsModel> AreaList { get; set; }
        public OrganizationModel CloneExcludeChild()
        {
            OrganizationModel result = new OrganizationModel();
            result.ID = this.ID;
            result.PID = this.PID;
            result.Name = this.Name;
            result.Type = this.Type;
            result.AreaList = this.AreaList;
            result.CreateOperID = this.CreateOperID;
            result.ManageUserID = this.ManageUserID;
            return result;
        }
    }
}
