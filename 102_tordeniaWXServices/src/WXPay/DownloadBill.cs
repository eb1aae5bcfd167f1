/*
 * Fetches a statement for one merchant: the date and type go into a WxPayData,
 * WxPayApi.DownloadBill sends it, and the reply is logged as XML and returned in printable form.
 */
using tordenia.Util;

namespace tordenia.WXServices.WXPay
{
    /**
    * 下载对账单业务实现类
    */
    public class DownloadBill
    {
        /**
        *下载对账单
        */

        public static string Run(WXMerchantInfo merchantInfo, string bill_date, string bill_type)
        {
            Logger.GetRoot().Info("DownloadBill is processing...");

            WxPayData data = new WxPayData();
            data.SetValue("bill_date", bill_date);
            data.SetValue("bill_type", bill_type);

            // The 6 is passed unchanged to WxPayApi.DownloadBill.
            WxPayData result = WxPayApi.DownloadBill(merchantInfo, data, 6);


            Logger.GetRoot().Info("DownloadBill process complete, result : " + result.ToXml());

            return result.ToPrintStr();
        }
    }
}
