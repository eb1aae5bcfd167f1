/*
 * Builds a pay response from a query result by sorting it into three outcomes, each with its own
 * ErrCode, Result and ErrMsg. Only the paid outcome fills OrderId and Amount, and TraceId and Sign
 * are never set here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [DataContract]
    public class CcbNoPswPayResponse : CcbNoPswResponse
    {
        private string _result;
        private string _orderId;
        private string _amount;

        [DataMember(Name = "RESULT")]
        public string Result { get => _result; set => _result = value; }

        [DataMember(Name = "ORDERID")]
        public string OrderId { get => _orderId; set => _orderId = value; }

        [DataMember(Name = "AMOUNT")]
        public string Amount { get => _amount; set => _amount = value; }

        public static CcbNoPswPayResponse From(CcbOutreachQueryResponse queryResult)
        {
            //无感的支付结果和外联平台的查询结果是一致的，需要做一下转换
            CcbNoPswPayResponse rtv = new CcbNoPswPayResponse();
            // The paid outcome needs the code "000000", a non-null Body.List and OrderStatus 1.
            // For example, a PaymentMoney of 12.5 becomes the Amount "12.50" through the F2
            // format. Body must not be null whenever ErrCode is "000000".
            if(queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus == 1)
            {
                rtv.ErrCode = "";
                rtv.Result = "Y";
                rtv.ErrMsg = "支付成功";
                rtv.OrderId = queryResult.Body.List.OrderNo;
                rtv.Amount = queryResult.Body.List.PaymentMoney.ToString("F2");
            }
            else if (queryResult.ErrCode == "000000" && queryResult.Body.List != null && queryResult.Body.List.OrderStatus != 1)
            {
                rtv.ErrCode = "U";
                rtv.Result = "U";
                rtv.ErrMsg = "不确定是否支付成功，需要人工干预";
            }
            else
            {
                // A non-success reply keeps its own code. The success code with a null List
                // becomes "N".
                rtv.ErrCode = queryResult.ErrCode == "000000" ? "N": queryResult.ErrCode;
                rtv.Result = "N";
                rtv.ErrMsg = "支付失败";
            }

            return rtv;
        }
    }
}
