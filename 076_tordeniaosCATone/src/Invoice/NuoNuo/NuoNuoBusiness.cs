/*
 * Sends electronic-invoice issue and result-query calls to the NuoNuo platform and turns every
 * outcome into a response object instead of throwing. Both methods serialize their request to
 * JSON, encrypt it with NuoNuoSignUtil.Encrypt, post it as a single form field named "order" and
 * deserialize the JSON reply. Failures before or during the call become locally built responses:
 * code "9009" for issuing, and "Failure" or "failure" (casing differs) for querying. The query
 * polls repeatedly until the invoice is finished, fails or the attempts run out.
 */
using System;
using System.Net;
using System.Web;
using System.Runtime.Serialization;
using System.Collections.Generic;
using tordenia.os.Util;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
  /// <summary>
  /// 诺诺网电子发票开票交易
  /// </summary>
  [DataContract]
  public class NuoNuoBusiness : NuoNuoService
  {

    #region 常量定义
    /// <summary>
    /// 交易币种156人民币
    /// </summary>
    private const string TRANSACTION_CURRENCY_CODE_156 = "156";

    private const string PAY_MODE_SCAN = "CODE_SCAN";

    #endregion

    #region 开具电子发票

    /// <summary>
    /// 开具电子发票
    /// </summary>
    /// <param name="request">开具电子发票请求对象</param>
    /// <returns>开票响应结果（如果出现通信或系统错误等导致获取不到响应结果，返回的是构建的错误响应结果）</returns>
    public NuoNuoEInvoiceOpenResponse OpenEInvoice(NuoNuoEInvoiceOpenRequest request)
    {
      string url = NuoNuoUtil.OpenEinvoiceServiceUrl;
      string req = ObjectFactory.JsonSerializeWithFormat(request);
      Logger.GetRoot().Info(string.Format("诺诺网开具电子发票url:{0},待加密原文：{1}", url, req));

      NuoNuoEInvoiceOpenResponse response = null;
      try
      {
        // An empty encryption result returns a "9009" response at once, so nothing is posted.
        var encryptStr = NuoNuoSignUtil.Encrypt(req);
        Logger.GetRoot().Info(string.Format("诺诺网开具电子发票url:{0},加密后的数据：{1}", url, encryptStr));
        if (string.IsNullOrEmpty(encryptStr))
        {
          return new NuoNuoEInvoiceOpenResponse("9009", "诺诺网开具电子发票加密失败，加密结果为空");
        }

        List<HttpPostData> p = new List<HttpPostData>();
        HttpPostData p1 = new HttpPostData();
        p1.Prop = "order";
        p1.Value = encryptStr;

        p.Add(p1);
        // A null HTTP response means no reply within OpenEInvoiceTimeout and is reported as "9009"
        // without reading a body.
        HttpWebResponse rsp = HttpHelper.CreatePostHttpResponse4File(url, p, NuoNuoUtil.OpenEInvoiceTimeout);
        if (rsp == null)
        {
          return new NuoNuoEInvoiceOpenResponse("9009", "诺诺网服务平台无应答。");
        }
        string resData = HttpHelper.GetResponseString(rsp);
        Logger.GetRoot().Info("开具诺诺电子发票的应答结果：" + resData);
        // A reply that is not valid JSON for this type throws, and the catch below turns that into
        // a "9009" response.
        response = ObjectFactory.JsonDeserialize<NuoNuoEInvoiceOpenResponse>(resData);
      }
      catch (Exception ex)
      {
        Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
        // The whole exception text, stack trace included, is appended to the message.
        response = new NuoNuoEInvoiceOpenResponse("9009", "调用开票失败" + ex);
      }
      //最后对返回的结果response进行返回，如果没有出错，返回诺诺网的值，否则返回框架定义的
      return response;
    }
    #endregion  

    #region 开票结果查询
    /// <summary>
    /// 开票结果查询
    /// </summary>
    /// <param name="identity">纳税人识别号</param>
    /// <param name="fpqqLsh">请求流水号</param>
    /// <returns>开票响应结果（如果出现通信或系统错误等导致获取不到响应结果，返回的是构建的错误响应结果）</returns>
    public NuoNuoResponse QueryEinvoice(string identity, string fpqqLsh, int eInvoicePollingTimes, int eInvoicePollingInterval)
    {
      string url = NuoNuoUtil.QueryServiceUrl;
      NuoNuoResponse response = null;
      // The request carries a list of serial numbers, and here it always holds exactly the one
      // being queried.
      List<string> fpqqlsh = new List<string>();
      fpqqlsh.Add(fpqqLsh);
      NuoNuoRequest queryrequest = new NuoNuoRequest();
      queryrequest.Identity = identity;
      queryrequest.Fpqqlsh = fpqqlsh;
      string orgContent = ObjectFactory.JsonSerializeWithFormat(queryrequest);
      Logger.GetRoot().Info(string.Format("诺诺网开票结果查询url:{0},待加密原文：{1}", url, orgContent));
      try
      {
        var encryptStr = NuoNuoSignUtil.Encrypt(orgContent);
        Logger.GetRoot().Info(string.Format("诺诺网开票结果查询加密后的数据：{0}", encryptStr));
        if (string.IsNullOrEmpty(encryptStr))
        {
          return new NuoNuoResponse("Failure", "诺诺网开具电子发票加密失败，加密结果为空");
        }

        List<HttpPostData> p = new List<HttpPostData>();
        HttpPostData p1 = new HttpPostData();
        p1.Prop = "order";
        p1.Value = encryptStr;

        p.Add(p1);

        // If eInvoicePollingTimes is zero or less, the loop never runs and null is returned.
        for (int pollingt = 1; pollingt <= eInvoicePollingTimes; pollingt++)
        {
          HttpWebResponse rsp = HttpHelper.CreatePostHttpResponse4File(url, p, NuoNuoUtil.QueryEInvoiceTimeout);
          if (rsp == null)
          {
            return new NuoNuoResponse("failure", "诺诺网服务平台无应答。");
          }
          string resData = HttpHelper.GetResponseString(rsp);
          Logger.GetRoot().Info("诺诺网开票结果查询的应答结果：" + resData);
          response = ObjectFactory.JsonDeserialize<NuoNuoResponse>(resData);
          // A platform "error" result ends polling at once and is copied into a new response.
          if (response.Result == "error")
          {
            Logger.GetRoot().Error("诺诺网服务平台查询错误：" + response.ErrorMsg);
            return new NuoNuoResponse(response.Result, response.ErrorMsg);
          }
          // Only the first list entry is checked: status "2" with a non-empty CUrl counts as
          // finished. An empty List throws and ends in the "Failure" catch.
          if (response.Result == "success" && (!string.IsNullOrEmpty(response.List[0].CUrl)) && response.List[0].CStatus == "2")
          {
            break;
          }
          // Status "22" or "24" is a final failure; a default message is used when CResultmsg is
          // empty.
          if (response.Result == "success" && (response.List[0].CStatus == "22" || response.List[0].CStatus == "24"))
          {
            Logger.GetRoot().Error(string.Format("诺诺网服务平台查询错误：{0}", string.IsNullOrEmpty(response.List[0].CResultmsg) ? "开票结果查询失败" : response.List[0].CResultmsg));
            return new NuoNuoResponse("failure", string.IsNullOrEmpty(response.List[0].CResultmsg) ? "开票结果查询失败" : response.List[0].CResultmsg);
          }
          // The sleep also follows the last attempt. For example, 3 attempts with a 2-second
          // interval means up to 3 posts and 6 seconds of sleep, then the last, still-pending
          // response is returned.
          System.Threading.Thread.Sleep(eInvoicePollingInterval * 1000);
        }
        //返回查询的结果
        return response;
      }
      catch (Exception ex)
      {
        Logger.GetRoot().Error("诺诺网开票结果查询时出现错误。", ex);
        // Any exception, including one from reading the reply, becomes a "Failure" response rather
        // than propagating.
        response = new NuoNuoResponse("Failure", "调用开票结果查询失败" + ex);
        return response;
      }
    }
    #endregion

  }
}
