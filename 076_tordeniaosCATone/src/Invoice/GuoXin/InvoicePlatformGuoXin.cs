/*
 * Issues a parking-fee electronic invoice through the GuoXin platform. OpenEInvoice checks the
 * account settings, lets the inherited InitInvoice prepare the invoice, validates the fields the
 * platform needs, and saves the invoice before making any remote call. The request is a common
 * message whose content is the JSON business payload, sent through GuoXinService with per-area
 * certificates. A "0000" reply fills in the invoice code, number and PDF link, and
 * AfterOpenEInvoice receives the outcome.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using tordenia.os.Util;
using tordenia.os.Park.Area;
using System.IO;
using tordenia.os.Pub;
using Newtonsoft.Json;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 国信电子发票平台
    /// </summary>
    public class InvoicePlatformGuoXin : InvoicePlatform
    {
        public override ResResult OpenEInvoice(InvoiceService invoiceService, AreaParamsModel areaParams, EInvoiceModel einvoice)
        {
            ResResult res = new ResResult();

            // These checks run before InitInvoice, which dereferences EInvoiceAccount. The null
            // test here also keeps the later goods-code and goods-name checks from throwing.
            if (areaParams.EInvoiceAccount == null || string.IsNullOrEmpty(areaParams.EInvoiceAccount.Account))
            {
                res.ErrCode = 1;
                res.ErrMsg = "未设置电子发票平台账号";
                return res;
            }
            if (areaParams.EInvoiceAccount == null || string.IsNullOrEmpty(areaParams.EInvoiceAccount.Password))
            {
                res.ErrCode = 1;
                res.ErrMsg = "未设置电子发票平台密码";
                return res;
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsCode))
            {
                return new ResResult(1, "未设置电子发票停车费的商品编码");
            }
            if (string.IsNullOrEmpty(areaParams.EInvoiceAccount.ParkGoodsName))
            {
                return new ResResult(1, "未设置电子发票停车费的商品名称");
            }
            // InitInvoice changes and returns the same object. It copies SoldTel from the account
            // and passes Email, Gfmc and Gfnsrsbh through SqlUtil.RemoveSpace, so the checks below
            // see prepared values.
            einvoice = InitInvoice(areaParams, einvoice);
            if (string.IsNullOrEmpty(einvoice.Email))
            {
                return new ResResult(1, "购方邮箱地址不能为空");
            }
            string strRegex = @"([a-z0-9]*[-_\.]?[a-z0-9]+)*@([a-z0-9]*[-_]?[a-z0-9]+)+[\.][a-z]{2,3}([\.][a-z]{2})?$";
            Regex re = new Regex(strRegex);
            MatchCollection matches = re.Matches(einvoice.Email);
            if (matches.Count == 0)
            {
                return new ResResult(1, "购方邮箱地址格式不正确");
            }
            if (string.IsNullOrEmpty(einvoice.SoldTel))
            {
                return new ResResult(1, "售方电话不能为空");
            }
            if (string.IsNullOrEmpty(einvoice.Gfmc))
            {
                return new ResResult(1, "购方纳税人名称不能为空");
            }
            if (string.IsNullOrEmpty(einvoice.Gfnsrsbh))
            {
                return new ResResult(1, "购方纳税人识别号不能为空");
            }
            try
            {
                //先保存到数据库
                einvoice.Status = 9;
                // The first save stores Status 9, so the record exists before the platform is
                // contacted. A failed save returns without calling the platform or
                // AfterOpenEInvoice.
                res = invoiceService.AddEInvoice(einvoice);
                if (res.ErrCode != 0)
                {//保存失败，不再处理
                    return res;
                }
                GuoXinService guoXinService = ObjectFactory.GetService<GuoXinService>();
                //先封装共同报文
                GuoXinCommonMessage cMsg = new GuoXinCommonMessage();
                cMsg.Interface.globalInfo.appId = einvoice.Account;
                cMsg.Interface.globalInfo.interfaceCode = "GP_FPKJ";
                cMsg.Interface.globalInfo.interfaceId = "";
                cMsg.Interface.globalInfo.requestCode = "DZFPQZ";
                cMsg.Interface.globalInfo.requestTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                cMsg.Interface.globalInfo.responseCode = "DS";
                cMsg.Interface.globalInfo.dataExchangeId = cMsg.Interface.globalInfo.GetDataExchangeId();
                //封装业务报文
                GuoXinInvoiceInfoWrapper wrapper = new GuoXinInvoiceInfoWrapper();
                wrapper.REQUEST_COMMON_FPKJ.ParseFrom(einvoice);
                cMsg.Interface.Data.content = Newtonsoft.Json.JsonConvert.SerializeObject(wrapper, Newtonsoft.Json.Formatting.None);
                //证书路径
                string clientCert = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EInvoiceCerts", areaParams.AreaID.ToString(), areaParams.EInvoiceAccount.ClientCertFile);
                string serverCert = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EInvoiceCerts", areaParams.AreaID.ToString(), areaParams.EInvoiceAccount.ServerCertFile);
                // The client certificate is required, so a missing or unreadable file throws here
                // and lands in the catch below. The server certificate is passed as null when its
                // file does not exist.
                X509Certificate XClientCert = new X509Certificate(clientCert, areaParams.EInvoiceAccount.ClientCertFilePsw);
                X509Certificate XServerCert = File.Exists(serverCert) ? new X509Certificate(serverCert, areaParams.EInvoiceAccount.ServerCertFilePsw) : null;
                GuoXinCommonMessage rMsg = guoXinService.OpenEInvoice(cMsg, areaParams.EInvoiceAccount.Password, XClientCert, XServerCert);

                //以"0000"标识成功
                if (rMsg.Interface.returnStateInfo.returnCode == "0000")
                {
                    einvoice.Status = 1;
                    res.ErrCode = 0;

                    // On success the response content is Base64 text holding UTF-8 JSON. Its DATA
                    // block supplies the code, number, PDF URL and request serial stored on the
                    // invoice.
                    string content = Encoding.UTF8.GetString(Convert.FromBase64String(rMsg.Interface.Data.content));
                    GuoXinResponseContentWrapper<GuoXinResponseInvoice> message = JsonConvert.DeserializeObject<GuoXinResponseContentWrapper<GuoXinResponseInvoice>>(content);
                    einvoice.EInvoiceCode = message.DATA.FP_DM;
                    einvoice.EInvoiceNumber = message.DATA.FP_HM;
                    einvoice.URL = message.DATA.PDF_URL;
                    einvoice.OtherEInvoiceID = message.DATA.FPQQLSH;
                }
                else
                {
                    // Any code other than "0000" leaves Status at 9 and reports the platform's
                    // returnMessage.
                    res.ErrCode = 1;
                    res.ErrMsg = rMsg.Interface.returnStateInfo.returnMessage;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from saving, building the message, loading certificates, the remote
                // call or decoding are turned into ErrCode 1, and AfterOpenEInvoice still runs.
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
            }
            // Reached on success, platform failure and caught exceptions, but not after the
            // validation returns or a failed save result. The einvoice object carries whatever
            // fields were filled before that point.
            invoiceService.AfterOpenEInvoice(einvoice,areaParams, res);
            return res;
        }
    }
}
