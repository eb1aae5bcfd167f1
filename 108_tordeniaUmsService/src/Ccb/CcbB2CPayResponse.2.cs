/*
 * Converts two CCB replies, a payment-result query and a payment void, into the response returned
 * for a scanned payment, using the Result codes Y, N and U. Both From methods create a fresh
 * object and set only the fields their case needs. The properties carry the wire names through
 * data-contract attributes.
 */
using System.Collections.Generic;
using tordenia.UmsService.Ccb;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [DataContract]
    public class CcbB2CPayResponse : CcbB2CResponse
    {
        [DataMember(Name = "AMOUNT")]
        public string Amount { get; set; }
  
        [DataMember(Name = "QRCODETYPE")]
        public string QrcodeType { get; set; }
    
        [DataMember(Name = "WAITTIME")]
        public string WaitTime { get; set; }
    
        [DataMember(Name = "TRACEID")]
        public string TraceId { get; set; }

        /// <summary>
        /// 根据建行的查询支付结果返回，生成被扫支付的返回对象
        /// </summary>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static CcbB2CPayResponse From(CcbOutreachQueryResponse queryResult)
        {
            CcbB2CPayResponse response = new CcbB2CPayResponse();
            // Success needs all three conditions: ErrCode 000000, a non-null Body.List and
            // OrderStatus 1.
            if(queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus == 1)
            {
                response.ErrCode = "";
                response.Result = "Y";
                response.ErrMsg = "支付成功";
                response.OrderId = queryResult.Body.List.OrderNo;
                // PaymentMoney is formatted with two decimals in the current culture, e.g. 12.5
                // becomes 12.50.
                response.Amount = queryResult.Body.List.PaymentMoney.ToString("F2");
            }
            else if(queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus != 1)
            {
                // A successful query with any other order status is reported as unknown (U), not
                // as a failure.
                response.ErrCode = "U";
                response.Result = "U";
                response.ErrMsg = "不确定是否支付成功，需要人工干预";
            }
            else
            {
                // When the query succeeded but List was null, ErrCode becomes N; otherwise the
                // bank's own error code is passed through.
                response.ErrCode = queryResult.ErrCode == "000000" ? "N" : queryResult.ErrCode;
                response.Result = "N";
                response.ErrMsg = "支付失败";
            }

            return response;
        }

        /// <summary>
        /// 根据建行撤销返回，生成被扫交易的支付返回对象
        /// </summary>
        /// <param name="queryResult"></param>
        /// <returns></returns>
        public static CcbB2CPayResponse From(CcbB2CVoidPaymentResponse queryResult)
        {
            CcbB2CPayResponse response = new CcbB2CPayResponse();
            // Result is copied first; any value other than U, N or Y leaves ErrCode and ErrMsg
            // unset.
            response.Result = queryResult.Result;
            if (queryResult.Result == "U")
            {
                response.ErrCode = "U";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，无法确定交易是否撤销成功。", queryResult.OrderId);
            }
            else if(queryResult.Result == "N")
            {
                response.ErrCode = "N";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，交易无法撤销。", queryResult.OrderId);
            }
            else if(queryResult.Result == "Y")
            {
                response.ErrCode = "Y";
                // A successful void (Y) still means the payment did not go through, so Result is
                // set to N while ErrCode keeps Y.
                response.Result = "N";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，交易已撤销。", queryResult.OrderId);
            }

            return response;
        }
    }
}
