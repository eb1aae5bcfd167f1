/*
 * Turns numeric invoice status codes into Chinese display labels through two independent tables:
 * one for e-invoice status and one for red-reversal (红冲) status. The same number means different
 * things in each table, so the caller must choose the method that matches the field being read.
 */
namespace tordenia.Util
{
    public class InvoiceUtil
    {
        /// <summary>
        /// 根据电子发票状态获取名称
        /// </summary>
        /// <param name="einvoiceStatus"></param>
        /// <returns></returns>
        public static string GetEInvoiceStatusName(int einvoiceStatus)
        {
            // Any code without a case, including 5 through 8 and negative values, returns the
            // unknown label.
            string name = "未知";

            switch (einvoiceStatus)
            {
                case 0:
                    name = "待开票";
                    break;
                case 1:
                    name = "已开票";
                    break;
                case 2:
                    name = "开票超时";
                    break;
                case 3:
                    name = "已红冲";
                    break;
                case 4:
                    name = "红冲中";
                    break;
                case 9:
                    name = "开票中";
                    break;
                case 10:
                    name = "已关闭";
                    break;
                case 11:
                    name = "已拆分";
                    break;
            }

            return name;
        }

        /// <summary>
        /// 根据红冲状态获取名称
        /// </summary>
        /// <param name="einvoiceStatus"></param>
        /// <returns></returns>
        public static string GetRedEInvoiceStatusName(int einvoiceStatus)
        {
            // Here 0 means reversal in progress, unlike the e-invoice table where 0 means awaiting
            // issue. Codes other than 0 to 2 return the unknown label.
            string name = "未知";

            switch (einvoiceStatus)
            {
                case 0:
                    name = "红冲中";
                    break;
                case 1:
                    name = "红冲成功";
                    break;
                case 2:
                    name = "红冲失败";
                    break;
            }

            return name;
        }
    }
}
