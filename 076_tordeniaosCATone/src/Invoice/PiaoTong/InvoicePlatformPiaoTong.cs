/*
 * Issues an electronic invoice through the PiaoTong platform for one area's account. It checks the
 * account, fills and numbers the invoice, and validates the buyer fields. It then saves the record
 * with status 9 and sends the open request. On a "0000" reply it polls the invoice query and
 * copies the result back into the invoice. Errors become a ResResult, and code 516 is treated as
 * "still being issued". AfterOpenEInvoice runs only once the record has been saved and the remote
 * call attempted.
 */
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.CATone.Invoice.PiaoTong;
using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    public class InvoicePlatformPiaoTong : InvoicePlatform
    {
        public override ResResult OpenEInvoice(InvoiceService invoiceService, AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            // These early returns give error code 1 without saving anything or calling
            // AfterOpenEInvoice.
            if (areaParams.EInvoiceAccount == null)
                return new ResResult(1, "未设置电子发票平台的账号信息");

            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
                return new ResResult(1, "未设置电子发票平台的销方税号");

            ResResult result = new ResResult();

            // InitInvoice may return a different object, so all later steps, including the save,
            // use the returned one.
            einvoice = InitInvoice(areaParams, einvoice);
            //生成订单号
            einvoice.EInvoiceNo = PiaoTongUtil.GenerateInvoiceSerialNo(areaParams.EInvoiceAccount.AppPre);

            if (string.IsNullOrEmpty(einvoice.Gfmc))
                return new ResResult(1, "纳税人名称不能为空");

            if (string.IsNullOrEmpty(einvoice.Email) && string.IsNullOrEmpty(einvoice.Phone))
                return new ResResult(1, "邮箱地址和手机号必须输入一项");

            if (!string.IsNullOrEmpty(einvoice.Email) && !Mail.ValidateEmail(einvoice.Email))
                return new ResResult(1, "邮箱地址格式不正确");

            // A combined bank field that could not be split into name and account is rejected.
            if (!string.IsNullOrEmpty(einvoice.Gfyhmczh) && (string.IsNullOrEmpty(einvoice.Gfyhmc) || string.IsNullOrEmpty(einvoice.Gfyhzh)))
                return new ResResult(1, "开户行和银行账号需要以逗号或空格分隔");

            try
            {
                // The record is stored before the remote call, so a failure later leaves a saved
                // row that AfterOpenEInvoice must settle.
                einvoice.Status = 9;
                result = invoiceService.AddEInvoice(einvoice);

                // A failed save returns at once and skips both the remote call and
                // AfterOpenEInvoice.
                if (result.ErrCode != 0) return result;

                PiaoTongService pts = ObjectFactory.GetService<PiaoTongService>();

                PiaoTongResponse res = pts.OpenEInvoice(PiaoTongUtil.ConvertToEInvoiceOpenRequest(einvoice, areaParams.EInvoiceAccount), areaParams.EInvoiceAccount.Password, areaParams.EInvoiceAccount.PublicKey, areaParams.EInvoiceAccount.PrivateKey);

                if (res.Code == "0000")
                {
                    PiaoTongRequest req = new PiaoTongRequest(areaParams.EInvoiceAccount.Account, PiaoTongUtil.GenerateSerialNo(areaParams.EInvoiceAccount.AppPre));

                    req.Data = new PiaoTongEInvoiceQueryRequestData()
                    {
                        SalerTaxNum = einvoice.Xfnsrsbh,
                        OrderNo = einvoice.EInvoiceNo
                    };

                    // The defaults are 3 polls, 2 apart; only a positive account value overrides
                    // them, so a configured 0 keeps 3.
                    int pollingTimes = 3, pollingInterval = 2;

                    if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
                    {
                        pollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                    }

                    if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
                    {
                        pollingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
                    }

                    PiaoTongResponse res1 = pts.QueryEinvoice(req, areaParams.EInvoiceAccount.Password, areaParams.EInvoiceAccount.PublicKey, areaParams.EInvoiceAccount.PrivateKey, pollingTimes, pollingInterval);

                    // The query result is written into einvoice, which AfterOpenEInvoice then
                    // receives.
                    PiaoTongUtil.GetEInvoiceQueryResponse(res1, einvoice, areaParams.EInvoiceAccount.Password);

                }
                else
                {
                    result.ErrCode = 1;
                    result.ErrMsg = res.Msg;
                }
            }
            catch (CAException cae)
            {
                Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：{1}", einvoice.EInvoiceNo, cae.Message));
                // Code 516 is not reported as a failure. The invoice is marked status 2 and the
                // caller gets 513 with a "wait for email" message.
                if (cae.Code == 516)
                {
                    einvoice.Status = 2;
                    result.ErrCode = 513;
                    result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                }
                else
                    result = cae.ToResResult();
            }
            catch (System.Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：", einvoice.EInvoiceNo), e);
            }
            // Runs on success and on every caught error once the try block has been entered.
            invoiceService.AfterOpenEInvoice(einvoice, areaParams, result);
            return result;
        }
    }
}
