using System.Web;
using Aop.Api.Response;

namespace tordenia.AlipayServices.AlipayF2FPay
{
    /// <summary>
    /// 当面付支付结果
    /// </summary>
    public class AlipayF2FPayResult
    {
        /// <summary>
        /// A null response means no result was received, so Status reports UNKNOWN rather than
        /// FAILED.
        /// </summary>
        public AlipayF2FPayResult()
        {
        }
        private AlipayTradePayResponse _response;

        public AlipayTradePayResponse response
        {
            get { return _response; }
            set { _response = value; }
        }
        /// <summary>
        ///判断支付状态
        /// </summary>
        public ResultEnum Status
        {
            get
            {
                if (response != null)
                {
                    // Only code "10000" counts as paid. Any other code, including "20000", is
                    // FAILED here, unlike in the query result.
                    if (response.Code == "10000")
                    {
                        return ResultEnum.SUCCESS;
                    }
                    else
                        return ResultEnum.FAILED;
                }
                else
                {
                    return ResultEnum.UNKNOWN;
                }
            }
        }

    }
}
