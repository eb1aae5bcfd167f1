/*
 * Result data holding a list of transfer orders and three amount totals, each serialized under its
 * own property name because no DataMember Name is given.
 */
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    [DataContract]
    public class TransferOrderSearchModel : ResultData
    {
        [DataMember]
        public System.Collections.Generic.List<TransferOrderModel> OrderList { get; set; }

        [DataMember]
        public decimal TotalAmount { get; set; }

        [DataMember]
        public decimal TotalSettlementFee { get; set; }

        [DataMember]
        public decimal TransferedAmount { get; set; }
    }

}
