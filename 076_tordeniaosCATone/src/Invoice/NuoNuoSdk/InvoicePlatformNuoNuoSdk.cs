/*
 * Opens an electronic invoice through the NuoNuo SDK. It first checks the area's account settings
 * and the invoice fields, then saves the invoice as 开票中. It sends the request, polls the query
 * endpoint, and maps the final status into the returned result. Finally it passes everything to
 * AfterOpenEInvoice.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Invoice;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk {
	public class InvoicePlatformNuoNuoSdk : InvoicePlatform {

		#region IInvoicePlatform 成员

		public override ResResult OpenEInvoice(InvoiceService invoiceService, AreaParamsModel areaParams, EInvoiceModel einvoice) {
			if (areaParams.EInvoiceAccount == null)
				return new ResResult(1, "未设置电子发票平台的账号信息");
			if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
				return new ResResult(1, "未设置电子发票平台的销方税号");
			// Only when SpecificFactor is 1 are both address fields required.
			if (areaParams.EInvoiceAccount.SpecificFactor == 1) {
				if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.RealPropertyAddress))
					return new ResResult(1, "未设置电子发票平台的不动产地址");
				if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.DetailAddress))
					return new ResResult(1, "未设置电子发票平台的详细地址");
			}
			if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.Kpr))
				return new ResResult(1, "未设置电子发票平台的开票人");

			var result = new ResResult() ;
			// InitInvoice runs before the buyer checks, so those checks see the invoice as
			// InitInvoice returns it.
			einvoice = InitInvoice(areaParams,einvoice);

			if (string.IsNullOrEmpty(einvoice.Gfmc))
				return new ResResult(1, "纳税人名称不能为空");

			if (string.IsNullOrEmpty(einvoice.Email) && string.IsNullOrEmpty(einvoice.Phone))
				return new ResResult(1, "邮箱地址和手机号必须输入一项");

			if (!string.IsNullOrEmpty(einvoice.Email) && !Mail.ValidateEmail(einvoice.Email))
				return new ResResult(1, "邮箱地址格式不正确");

			// A combined bank field is accepted only when both the bank name and the account
			// number are also present.
			if(!string.IsNullOrEmpty(einvoice.Gfyhmczh) && (string.IsNullOrEmpty(einvoice.Gfyhmc) || string.IsNullOrEmpty(einvoice.Gfyhzh)))
				return new ResResult(1,"开户行和银行账号需要以逗号或空格分隔");

			try {
				einvoice.Status = (int)EInvoiceStatus.开票中;
				// The invoice is saved before the platform is called. If saving fails, the method
				// returns at once and skips AfterOpenEInvoice.
				result = invoiceService.AddEInvoice(einvoice);
				if (result.ErrCode != (int)ResCode.Success)
					return result;
				var nuonuosdk = ObjectFactory.GetService<NuoNuoSdkService>();
				var response = nuonuosdk.OpenEInvoice(
					NuoNuoSdkUtil.ConvertToEInvoiceOpenRequest(einvoice, areaParams.EInvoiceAccount),
					areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken);
				// The request counts as accepted only when the code is E0000 and a serial number
				// came back.
				if (response.Code == "E0000" && !string.IsNullOrWhiteSpace(response.Result.InvoiceSerialNum)) {
					var serialNos = new List<string> { response.Result.InvoiceSerialNum };
					var queryRequest = new NuoNuoSdkQueryRequest {
						SerialNos = serialNos,
						IsOfferInvoiceDetail = "0"
					};
					// Polling defaults to 3 attempts at an interval of 2. Positive values on the
					// account override these defaults.
					var pollingTimes = 3;
					var pollingInterval = 2;
					if (areaParams.EInvoiceAccount.EInvoicePollingTimes > 0)
						pollingTimes = areaParams.EInvoiceAccount.EInvoicePollingTimes;
					if (areaParams.EInvoiceAccount.EInvoicePollingInterval > 0)
						pollingInterval = areaParams.EInvoiceAccount.EInvoicePollingInterval;
					var queryResponse = nuonuosdk.QueryEinvoice(queryRequest,
						areaParams.EInvoiceAccount.AppKey, areaParams.EInvoiceAccount.AppSecret, areaParams.EInvoiceAccount.AccessToken, areaParams.EInvoiceAccount.Account,
						pollingTimes, pollingInterval);
					NuoNuoSdkUtil.GetEInvoiceOpenResponse(queryResponse, einvoice);
					// If the invoice is still pending after polling, it becomes 用户自行查询 with code
					// 513 rather than being treated as failed.
					if (einvoice.Status == (int)EInvoiceStatus.开票中) { //开票中
						einvoice.Status = (short)EInvoiceStatus.用户自行查询;
						result.ErrCode = 513;
						result.ErrMsg = "系统后台正在开具发票，请等待邮件通知";
					} else if (einvoice.Status != (int)EInvoiceStatus.开票成功 && einvoice.Status != (int)EInvoiceStatus.用户自行查询) {
						result.ErrCode = 1;
						result.ErrMsg = response.Describe; //开票失败
					}
				} else {
					result.ErrCode = 1;
					result.ErrMsg = response.Describe;
				}
			} catch (CAException ex) {
				result.ErrCode = ex.Code;
				result.ErrMsg = ex.Message;
				Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：{1}", einvoice.EInvoiceNo, ex.Message));
			} catch (Exception ex) {
				result.ErrCode = 1;
				result.ErrMsg = ex.Message;
				Logger.GetRoot().Error(string.Format("开具电子发票【{0}】时出现错误：", einvoice.EInvoiceNo), ex);
			}
			// This runs for every outcome after the invoice is saved, including caught exceptions.
			invoiceService.AfterOpenEInvoice(einvoice,areaParams, result);
			return result;
		}

		#endregion
	}
}
