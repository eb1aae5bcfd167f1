/*
 * Builds the reply to a customer-presented (B2C) payment from the outcome of a later order query
 * or a void attempt. Both factory methods reduce their input to the three-way Result "Y", "N" or
 * "U" plus an ErrCode and a Chinese message.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [DataContract]
    public class CcbB2CPayResponse : CcbB2CResponse
    {
        private string _amount;
        private string _qrCodeType;
        private string _waitTime;
        private string _traceId;

        [DataMember(Name = "AMOUNT")]
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        [DataMember(Name = "QRCODETYPE")]
        public string QrcodeType
        {
            get { return _qrCodeType; }
            set { _qrCodeType = value; }
        }

        [DataMember(Name = "WAITTIME")]
        public string WaitTime
        {
            get { return _waitTime; }
            set { _waitTime = value; }
        }

        [DataMember(Name = "TRACEID")]
        public string TraceId
        {
            get { return _traceId; }
            set { _traceId = value; }
        }

        /// <summary>
        /// Maps an order query to a payment outcome. ErrCode "000000" with a non-null List counts
        /// as a successful query, and OrderStatus 1 means paid. If ErrCode is "000000" and Body is
        /// null, the Body.List access throws. When ErrCode is anything else, short-circuiting skips
        /// Body entirely.
        /// </summary>
        public static CcbB2CPayResponse From(CcbOutreachQueryResponse queryResult)
        {
            var response = new CcbB2CPayResponse();
            if (queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus == 1)
            {
                response.ErrCode = "";
                response.Result = "Y";
                response.ErrMsg = "支付成功";
                response.OrderId = queryResult.Body.List.OrderNo;
                // "F2" keeps two decimals: a PaymentMoney of 12.5 becomes "12.50". OrderId and
                // Amount are filled only in this success branch.
                response.Amount = queryResult.Body.List.PaymentMoney.ToString("F2");
            }
            else if (queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus != 1)
            {
                response.ErrCode = "U";
                response.Result = "U";
                response.ErrMsg = "不确定是否支付成功，需要人工干预";
            }
            else
            {
                // Result is "N" in this branch. ErrCode is the query's own code when it failed. It
                // is "N" when the query succeeded but returned no List.
                response.ErrCode = queryResult.ErrCode == "000000" ? "N" : queryResult.ErrCode;
                response.Result = "N";
                response.ErrMsg = "支付失败";
            }

            return response;
        }

        /// <summary>
        /// Maps the result of voiding a failed charge. Result is copied first and then refined. A
        /// Result other than "U", "N" or "Y" leaves ErrCode and ErrMsg null.
        /// </summary>
        public static CcbB2CPayResponse From(CcbB2CVoidPaymentResponse queryResult)
        {
            var response = new CcbB2CPayResponse();
            response.Result = queryResult.Result;
            if (queryResult.Result == "U")
            {
                response.ErrCode = "U";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，无法确定交易是否撤销成功。", queryResult.OrderId);
            }
            else if (queryResult.Result == "N")
            {
                response.ErrCode = "N";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，交易无法撤销。", queryResult.OrderId);
            }
            else if (queryResult.Result == "Y")
            {
                // ErrCode "Y" records that the void went through. Result is then forced to "N"
                // because the payment itself did not succeed.
                response.ErrCode = "Y";

                response.Result = "N";
                response.ErrMsg = string.Format("订单【{0}】扣款失败，交易已撤销。", queryResult.OrderId);
            }

            return response;
        }
    }
}
