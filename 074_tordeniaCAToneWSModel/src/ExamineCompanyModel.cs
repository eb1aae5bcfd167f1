using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// 审核企业信息表实体
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [Serializable()]
    [DataContract(Name = "ExamineCompanyModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.Company")]
    public class ExamineCompanyModel : tordenia.CATone.WSModel.ResultData
    {

        [OptionalField()]
        private string AbbrCodeField;

        [OptionalField()]
        private long AutoIDField;

        [OptionalField()]
        private string CompanyLicenceField;

        [OptionalField()]
        private string CompanyOwnerField;

        [OptionalField()]
        private string ContactPersonField;

        [OptionalField()]
        private string EcoTypeField;

        [OptionalField()]
        private string FullNameField;

        [OptionalField()]
        private string InswayField;

        [OptionalField()]
        private string LegalRepresentativeField;

        [OptionalField()]
        private string OtherIDField;

        [OptionalField()]
        private string PhoneNoField;

        [OptionalField()]
        private string RegisteredCountyField;

        [OptionalField()]
        private string RegisteredMoneyField;

        [OptionalField()]
        private int RoomIDField;

        [OptionalField()]
        private string TradeTypeField;

        [OptionalField()]
        private string UnitNumberField;

        [DataMember()]
        public string AbbrCode
        {
            get
            {
                return this.AbbrCodeField;
            }
            set
            {
                this.AbbrCodeField = value;
            }
        }

        [DataMember()]
        public long AutoID
        {
            get
            {
                return this.AutoIDField;
            }
            set
            {
                this.AutoIDField = value;
            }
        }

        [DataMember()]
        public string CompanyLicence
        {
            get
            {
                return this.CompanyLicenceField;
            }
            set
            {
                this.CompanyLicenceField = value;
            }
        }

        [DataMember()]
        public string CompanyOwner
        {
            get
            {
                return this.CompanyOwnerField;
            }
            set
            {
                this.CompanyOwnerField = value;
            }
        }

        [DataMember()]
        public string ContactPerson
        {
            get
            {
                return this.ContactPersonField;
            }
            set
            {
                this.ContactPersonField = value;
            }
        }

        [DataMember()]
        public string EcoType
        {
            get
            {
                return this.EcoTypeField;
            }
            set
            {
                this.EcoTypeField = value;
            }
        }

        [DataMember()]
        public string FullName
        {
            get
            {
                return this.FullNameField;
            }
            set
            {
                this.FullNameField = value;
            }
        }

        [DataMember()]
        public string Insway
        {
            get
            {
                return this.InswayField;
            }
            set
            {
                this.InswayField = value;
            }
        }

        [DataMember()]
        public string LegalRepresentative
        {
            get
            {
                return this.LegalRepresentativeField;
            }
            set
            {
                this.LegalRepresentativeField = value;
            }
        }

        [DataMember()]
        public string OtherID
        {
            get
            {
                return this.OtherIDField;
            }
            set
            {
                this.OtherIDField = value;
            }
        }

        [DataMember()]
        public string PhoneNo
        {
            get
            {
                return this.PhoneNoField;
            }
            set
            {
                this.PhoneNoField = value;
            }
        }

        [DataMember()]
        public string RegisteredCounty
        {
            get
            {
                return this.RegisteredCountyField;
            }
            set
            {
                this.RegisteredCountyField = value;
            }
        }

        [DataMember()]
        public string RegisteredMoney
        {
            get
            {
                return this.RegisteredMoneyField;
            }
            set
            {
                this.RegisteredMoneyField = value;
            }
        }

        [DataMember()]
        public int RoomID
        {
            get
            {
                return this.RoomIDField;
            }
            set
            {
                this.RoomIDField = value;
            }
        }

        [DataMember()]
        public string TradeType
        {
            get
            {
                return this.TradeTypeField;
            }
            set
            {
                this.TradeTypeField = value;
            }
        }

        [DataMember()]
        public string UnitNumber
        {
            get
            {
                return this.UnitNumberField;
            }
            set
            {
                this.UnitNumberField = value;
            }
        }
    }
}
