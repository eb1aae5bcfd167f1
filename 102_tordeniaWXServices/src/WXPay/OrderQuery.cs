/*
 * Queries a pay order's status, logs the full XML reply and returns the result as a printable
 * string.
 */
namespace tordenia.WXServices.WXPay
{
    using tordenia.Util;
    using System.Runtime.CompilerServices;

    public class OrderQuery
    {
        public static string Run(WXMerchantInfo merchantInfo, string transaction_id, string out_trade_no)
        {
            Logger.GetRoot().Info("OrderQuery is processing...");
            WxPayData inputObj = new WxPayData();
            // transaction_id wins: out_trade_no is sent only when transaction_id is null or empty,
            // even if both are given.
            if (!string.IsNullOrEmpty(transaction_id))
            {
                inputObj.SetValue("transaction_id", transaction_id);
            }
            else
            {
                inputObj.SetValue("out_trade_no", out_trade_no);
            }
            WxPayData queryResult = WxPayApi.OrderQuery(merchantInfo, inputObj, 6);
            Logger.GetRoot().Info("OrderQuery process complete, result : " + queryResult.ToXml());
            return queryResult.ToPrintStr();
        }
    }
}
