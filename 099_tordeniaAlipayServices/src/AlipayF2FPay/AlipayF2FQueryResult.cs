/*
 * Works out whether a face-to-face trade query succeeded. It turns the Alipay trade query response
 * kept in the response property into a ResultEnum through the Status getter. The getter reads the
 * response again on every call and stores no result.
 */
using System;
using System.Web;
using Aop.Api.Response;

namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 当面付交易查询结果
    /// </summary>
    public class AlipayF2FQueryResult
    {
        public AlipayF2FQueryResult()
        {
        }
        private AlipayTradeQueryResponse _response;

        public AlipayTradeQueryResponse response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        ///判断交易状态
        /// </summary>
        public ResultEnum Status
        {
            get
            {
                if (response != null)
                {
                    // SUCCESS needs both code 10000 and a trade status of TRADE_SUCCESS or
                    // TRADE_FINISHED. Code 10000 with any other trade status falls through to the
                    // final branch and reads as FAILED.
                    if (response.Code == "10000" &&
                        (response.TradeStatus.Equals("TRADE_SUCCESS") || response.TradeStatus.Equals("TRADE_FINISHED")))
                    {
                        return ResultEnum.SUCCESS;
                    }
                    else if (response.Code == "20000")
                    {
                        return ResultEnum.UNKNOWN;
                    }
                    else
                        return ResultEnum.FAILED;
                }
                else
                {
                    // A query result with no response set yet counts as UNKNOWN, not FAILED.
                    return ResultEnum.UNKNOWN;
                }
            }
        }

    }
}
