using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// 车辆出场付款详情数据模型
    /// </summary>
    [DataContract]
    public class CarOutPayDetailModel
    {
        /// <summary>
        /// The DataMember names below set the JSON field names, so renaming a property does not
        /// change the wire format, but renaming a Name does.
        /// </summary>
        private int _payType;
        /// <summary>
        /// The amount is kept as a string and passed through exactly as received, with no numeric
        /// parsing here.
        /// </summary>
        private string _payAmount;
        private string _cardNo;
        private string _preSaleNo;

        /// <summary>
        /// 付款方式
        /// </summary>
        [DataMember(Name = "paymodeId")]
        public int PayType
        {
            get { return _payType; }
            set { _payType = value; }
        }

        /// <summary>
        /// 付款金额
        /// </summary>
        [DataMember(Name = "payAmount")]
        public string PayAmount
        {
            get { return _payAmount; }
            set { _payAmount = value; }
        }

        /// <summary>
        /// 卡片编码
        /// </summary>
        [DataMember(Name = "cardNo")]
        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        /// <summary>
        /// 交易流水号
        /// </summary>
        [DataMember(Name = "preSaleNo")]
        public string PreSaleNo
        {
            get { return _preSaleNo; }
            set { _preSaleNo = value; }
        }
    }
}
