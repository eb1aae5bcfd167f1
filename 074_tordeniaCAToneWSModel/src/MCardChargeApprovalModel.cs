using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "MCardChargeApprovalModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Card")]
    [DebuggerStepThrough]
    public class MCardChargeApprovalModel : ResultData
    {
        [OptionalField]
        private DateTime? ApproveTimeField;
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private int AutoIdField;
        [OptionalField]
        private string CardNoField;
        [OptionalField]
        private string AreaNameField;
        [OptionalField]
        private int ChargeYearsField;
        [OptionalField]
        private DateTime? ExpireDateField;
        [OptionalField]
        private int StatusField;
        [OptionalField]
        private string StatusesField;
        [OptionalField]
        private DateTime? UpdateDateField;

        [DataMember]
        public DateTime? ApproveTime
        {
            get
            {
                return this.ApproveTimeField;
            }
            set
            {
                if ((this.ApproveTimeField.Equals(value) != true))
                {
                    this.ApproveTimeField = value;
                    this.RaisePropertyChanged("ApproveTime");
                }
            }
        }

        [DataMember]
        public int AreaID
        {
            get
            {
                return this.AreaIDField;
            }
            set
            {
                if ((this.AreaIDField.Equals(value) != true))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public int AutoId
        {
            get
            {
                return this.AutoIdField;
            }
            set
            {
                if ((this.AutoIdField.Equals(value) != true))
                {
                    this.AutoIdField = value;
                    this.RaisePropertyChanged("AutoId");
                }
            }
        }

        [DataMember]
        public string CardNo
        {
            get
            {
                return this.CardNoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CardNoField, value) != true))
                {
                    this.CardNoField = value;
                    this.RaisePropertyChanged("CardNo");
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
                if ((object.ReferenceEquals(this.AreaNameField, value) != true))
                {
                    this.AreaNameField = value;
                    this.RaisePropertyChanged("AreaName");
                }
            }
        }

        [DataMember]
        public int ChargeYears
        {
            get
            {
                return this.ChargeYearsField;
            }
            set
            {
                if ((this.ChargeYearsField.Equals(value) != true))
                {
                    this.ChargeYearsField = value;
                    this.RaisePropertyChanged("ChargeYears");
                }
            }
        }

        [DataMember]
        public DateTime? ExpireDate
        {
            get
            {
                return this.ExpireDateField;
            }
            set
            {
                if ((this.ExpireDateField.Equals(value) != true))
                {
                    this.ExpireDateField = value;
                    this.RaisePropertyChanged("ExpireDate");
                }
            }
        }

        [DataMember]
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember]
        public string Statuses
        {
            get
            {
                return this.StatusesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StatusesField, value) != true))
                {
                    this.StatusesField = value;
                    this.RaisePropertyChanged("Statuses");
                }
            }
        }

        [DataMember]
        public DateTime? UpdateDate
        {
            get
            {
                return this.UpdateDateField;
            }
            set
            {
                if ((this.UpdateDateField.Equals(value) != true))
                {
                    this.UpdateDateField = value;
                    this.RaisePropertyChanged("UpdateDate");
                }
            }
        }
    }
}
