using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.CATone.WSModel
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TransferOrderSearchModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    public class TransferOrderSearchModel : ResultData
    {
        [OptionalField]
        private TransferOrderModel[] OrderListField;
        [OptionalField]
        private decimal TotalAmountField;
        [OptionalField]
        private decimal TransferedAmountField;
        [OptionalField]
        private decimal TotalSettlementFeeField;

        [DataMember]
        public TransferOrderModel[] OrderList
        {
            get
            {
                return this.OrderListField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrderListField, value) != true))
                {
                    this.OrderListField = value;
                    this.RaisePropertyChanged("OrderList");
                }
            }
        }
        [DataMember]
        /// <summary>
        /// 当前查询总金额
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                return this.TotalAmountField;
            }
            set
            {
                if ((this.TotalAmountField.Equals(value) != true))
                {
                    this.TotalAmountField = value;
                    this.RaisePropertyChanged("TotalAmount");
                }
            }
        }
        [DataMember]
        /// <summary>
        /// 已经收款总金额
        /// </summary>
        public decimal TransferedAmount
        {
            get
            {
                return this.TransferedAmountField;
            }
            set
            {
                if ((this.TransferedAmountField.Equals(value) != true))
                {
                    this.TransferedAmountField = value;
                    this.RaisePropertyChanged("TransferedAmount");
                }
            }
        }
        [DataMember]
        /// <summary>
        /// 已经入账总金额
        /// </summary>
        public decimal TotalSettlementFee
        {
            get
            {
                return this.TotalSettlementFeeField;
            }
            set
            {
                if ((this.TotalSettlementFeeField.Equals(value) != true))
                {
                    this.TotalSettlementFeeField = value;
                    this.RaisePropertyChanged("TotalSettlementFee");
                }
            }
        }
    }
}
