/*
 * Issues an electronic invoice through UmsEInvoiceService. It checks the area's account settings,
 * fills the invoice with InitInvoice and validates the buyer fields, then stores the invoice with
 * status 9. It sends the open request and, if the invoice is still at 9, polls the query service.
 * The final status is then mapped onto the result. Most outcomes end in AfterOpenEInvoice, but
 * validation failures, a failed save, and a confirmed issued invoice return earlier.
 */
using tordenia.os.Park;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.Invoice.Ums
{
    public class InvoicePlatformUms : InvoicePlatform
    {
        #region 电子发票

        #region 电子发票服务端接口
        /// <summary>
        /// 开具电子发票
        /// </summary>
        public override ResResult OpenEInvoice(InvoiceService invoiceService, Park.Area.AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            // Each failed check returns ErrCode 1 before anything is stored or sent.
            if (areaParams.EInvoiceAccount == null)
            {
                return new ResResult(1, "未设置电子发票平台的账号信息");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
            {
                return new ResResult(1, "未设置电子发票平台的商户号");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Password))
            {
                return new ResResult(1, "未设置电子发票平台的终端号");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsCode))
            {
                return new ResResult(1, "未设置电子发票平台的消息来源");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsName))
            {
                return new ResResult(1, "未设置电子发票平台的签名密钥");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsCode))
            {
                return new ResResult(1, "未设置电子发票平台的商品简码");
            }
            ResResult result = new ResResult();
            // The instance returned by InitInvoice replaces the argument, and the buyer checks
            // below run on the filled invoice.
            einvoice = this.InitInvoice(areaParams, einvoice);
            if (string.IsNullOrEmpty(einvoice.Gfmc))
            {
                return new ResResult(1, "纳税人名称不能为空");
            }
            if (string.IsNullOrEmpty(einvoice.Email) && string.IsNullOrEmpty(einvoice.Phone))
            {
                return new ResResult(1, "邮箱地址和手机号必须输入一项");
            }
            if (!string.IsNullOrEmpty(einvoice.Email) && !tordenia.os.Util.Mail.ValidateEmail(einvoice.Email))
            {
                return new ResResult(1, "邮箱地址格式不正确");
            }
            // When the combined bank text is given, both its split parts Gfyhmc and Gfyhzh must be
            // present.
            if (!string.IsNullOrEmpty(einvoice.Gfyhmczh) && (string.IsNullOrEmpty(einvoice.Gfyhmc) || string.IsNullOrEmpty(einvoice.Gfyhzh)))
            {
                return new ResResult(1, "开户行和银行账号需要以逗号或空格分隔");
            }
            try
            {
                // Status 9 is stored before sending, and the later checks compare against 9 to
                // tell whether the open or query response settled the invoice.
                einvoice.Status = 9;
                // A failed save returns its result directly and skips AfterOpenEInvoice.
                result = invoiceService.AddEInvoice(einvoice);
                if (result.ErrCode != 0)
                {
                    return result;
                }
                UmsEInvoiceOpenRequest request = UmsEInvoiceUtil.ConvertToEInvoiceOpenRequest(areaParams, einvoice);
                UmsEInvoiceService service = ObjectFactory.GetService<UmsEInvoiceService>();
                UmsEInvoiceResponse umsResponse = service.OpenEInvoice(areaParams.EInvoiceAccount.Password, request);
                // GetEInvoiceOpenResponse writes the response into einvoice and may change its
                // Status.
                UmsEInvoiceUtil.GetEInvoiceOpenResponse(umsResponse, einvoice);
                if (umsResponse.ErrCode == "SUCCESS" && einvoice.Status == 9)
                {
                    // Polling defaults to 3 tries at interval 2, and the account values replace
                    // these only when positive. For example, EInvoicePollingTimes 0 keeps 3 and 5
                    // gives 5.
                    int try_times = 3;
                    int try_interval = 2;
                    if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
                    {
                        try_times = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                    }
                    if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
                    {
                        try_interval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
                    }
                    UmsEInvoiceResponse umsQueryResponse = service.QueryEInvoice(umsResponse.MsgSrc, areaParams.EInvoiceAccount.Password, areaParams.EInvoiceAccount.Account, areaParams.EInvoiceAccount.TerminalCode, einvoice.EInvoiceNo, einvoice.CreateTime, try_times, try_interval);
                    UmsEInvoiceUtil.GetEInvoiceQueryResponse(umsQueryResponse, einvoice);
                }
                // Still at 9 after polling means the invoice is pending: status becomes 2 and
                // ErrCode 513. A status other than 1 reports the open response's ErrMsg. Status 1
                // reloads the stored record and returns it directly when its stored status is 1.
                // Otherwise the result from AddEInvoice is kept.
                if (umsResponse.ErrCode == "SUCCESS" && einvoice.Status == 9)
                {
                    einvoice.Status = 2;
                    result.ErrCode = 513;
                    result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                }
                else if (einvoice.Status != 1)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = umsResponse.ErrMsg;
                }
                else
                {
                    ResResult res = invoiceService.GetEInvoiceByEInvoiceNo(einvoice.EInvoiceNo);
                    if ((res.Data2 as EInvoiceModel).Status == 1)
                    {
                        return res;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes ErrCode 1 with its message and is logged with the invoice
                // number. Execution still reaches AfterOpenEInvoice.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：", einvoice.EInvoiceNo), ex);
            }
            invoiceService.AfterOpenEInvoice(einvoice, areaParams, result);
            return result;
        }
        #endregion

        #endregion
    }
}
