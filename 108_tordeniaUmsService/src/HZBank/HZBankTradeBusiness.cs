/*
 * Requests a payment order QR code, a refund and a trade status query from Hangzhou Bank, each as
 * one HTTP POST of signed JSON. The overloads that take plain values fill in a request object and
 * pass it to the overload that takes a request object. That overload serializes the request, signs
 * that text with the area's private key, stores the signature on the request and then serializes
 * it again to build the body that is sent. All three post UTF-8 JSON to
 * HZBankTradeUtil.HZBankPrePayUrl with HZBankTradeUtil.GetQrcodeTimeOut. Errors caught inside a
 * method come back as RespCode and RespMsg on the response object rather than as exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml.Serialization;
using log4net;

using tordenia.Util;

namespace tordenia.UmsService.HZBank
{
    /// <summary>
    /// 杭州银行交易业务处理逻辑类
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class HZBankTradeBusiness:HZBankTradeService
    {
        /// <summary>
        /// 申请订单码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public HZBankPayResponse GetQrcode(HZBankPayRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName, string certFilePsw)
        {
            // The response is preset to success (0000), so every path that does not overwrite it
            // reports success unless a branch below sets 9999 or 1020.
            string posttUrl = HZBankTradeUtil.HZBankPrePayUrl;//要发送的请求URL地址
            HZBankPayResponse response = new HZBankPayResponse();
            response.RespCode = "0000";
            response.RespMsg = "订单码(二码)申请成功";
            string sendMsg = "";
            try
            {
                Logger.GetRoot().Info(string.Format("在杭州银行中获取（二码_订单码）二维码：{0},签名前数据={1}", posttUrl, sendMsg));
                // The signature is computed before SignAture is assigned, so the signed text is
                // the formatted JSON of the request without this signature.
                string json = ObjectFactory.JsonSerializeWithFormat(request);
                //签名
                string hexSignStr = HZBankTradeUtil.SignWhithSha1WithRsa(json, areaId, privateKeyFileName, privateKeyPsw);

                Logger.GetRoot().Info(string.Format("在杭州银行中获取(二码_订单码)：{0},签名后数据={1}", posttUrl, hexSignStr));
                request.SignAture = hexSignStr;

                // The body is serialized a second time, now with SignAture filled in, and kept in
                // sendMsg so the catch block can log what was sent.
                sendMsg = ObjectFactory.JsonSerialize(request);

                HttpWebResponse resp = HttpHelper.CreatePostHttpResponse(posttUrl, sendMsg, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", System.Text.Encoding.UTF8);
                // A null HTTP response ends the call at once with 9999 and skips reading and
                // verifying the reply.
                if (resp == null)
                {
                    response.RespMsg = "在杭州银行获取(二码_订单码)二维码时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }
                string resString = HttpHelper.GetResponseString(resp, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Info("在杭州银行获取(三码_订单码)二维码的应答结果：" + (string.IsNullOrEmpty(resString) ? "无返回数据" : resString));

                #region 签名校验                
                // An empty reply, or one containing 验签失败, becomes 1020, and the raw text (or
                // 无返回数据) becomes the message.
                if (string.IsNullOrEmpty(resString) || resString.Contains("验签失败"))
                {
                    Logger.GetRoot().Error("在杭州银行获取(二码_订单码)二维码的应答结果。" + (string.IsNullOrEmpty(resString) ? "无返回数据" : resString));
                    response.RespCode = "1020";
                    response.RespMsg = string.IsNullOrEmpty(resString) ? "无返回数据" : resString;
                }
                else
                {
                    // Verify returns a string, and only an exact match with "True"
                    // (true.ToString()) passes; "true" or any other text is treated as a failed
                    // signature.
                    if (HZBankTradeUtil.Verify(resString, areaId, publicKeyFileName, certFilePsw) == true.ToString())
                    {
                        #region 解析处理应答结果
                        // The parsed reply replaces the preset object, so a bank code other than
                        // 0000 is logged but still returned to the caller as the bank sent it.
                        response = ObjectFactory.JsonDeserialize<HZBankPayResponse>(resString);
                        if (response.RespCode != "0000")
                        {
                            Logger.GetRoot().Error(string.Format("在杭州银行获取(二码_订单码)二维码时出现错误：{0}", response.RespMsg));
                        }
                        #endregion
                    }
                    else
                    {
                        // A reply whose signature fails keeps the preset object, with only the
                        // code and message changed to 1020.
                        response.RespCode = "1020";
                        response.RespMsg = "验证杭州银行获取(二码_订单码)二维码时返回的数据签名未通过";
                    }
                }
                #endregion
                                
            }
            catch (Exception ex)
            {
                // If the exception is raised before the second serialization, sendMsg is still
                // empty and the log shows no data.
                Logger.GetRoot().Error(string.Format("在杭州银行获取(二码_订单码)二维码时出现错误。数据={0}", sendMsg), ex);
                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 申请订单码
        /// </summary>
        /// <param name="merId">商户代码</param> 
        /// <param name="txnOrderTime">订单时间</param>
        /// <param name="txnOrderBody">订单描述</param>     
        /// <param name="txnAmt">交易金额</param>       
        /// <param name="backEndUrl">后台通知地址</param>            
        /// <param name="txnOrderId">订单号</param>
        /// <returns></returns>
        public HZBankPayResponse GetQrcode(string merId, string backEndUrl, string txnOrderId, string txnOrderTime,
            string txnOrderBody, string txnAmt, string areaId,
            string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // CertId is fixed and SecMerId and SecMerName are sent as empty strings. areaId serves
            // both as the user identifier and as the key that selects the signing and verifying
            // keys.
            HZBankPayRequest request = new HZBankPayRequest();
            request.MerId = merId;
            request.BackEndUrl = backEndUrl;
            request.TxnOrderId = txnOrderId;
            request.TxnOrderTime = txnOrderTime;
            request.TxnOrderBody = txnOrderBody;
            request.TxnAmt = txnAmt;
            request.CertId = "17010100001";
            request.SecMerId = "";
            request.SecMerName = "";
            //用户标识 商户上送，唯一定义：场支付场景下必填； 规则：根据所在场的规则生成用户标识
            request.TxnUserId = areaId;
            //固定填值 商户简称
            request.MerName = HZBankTradeUtil.HZBankMerName;
            // This overload takes certFilePsw before privateKeyFileName, but the request overload
            // takes it last, so the arguments here are deliberately reordered.
            return GetQrcode(request, areaId, privateKeyFileName, privateKeyPsw, publicKeyFileName, certFilePsw);
        }

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="aesWay">支付方式</param>        
        /// <param name="merId">商户代码</param>        
        /// <param name="txnOrderId">商户订单号</param>    
        /// <param name="txnOrderTime">订单时间</param>
        /// <param name="origTxnOrderId">原始订单号</param>        
        /// <param name="origRespTxnSsn">原系统受理编号</param>     
        /// <param name="origRespTxnTime">原系统受理时间</param>      
        /// <param name="txnAmt">原交易金额</param>      
        /// <returns></returns>
        public HZBankRefundResponse Refund(string aesWay, string merId, string txnOrderId, string txnOrderTime,
            string origTxnOrderId, string origRespTxnSsn, string origRespTxnTime,
            string txnAmt, string areaId,
            string certFilePsw, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // The HZBankRefundRequest constructor already sets the refund transaction type 1008,
            // subtype 100800 and the CertId, so only the order fields are filled in here.
            HZBankRefundRequest request = new HZBankRefundRequest();
            request.AesWay = aesWay;
            request.MerId = merId;
            request.TxnOrderId = txnOrderId;
            request.TxnOrderTime = txnOrderTime;
            request.OrigTxnOrderId = origTxnOrderId;
            request.OrigRespTxnSsn = origRespTxnSsn;
            request.OrigRespTxnTime = origRespTxnTime;
            request.TxnAmt = txnAmt;
            request.MerName = HZBankTradeUtil.HZBankMerName;
            request.SecMerId = "";
            request.BackEndUrl ="";
            // As with GetQrcode, certFilePsw moves from fourth place among the key arguments to
            // the last place.
            return Refund(request, areaId, privateKeyFileName, privateKeyPsw, publicKeyFileName, certFilePsw);
        }

        /// <summary>
        /// 交易退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public HZBankRefundResponse Refund(HZBankRefundRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName, string certFilePsw)
        {
            // Refunds are posted to the same URL and with the same timeout as the QR code request;
            // the bank tells them apart by TxnType and TxnSubType.
            string posttUrl = HZBankTradeUtil.HZBankPrePayUrl;//要发送的请求URL地址
            HZBankRefundResponse response = new HZBankRefundResponse();
            response.RespCode = "0000";
            response.RespMsg = "支付退款成功";            
            string sendMsg = "";
            try
            {
                Logger.GetRoot().Info(string.Format("在杭州银行中支付退款：{0},签名前数据={1}", posttUrl, sendMsg));
                string json = ObjectFactory.JsonSerializeWithFormat(request);
                //签名
                string hexSignStr = HZBankTradeUtil.SignWhithSha1WithRsa(json, areaId, privateKeyFileName, privateKeyPsw);

                Logger.GetRoot().Info(string.Format("在杭州银行中支付退款：{0},签名后数据={1}", posttUrl, hexSignStr));
                request.SignAture = hexSignStr;

                sendMsg = ObjectFactory.JsonSerialize(request);

                HttpWebResponse resp = HttpHelper.CreatePostHttpResponse(posttUrl, sendMsg, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", System.Text.Encoding.UTF8);
                // A null HTTP response ends the call at once with 9999.
                if (resp == null)
                {
                    response.RespMsg = "在杭州银行支付退款时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }
                string resString = HttpHelper.GetResponseString(resp, System.Text.Encoding.GetEncoding("utf-8"));

                // An empty reply, or one containing 交易受理失败, becomes 9999, and one whose signature
                // the bank's key does not verify becomes 1020, as in GetQrcode. Otherwise the parsed
                // reply replaces the preset object, so the code and message are the bank's own.
                if(string.IsNullOrEmpty(resString)||resString.Contains("交易受理失败"))
                {
                    response.RespCode = "9999";
                    response.RespMsg = string.IsNullOrEmpty(resString) ? "无返回数据" : resString;
                }
                else if (HZBankTradeUtil.Verify(resString, areaId, publicKeyFileName, certFilePsw) == true.ToString())
                {
                    response = ObjectFactory.JsonDeserialize<HZBankRefundResponse>(resString);
                }
                else
                {
                    response.RespCode = "1020";
                    response.RespMsg = "验证杭州银行支付退款时返回的数据签名未通过";
                }

                // The reply is logged at Error level on every path, whether it succeeded or
                // failed.
                Logger.GetRoot().Error("在杭州银行支付退款的应答结果:" + (string.IsNullOrEmpty(resString) ? "无返回数据" : resString));

            }
            catch (Exception ex)
            {
                // Any exception replaces the preset success with 9999 and the exception message. A
                // verified reply that was already parsed into response can also be overwritten
                // this way.
                Logger.GetRoot().Error(string.Format("在杭州银行支付退款时出现错误。数据={0}", sendMsg), ex);
                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public HZBankTradeQueryResponse Query(HZBankTradeQueryRequest request, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // Query takes no certificate password and does not verify the reply's signature. The
            // request is still signed the same way as the other two calls.
            string posttUrl = HZBankTradeUtil.HZBankPrePayUrl;//要发送的请求URL地址
            HZBankTradeQueryResponse response = new HZBankTradeQueryResponse();
            response.RespCode = "0000";
            response.RespMsg = "杭州银行交易状态查询成功";
            string sendMsg = "";
            try
            {
                Logger.GetRoot().Info(string.Format("在杭州银行中交易状态查询：{0},签名前数据={1}", posttUrl, sendMsg));
                string json = ObjectFactory.JsonSerializeWithFormat(request);
                //签名
                string hexSignStr = HZBankTradeUtil.SignWhithSha1WithRsa(json, areaId, privateKeyFileName, privateKeyPsw);

                Logger.GetRoot().Info(string.Format("在杭州银行中交易状态查询：{0},签名后数据={1}", posttUrl, hexSignStr));
                request.SignAture = hexSignStr;

                sendMsg = ObjectFactory.JsonSerialize(request);

                HttpWebResponse resp = HttpHelper.CreatePostHttpResponse(posttUrl, sendMsg, HZBankTradeUtil.GetQrcodeTimeOut, null, null, null, "application/json", System.Text.Encoding.UTF8);
                // A null HTTP response ends the call at once with 9999.
                if (resp == null)
                {
                    response.RespMsg = "在杭州银行交易状态查询时无应答";
                    response.RespCode = "9999";
                    Logger.GetRoot().Error(response.RespMsg);
                    return response;
                }
                // The parsed reply replaces the preset object, so the bank's own code and status
                // reach the caller. An empty reply becomes 9999.
                string resString = HttpHelper.GetResponseString(resp, System.Text.Encoding.GetEncoding("utf-8"));
                if (string.IsNullOrEmpty(resString))
                {
                    response.RespCode = "9999";
                    response.RespMsg = "无返回数据";
                }
                else
                {
                    // The reply is parsed without any check for 交易受理失败 or 验签失败, so the bank's code
                    // and message pass through unchanged.
                    response = ObjectFactory.JsonDeserialize<HZBankTradeQueryResponse>(resString);
                }

                Logger.GetRoot().Info("在杭州银行交易状态查询的应答结果：" + (string.IsNullOrEmpty(resString) ? "无返回数据" : resString));

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在杭州银行交易状态查询时出现错误。数据={0}", sendMsg), ex);
                // Any exception during signing, sending or parsing becomes 9999 with the exception
                // message.
                response.RespCode = "9999";
                response.RespMsg = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <returns></returns>
        public HZBankTradeQueryResponse Query(string merId, string txnOrderId, DateTime txnOrderTime,
            string origTxnOrderId, string areaId, string privateKeyFileName, string privateKeyPsw, string publicKeyFileName)
        {
            // Unlike the other overloads, the order time arrives as a DateTime and is turned into
            // text with DateUtil.ToLongText before it is sent.
            HZBankTradeQueryRequest request = new HZBankTradeQueryRequest();
            request.MerId = merId;
            request.TxnOrderId = txnOrderId;
            request.TxnOrderTime = DateUtil.ToLongText(txnOrderTime);
            request.OrigTxnOrderId = origTxnOrderId;
            return Query(request, areaId, privateKeyFileName, privateKeyPsw,  publicKeyFileName);
        }

    }
}
