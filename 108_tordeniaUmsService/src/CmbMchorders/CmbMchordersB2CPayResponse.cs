/*
 * Holds a B2C payment result as plain string properties: merchant and order identifiers, payment
 * type, bank and third-party order id, buyer login and openId, trade state, txnAmt and dscAmt
 * amounts, promotion and discount goods details, timing fields, and error code, description and
 * response message. Each property carries a DataMember name in camelCase wire form.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.CmbMchorders
{
    [Serializable]
    public class CmbMchordersB2CPayResponse
    {
         [DataMember(Name = "merId")]
        public string MerId { get; set; }

         [DataMember(Name = "orderId")]
        public string OrderId { get; set; }

         [DataMember(Name = "errDescription")]
        public string ErrDescription { get; set; }

         [DataMember(Name = "cmbOrderId")]
        public string CmbOrderId { get; set; }

         [DataMember(Name = "payType")]
        public string PayType { get; set; }

         [DataMember(Name = "openId")]
        public string OpenId { get; set; }

         [DataMember(Name = "payBank")]
         public string PayBank { get; set; }

         [DataMember(Name = "thirdOrderId")]
         public string ThirdOrderId { get; set; }

         [DataMember(Name = "buyerLogonId")]
        public string BuyerLogonId { get; set; }

         [DataMember(Name = "tradeState")]
        public string TradeState { get; set; }

         /// <summary>
         /// Amounts stay strings, so txnAmt and dscAmt are held exactly as received with no numeric
         /// conversion or rounding.
         /// </summary>
         [DataMember(Name = "txnAmt")]
        public string TxnAmt { get; set; }

        [DataMember(Name = "dscAmt")]
        public string DscAmt { get; set; }

         [DataMember(Name = "promotionDetail")]
        public string PromotionDetail { get; set; }

         [DataMember(Name = "discountGoodsDetail")]
        public string DiscountGoodsDetail { get; set; }

         [DataMember(Name = "txnTime")]
        public string TxnTime { get; set; }

         [DataMember(Name = "endDate")]
        public string EndDate { get; set; }

         [DataMember(Name = "endTime")]
        public string EndTime { get; set; }

         /// <summary>
         /// Errors are reported through errCode, errDescription and respMsg, each an independent
         /// string with no check linking them.
         /// </summary>
         [DataMember(Name = "errCode")]
        public string ErrCode { get; set; }

         [DataMember(Name = "respMsg")]
        public string RespMsg { get; set; }
    }
}
