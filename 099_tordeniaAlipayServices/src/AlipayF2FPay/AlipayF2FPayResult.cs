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
                    // Only code "10000" counts as paid. Code "20000" is UNKNOWN, as in the
                    // query result; any other code is FAILED.
                    if (response.Code == "10000")
                    {
                        return ResultEnum.SUCCESS;
                    }
                    else if (response.Code == "20000")
                        return ResultEnum.UNKNOWN;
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
