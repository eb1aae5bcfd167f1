using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "ParkBaseParamsModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Area")]
    [DebuggerStepThrough]
    public class ParkBaseParamsModel : ResultData
    {
        [OptionalField]
        private string BusinessHoursField;
        [OptionalField]
        private int FreeLeaveMinutesField;
        [OptionalField]
        private int FreeMinutesField;
        [OptionalField]
        private int HourChargedField;
        [OptionalField]
        private string ParkPriceRuleField;
        [OptionalField]
        private string InvoiceOnlyForCurrentMonthField;
        [OptionalField]
        private string EinvoiceExpirationDataField;
        [OptionalField]
        private int MCardExtensionMaxMonthsField;
        [OptionalField]
        private int RestrictDaysToMCardExpirationField;
        [OptionalField]
        private string MaxEInvoinceOpenAmountField;
        [OptionalField]
        private string MaxOrderQtyInEveryEInvoinceField;
        [OptionalField]
        private string MCarChargeWithoutTempFeeField;

        [DataMember]
        public string BusinessHours
        {
            get { return BusinessHoursField; }
            set
            {
                if ((object.ReferenceEquals(BusinessHoursField, value) != true))
                {
                    this.BusinessHoursField = value;
                    this.RaisePropertyChanged("BusinessHours");
                }
            }
        }

        [DataMember]
        public int FreeLeaveMinutes
        {
            get { return FreeLeaveMinutesField; }
            set
            {
                if ((FreeLeaveMinutesField.Equals(value) != true))
                {
                    this.FreeLeaveMinutesField = value;
                    this.RaisePropertyChanged("FreeLeaveMinutes");
                }
            }
        }

        [DataMember]
        public int FreeMinutes
        {
            get
            {
                return this.FreeMinutesField;
            }
            set
            {
                if ((this.FreeMinutesField.Equals(value) != true))
                {
                    this.FreeMinutesField = value;
                    this.RaisePropertyChanged("FreeMinutes");
                }
            }
        }

        [DataMember]
        public int HourCharged
        {
            get
            {
                return this.HourChargedField;
            }
            set
            {
                if ((this.HourChargedField.Equals(value) != true))
                {
                    this.HourChargedField = value;
                    this.RaisePropertyChanged("HourCharged");
                }
            }
        }

        [DataMember]
        public string ParkPriceRule
        {
            get
            {
                return this.ParkPriceRuleField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ParkPriceRuleField, value) != true))
                {
                    this.ParkPriceRuleField = value;
                    this.RaisePropertyChanged("ParkPriceRule");
                }
            }
        }
        [DataMember]
        public string InvoiceOnlyForCurrentMonth
        {
            get
            {
                return this.InvoiceOnlyForCurrentMonthField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InvoiceOnlyForCurrentMonthField, value) != true))
                {
                    this.InvoiceOnlyForCurrentMonthField = value;
                    this.RaisePropertyChanged("InvoiceOnlyForCurrentMonth");
                }
            }
        }

        [DataMember]
        public string EinvoiceExpirationData
        {
            get
            {
                return this.EinvoiceExpirationDataField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EinvoiceExpirationDataField, value) != true))
                {
                    this.EinvoiceExpirationDataField = value;
                    this.RaisePropertyChanged("EinvoiceExpirationData");
                }
            }
        }

        [DataMember]
        public int MCardExtensionMaxMonths
        {
            get
            {
                return this.MCardExtensionMaxMonthsField;
            }
            set
            {
                if ((this.MCardExtensionMaxMonthsField.Equals(value) != true))
                {
                    this.MCardExtensionMaxMonthsField = value;
                    this.RaisePropertyChanged("MCardExtensionMaxMonths");
                }
            }
        }
        [DataMember]
        public int RestrictDaysToMCardExpiration
        {
            get
            {
                return this.RestrictDaysToMCardExpirationField;
            }
            set
            {
                if ((this.RestrictDaysToMCardExpirationField.Equals(value) != true))
                {
                    this.RestrictDaysToMCardExpirationField = value;
                    this.RaisePropertyChanged("RestrictDaysToMCardExpiration");
                }
            }
        }

        [DataMember]
        public string MaxEInvoinceOpenAmount
        {
            get
            {
                return this.MaxEInvoinceOpenAmountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MaxEInvoinceOpenAmountField, value) != true))
                {
                    this.MaxEInvoinceOpenAmountField = value;
                    this.RaisePropertyChanged("MaxEInvoinceOpenAmount");
                }
            }
        }

        [DataMember]
        public string MaxOrderQtyInEveryEInvoince
        {
            get
            {
                return this.MaxOrderQtyInEveryEInvoinceField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MaxOrderQtyInEveryEInvoinceField, value) != true))
                {
                    this.MaxOrderQtyInEveryEInvoinceField = value;
                    this.RaisePropertyChanged("MaxOrderQtyInEveryEInvoince");
                }
            }
        }

        [DataMember]
        public string MCarChargeWithoutTempFee
        {
            get
            {
                return this.MCarChargeWithoutTempFeeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MCarChargeWithoutTempFeeField, value) != true))
                {
                    this.MCarChargeWithoutTempFeeField = value;
                    this.RaisePropertyChanged("MCarChargeWithoutTempFee");
                }
            }
        }
    }
}
