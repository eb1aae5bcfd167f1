/*
 * Describes one order transfer record as a data contract: amount, area, bar code, order number,
 * trade time, an optional transfer time, a settlement rate and fee, and a transferred flag. Stored
 * properties call RaisePropertyChanged only when the new value differs from the old. A derived
 * TradeTimeStr2 member renders TradeTime as text for the serialized output.
 */
namespace tordenia.CATone.WSModel
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable, GeneratedCode("System.Runtime.Serialization", "4.0.0.0"), DataContract(Name="TransferOrderModel", Namespace="http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order"), DebuggerStepThrough]
    public class TransferOrderModel : ResultData
    {
        [OptionalField]
        private decimal AmountField;
        [OptionalField]
        private int AreaIDField;
        [OptionalField]
        private string BarCodeField;
        [OptionalField]
        private bool HasTransferedField;
        [OptionalField]
        private string OrderNoField;
        [OptionalField]
        private DateTime TradeTimeField;
        [OptionalField]
        private DateTime? TransferTimeField;
   
        /// <summary>
        /// SettlementRate and SettlementFee are stored independently. Nothing here computes the fee
        /// from Amount and the rate, so the three values can disagree.
        /// </summary>
        [OptionalField]
        private decimal SettlementRateField;
        [OptionalField]
        private decimal SettlementFeeField;
        [DataMember]
        public decimal Amount
        {
            get
            {
                return this.AmountField;
            }
            set
            {
                // decimal.Equals compares value, not scale. Changing Amount from 10 to 10.00
                // raises nothing, and the stored value keeps its old scale, which shows when it is
                // formatted.
                if (!this.AmountField.Equals(value))
                {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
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
                if (!this.AreaIDField.Equals(value))
                {
                    this.AreaIDField = value;
                    this.RaisePropertyChanged("AreaID");
                }
            }
        }

        [DataMember]
        public string BarCode
        {
            get
            {
                return this.BarCodeField;
            }
            set
            {
                if (!object.ReferenceEquals(this.BarCodeField, value))
                {
                    this.BarCodeField = value;
                    this.RaisePropertyChanged("BarCode");
                }
            }
        }

        /// <summary>
        /// HasTransfered and TransferTime are separate fields; setting one does not update the
        /// other.
        /// </summary>
        [DataMember]
        public bool HasTransfered
        {
            get
            {
                return this.HasTransferedField;
            }
            set
            {
                if (!this.HasTransferedField.Equals(value))
                {
                    this.HasTransferedField = value;
                    this.RaisePropertyChanged("HasTransfered");
                }
            }
        }

        [DataMember]
        public string OrderNo
        {
            get
            {
                return this.OrderNoField;
            }
            set
            {
                if (!object.ReferenceEquals(this.OrderNoField, value))
                {
                    this.OrderNoField = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }

        [DataMember]
        public DateTime TradeTime
        {
            get
            {
                return this.TradeTimeField;
            }
            set
            {
                if (!this.TradeTimeField.Equals(value))
                {
                    this.TradeTimeField = value;
                    this.RaisePropertyChanged("TradeTime");
                }
            }
        }

        [DataMember]
        public DateTime? TransferTime
        {
            get
            {
                return this.TransferTimeField;
            }
            set
            {
                // Nullable equality treats null as equal only to null. Clearing a set TransferTime
                // to null raises a notification, while null over null does not.
                if (!this.TransferTimeField.Equals(value))
                {
                    this.TransferTimeField = value;
                    this.RaisePropertyChanged("TransferTime");
                }
            }
        }

    
        [DataMember]
        public decimal SettlementRate
        {
            get
            {
                return this.SettlementRateField;
            }
            set
            {
                if (!this.SettlementRateField.Equals(value))
                {
                    this.SettlementRateField = value;
                    this.RaisePropertyChanged("SettlementRate");
                }
            }
        }

        [DataMember]
        public decimal SettlementFee
        {
            get
            {
                return this.SettlementFeeField;
            }
            set
            {
                if (!this.SettlementFeeField.Equals(value))
                {
                    this.SettlementFeeField = value;
                    this.RaisePropertyChanged("SettlementFee");
                }
            }
        }

        /// <summary>
        /// TradeTimeStr2 has no backing field. Each read formats the current TradeTime, so its
        /// serialized value follows TradeTime.
        /// </summary>
        [DataMember]
        public string TradeTimeStr2
        {
            get
            {
                // HH gives a 24-hour clock, so 2 PM prints as 14. An unset TradeTime formats as
                // DateTime.MinValue, and each ':' is replaced by the current culture's time
                // separator.
                return TradeTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // The data contract serializer needs a setter on data members, so an empty one is
            // provided. Values arriving on deserialization are discarded, and the getter keeps
            // deriving from TradeTime.
            set
            { }
        }
    }
}
