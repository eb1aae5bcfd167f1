using tordenia.os.Park.Area;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    public class InvoicePlatformNuoNuoSdk : InvoicePlatform
    {
        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="invoiceService">发票服务</param>
        /// <param name="areaParams">地域参数</param>
        /// <param name="einvoice">发票信息</param>
        /// <returns>
        /// 【成功时】ErrCode:0
        /// 【开具中】ErrCode:513,ErrMsg:提示信息
        /// 【失败时】ErrCode:1,ErrMsg:出错提示信息
        /// </returns>
        public override ResResult OpenEInvoice(InvoiceService invoiceService, AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            // Every account check runs before anything is saved, so a misconfigured area never
            // leaves a stored invoice behind.
            if (areaParams.EInvoiceAccount == null)
            {
                return new ResResult(1, "未设置电子发票平台的账号信息");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
            {
                return new ResResult(1, "未设置电子发票平台的消方税号");
            }
            // The two address fields are required only when SpecificFactor equals 1.
            if (areaParams.EInvoiceAccount.SpecificFactor == 1)
            {
                if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.RealPropertyAddress))
                {
                    return new ResResult(1, "未设置电子发票平台的不动产地址");
                }
                if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.DetailAddress))
                {
                    return new ResResult(1, "未设置电子发票平台的详细地址");
                }
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Kpr))
            {
                return new ResResult(1, "未设置电子发票平台的开票人");
            }

            var resResult = new ResResult();
            // Buyer checks run after InitInvoice because it may fill or replace the invoice fields
            // tested below.
            einvoice = InitInvoice(areaParams, einvoice);

            if (string.IsNullOrEmpty(einvoice.Gfmc))
            {
                return new ResResult(1, "纳税人名称不能为空");
            }
            if (string.IsNullOrEmpty(einvoice.Email) && string.IsNullOrEmpty(einvoice.Phone))
            {
                return new ResResult(1, "邮箱地址和手机号必须输入一项");
            }
            if (!string.IsNullOrEmpty(einvoice.Email))
            {
                if (!Mail.ValidateEmail(einvoice.Email))
                {
                    return new ResResult(1, "邮箱地址格式不正确");
                }
            }
            // When the combined bank field is present, both split parts must be non-empty,
            // otherwise the input is rejected.
            if (!string.IsNullOrEmpty(einvoice.Gfyhmczh))
            {
                if (string.IsNullOrEmpty(einvoice.Gfyhmc) || string.IsNullOrEmpty(einvoice.Gfyhzh))
                {
                    return new ResResult(1, "开户行和银行账号需要以逗号或空格分隔");
                }
            }
            try
            {
                // Saved with status 9 before the platform call, so a record exists even if the
                // call or polling fails.
                einvoice.Status = 9;
                resResult = invoiceService.AddEInvoice(einvoice);
                if (resResult.ErrCode != 0)
                {
                    return resResult;
                }
                // A nonzero result from AddEInvoice returns early and skips AfterOpenEInvoice.
                NuoNuoSdkService nuoNuoSdkService = ObjectFactory.GetService<NuoNuoSdkService>();
                var nuonuoOpenResponse = nuoNuoSdkService.OpenEInvoice(
                    NuoNuoSdkUtil.ConvertToEInvoiceOpenRequest(einvoice, areaParams.EInvoiceAccount),
                    areaParams.EInvoiceAccount.AppKey,
                    areaParams.EInvoiceAccount.AppSecret,
                    areaParams.EInvoiceAccount.AccessToken);

                // Success needs both code E0000 and a non-blank serial number; Result is
                // dereferenced here, so a null Result throws into the catch.
                if (nuonuoOpenResponse.Code == "E0000" && !string.IsNullOrWhiteSpace(nuonuoOpenResponse.Result.InvoiceSerialNum))
                {
                    List<string> serialNos = new List<string>();
                    serialNos.Add(nuonuoOpenResponse.Result.InvoiceSerialNum);

                    NuoNuoSdkQueryRequest queryRequest = new NuoNuoSdkQueryRequest
                    {
                        SerialNos = serialNos,
                        IsOfferInvoiceDetail = "0",
                    };

                    // Defaults of 3 polls at 2 apart; a configured value overrides each only when
                    // it is greater than zero.
                    int collectCount = 3;
                    int collectInterval = 2;

                    if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
                    {
                        collectCount = areaParams.EInvoiceAccount.EInvoicePollingTimes;
                    }

                    if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
                    {
                        collectInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
                    }

                    NuoNuoSdkQueryResponse queryResponse = nuoNuoSdkService.QueryEinvoice(
                        queryRequest,
                        areaParams.EInvoiceAccount.AppKey,
                        areaParams.EInvoiceAccount.AppSecret,
                        areaParams.EInvoiceAccount.AccessToken,
                        areaParams.EInvoiceAccount.Account,
                        collectCount,
                        collectInterval);

                    // This may change einvoice.Status from the query result, which the branches
                    // below read.
                    NuoNuoSdkUtil.GetEInvoiceOpenResponse(queryResponse, einvoice);

                    //开具中
                    if (queryResponse != null && queryResponse.Code == "E0000" && einvoice.Status == 9)
                    {
                        einvoice.Status = 2;
                        resResult.ErrCode = 513;
                        resResult.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
                    }
                    else if (einvoice.Status != 1 && einvoice.Status != 2)
                    {
                        resResult.ErrCode = 1;
                        resResult.ErrMsg = nuonuoOpenResponse.Describe;
                    }
                }
                else
                {
                    resResult.ErrCode = 1;
                    resResult.ErrMsg = nuonuoOpenResponse.Describe;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into code 1 so AfterOpenEInvoice still runs with the
                // failed result.
                resResult.ErrCode = 1;
                resResult.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：", einvoice.EInvoiceNo), ex);
            }
            // Runs on every path after the save, success, pending, failure or exception, receiving
            // the final status and result.
            invoiceService.AfterOpenEInvoice(einvoice, areaParams, resResult);
            return resResult;
        }
    }
}
