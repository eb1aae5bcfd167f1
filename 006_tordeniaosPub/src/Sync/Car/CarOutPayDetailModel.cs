/*
 * Describes one payment made when a car leaves, as a data contract whose serialized key names come
 * from the DataMember attributes rather than from the property names.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// 出场付款详细信息
    /// </summary>
    [DataContract]
    public class CarOutPayDetailModel
    {
        /// <summary>
        /// 支付类型
        /// </summary>
        [DataMember(Name = "paymodeId")]
        public int PayType
        {
            // Filled from the key paymodeId, not PayType, and stays 0 when that key is missing
            // from the incoming data.
            get { return _payType; }
            set { _payType = value; }
        }
        private int _payType;

        /// <summary>
        /// 支付金额
        /// </summary>
        [DataMember(Name = "payAmount")]
        public string PayAmount
        {
            // The amount is kept as a string, so no numeric parsing or range check happens in this
            // model.
            get { return _payAmount; }
            set { _payAmount = value; }
        }
        private string _payAmount;

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "cardNo")]
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }
        private string _cardNo;

        /// <summary>
        /// 预售券流水号
        /// </summary>
        [DataMember(Name = "preSaleNo")]
        public string PreSaleNo
        {
            get { return _preSaleNo; }
            set { _preSaleNo = value; }
        }
        private string _preSaleNo;
    }
}
