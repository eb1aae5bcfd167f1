/*
 * Issues and queries electronic invoices on a remote platform. It builds a PiaoTongRequest, posts
 * it through PiaoTongUtil.CreatePostHttpResponse with the DES key and merchant private key, and,
 * when the reply code is "0000", decrypts Content with the same DES key and deserializes the JSON
 * into response.Data. The overloads chain: the single-item open overload builds a one-line goods
 * list and calls the list overload, which fills the request data and calls the request-based
 * method. Querying retries by recursion with a blocking sleep until attempts run out or a result
 * is final. Exceptions are logged and returned as a response with code "-1" rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// 票通数电发票平台业务类
    /// </summary>
    [DataContractAttribute]
    public class PiaoTongBusiness : PiaoTongService
    {
        #region 开具电子发票

        /// <summary>
        /// 开具电子发票
        /// </summary>
        /// <param name="request">请求的发票信息</param>
        /// <param name="desKey">DES加密的密钥</param>
        /// <param name="publicKey">票通的公钥</param>
        /// <param name="privateKey">商户的私钥</param>
        /// <returns>返回处理的结果</returns>
        public PiaoTongResponse OpenEInvoice(PiaoTongRequest request, string desKey, string publicKey, string privateKey)
        {
            PiaoTongResponse response = null;
            string url = PiaoTongUtil.OpenEInvoiceUrl;
            try
            {
                // The as-cast yields null when request.Data is not open-invoice data, and reading
                // OrderNo then throws; the catch below turns that, like a null request, into a
                // "-1" response before anything is posted.
                Logger.GetRoot().Info(string.Format("【票通数电发票平台】->准备开具电子发票......[流水号={0}，订单号={1}]", request.SerialNo, (request.Data as PiaoTongEInvoiceOpenRequestData).OrderNo));
                // Uses the open-specific URL and timeout; on any code other than "0000" the
                // response is returned as received, with Data left unset.
                response = PiaoTongUtil.CreatePostHttpResponse(desKey, privateKey, url, request, PiaoTongUtil.OpenEInvoiceTimeout, "");
                if (response.Code == "0000")
                {
                    // Any failure while decrypting or deserializing is caught below and replaces
                    // the whole response, so the reply code from the platform is lost in that
                    // case.
                    string decryptData = PiaoTongUtil.DecryptData(response.Content, desKey);
                    var businessData = ObjectFactory.JsonDeserialize<PiaoTongEInvoiceOpenResponseData>(decryptData);
                    response.Data = businessData;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("开具电子发票时出现错误。", ex);
                // Callers only see code "-1" plus the exception message; the stack trace and inner
                // details go only to the log.
                response = new PiaoTongResponse("-1", "开具电子发票失败: " + ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 开具电子发票（通用）
        /// </summary>
        /// <param name="appPre">请求流水号前缀</param>
        /// <param name="appId">应用编号</param>
        /// <param name="desKey">DES加密的密钥</param>
        /// <param name="publicKey">票通的公钥</param>
        /// <param name="privateKey">商户的私钥</param>
        /// <param name="xfnsrsbh">销方纳税人识别号</param>
        /// <param name="orderNo">商户订单号</param>
        /// <param name="gfmc">购方名称（商户实体名称）</param>
        /// <param name="goodsList">商品清单列表</param>
        /// <param name="remark">备注</param>
        /// <param name="realProperty">不动产租赁专票附加信息</param>
        /// <returns>返回处理的结果</returns>
        public PiaoTongResponse OpenEInvoice(string appPre, string appId, string desKey, string publicKey, string privateKey, string xfnsrsbh, string orderNo, string gfmc, List<PiaoTongEInvoiceGoods> goodsList, string remark, RealPropertyRentInfoData realProperty)
        {
            // Each call generates a new serial number from appPre, so two calls with the same
            // order number are separate requests.
            var request = new PiaoTongRequest(appId, PiaoTongUtil.GenerateSerialNo(appPre));
            var businessRequestData = new PiaoTongEInvoiceOpenRequestData();
            request.Data = businessRequestData;

            //发票信息
            businessRequestData.OrderNo = orderNo;
            businessRequestData.SalerTaxNum = xfnsrsbh;
            // The same name fills both the buyer and the taker fields.
            businessRequestData.BuyerName = gfmc;  //购方名称（商户实体名称）
            businessRequestData.TakerName = gfmc;  //收款人名称（商户实体名称）
            businessRequestData.GoodsList = goodsList;  //商品清单列表
            businessRequestData.Remark = remark;   //备注
            businessRequestData.RealPropertyRentInfo = realProperty; //不动产租赁专票附加信息

            //业务处理
            PiaoTongResponse response = OpenEInvoice(request, desKey, publicKey, privateKey);
            return response;
        }

        /// <summary>
        /// 开具电子发票（快捷）
        /// </summary>
        /// <param name="appPre">请求流水号前缀</param>
        /// <param name="appId">应用编号</param>
        /// <param name="desKey">DES加密的密钥</param>
        /// <param name="publicKey">票通的公钥</param>
        /// <param name="privateKey">商户的私钥</param>
        /// <param name="xfnsrsbh">销方纳税人识别号</param>
        /// <param name="orderNo">商户订单号</param>
        /// <param name="gfmc">购方名称（商户实体名称）</param>
        /// <param name="goodsCode">税收分类编码</param>
        /// <param name="goodsName">商品名称</param>
        /// <param name="goodsModel">规格型号</param>
        /// <param name="amount">金额（含税）</param>
        /// <param name="taxRate">税率</param>
        /// <param name="remark">备注</param>
        /// <param name="realProperty">不动产租赁专票附加信息</param>
        /// <returns>返回处理的结果</returns>
        public PiaoTongResponse OpenEInvoice(string appPre, string appId /*应用编号*/, string desKey, string publicKey, string privateKey, string xfnsrsbh, string orderNo, string gfmc, string goodsCode, string goodsName, string goodsModel, decimal amount, decimal taxRate, string remark, RealPropertyRentInfoData realProperty)
        {
            // Builds a one-line goods list in which amount is the tax-inclusive total, consistent
            // with IncludeTaxFlag "1".
            List<PiaoTongEInvoiceGoods> goodsList = new List<PiaoTongEInvoiceGoods>();
            PiaoTongEInvoiceGoods goods = new PiaoTongEInvoiceGoods();
            goods.GoodsCode = goodsCode;
            goods.GoodsName = goodsName;
            goods.Model = goodsModel;
            // The quantity is fixed at one, which is why Price and InvoiceAmount below are both
            // set to amount.
            goods.Quantity = "1";
            goods.IncludeTaxFlag = "1";
            goods.TaxRate = taxRate.ToString("F2");
            // Tax is backed out of the inclusive amount, so taxRate must be a fraction. For
            // example, amount 113 and taxRate 0.13 give 113 × 0.13 / 1.13 = 13, written "13.00".
            // The rate itself is written "0.13".
            goods.Tax = (amount * taxRate / (1 + taxRate)).ToString("F2");
            goods.InvoiceAmount = amount.ToString("F2");
            goods.Price = amount.ToString("F2");
            goodsList.Add(goods);

            // Passing the list to the general overload keeps request construction in one place.
            return OpenEInvoice(appPre, appId, desKey, publicKey, privateKey, xfnsrsbh, orderNo, gfmc, goodsList, remark, realProperty);
        }

        #endregion

        #region 查询电子发票

        /// <summary>
        /// 查询电子发票
        /// </summary>
        /// <param name="request">请求的发票信息</param>
        /// <param name="desKey">DES加密的密钥</param>
        /// <param name="publicKey">票通的公钥</param>
        /// <param name="privateKey">商户的私钥</param>
        /// <param name="queryTimes">查询次数</param>
        /// <param name="queryInterval">查询的时间间隔，单位为秒</param>
        /// <returns>返回处理的结果</returns>
        public PiaoTongResponse QueryEinvoice(PiaoTongRequest request, string desKey, string publicKey, string privateKey, int queryTimes, int queryInterval)
        {
            PiaoTongResponse response = null;

            string url = PiaoTongUtil.QueryEInvoiceUrl;
            try
            {
                // The same as-cast rule applies here: data that is not query data makes OrderNo
                // throw, and that ends in a "-1" response.
                Logger.GetRoot().Info(string.Format("【票通数电发票平台】->准备查询电子发票......[流水号={0}，订单号={1}，次数={2}]", request.SerialNo, (request.Data as PiaoTongEInvoiceQueryRequestData).OrderNo, queryTimes));
                response = PiaoTongUtil.CreatePostHttpResponse(desKey, privateKey, url, request, PiaoTongUtil.QueryEInvoiceTimeout, "");

                // Counts this attempt. A queryTimes of 3 allows three posts in total, and a value
                // of 0 or less still makes exactly one.
                queryTimes--;
                // A reply code other than "0000" is retried while attempts remain; after the last
                // attempt it falls through and is returned with Data unset.
                if ((queryTimes > 0) && response.Code != "0000")
                {
                    // Blocks the calling thread for queryInterval seconds. Every wait and retry
                    // runs on the caller's thread, so the call can take roughly queryTimes ×
                    // (interval + request time).
                    System.Threading.Thread.Sleep(queryInterval * 1000);
                    // The recursion reuses the same request, and therefore the same serial number,
                    // with the reduced count. The innermost result, including a "-1" from its own
                    // catch, is returned unchanged through the outer calls.
                    return QueryEinvoice(request, desKey, publicKey, privateKey, queryTimes, queryInterval);
                }

                if (response.Code == "0000")
                {
                    string decryptData = PiaoTongUtil.DecryptData(response.Content, desKey);
                    var businessData = ObjectFactory.JsonDeserialize<PiaoTongEInvoiceQueryResponseData>(decryptData);

                    // Statuses 6666 and 7777 also consume attempts from the same counter. Once
                    // attempts are exhausted, the data is returned still carrying that status.
                    if (queryTimes > 0 && (businessData.Status == "6666" || businessData.Status == "7777"))
                    {
                        System.Threading.Thread.Sleep(queryInterval * 1000);
                        return QueryEinvoice(request, desKey, publicKey, privateKey, queryTimes, queryInterval);
                    }

                    if (businessData.Status == "0000")
                    {
                        // DownloadUrl is Base64-decoded only for status "0000"; for any other
                        // status it keeps the value as received.
                        businessData.DownloadUrl = SecurityUtil.Base64Decode(businessData.DownloadUrl);
                    }
                    // Overwrites the PDF content, the encrypted Content and the Sign with fixed
                    // text, so callers cannot read those values from the returned response.
                    businessData.InvoicePdf = "(内容已删除)";
                    response.Content = "(内容已删除)";
                    response.Sign = "(内容已删除)";
                    response.Data = businessData;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("查询电子发票时出现错误。", ex);
                response = new PiaoTongResponse("-1", "查询电子发票失败：" + ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 查询电子发票（通用）
        /// </summary>
        /// <param name="appPre">请求流水号前缀</param>
        /// <param name="appId">应用编号</param>
        /// <param name="desKey">DES加密的密钥</param>
        /// <param name="publicKey">票通的公钥</param>
        /// <param name="privateKey">商户的私钥</param>
        /// <param name="xfnsrsbh">销方纳税人识别号</param>
        /// <param name="orderNo">商户订单号</param>
        /// <param name="queryTimes">查询次数</param>
        /// <param name="queryInterval">查询的时间间隔，单位为秒</param>
        /// <returns>返回处理的结果</returns>
        public PiaoTongResponse QueryEinvoice(string appPre, string appId, string desKey, string publicKey, string privateKey, string xfnsrsbh, string orderNo, int queryTimes, int queryInterval)
        {
            // Builds a fresh request with a new serial number, identified only by OrderNo and
            // SalerTaxNum; every retry below reuses this one request.
            var request = new PiaoTongRequest(appId, PiaoTongUtil.GenerateSerialNo(appPre));
            var businessRequestData = new PiaoTongEInvoiceQueryRequestData();
            request.Data = businessRequestData;

            //发票信息
            businessRequestData.OrderNo = orderNo; //商户订单号
            businessRequestData.SalerTaxNum = xfnsrsbh; //销方纳税人识别号

            //业务处理
            var response = QueryEinvoice(request, desKey, publicKey, privateKey, queryTimes, queryInterval);
            return response;
        }

        #endregion
    }
}
