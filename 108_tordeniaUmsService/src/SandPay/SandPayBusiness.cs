/*
 * Sends QR payments, scanned-code payments, refunds and order queries to a remote payment gateway.
 * Each builder (C2BPay, SandB2CPay, SandRefund, SandQuery) fills a business request and serializes
 * it as JSON into BizContent of a common SandPayRequest. It then adds the app id, method name,
 * timestamp and nonce, builds the data to sign with SandPayUtil.BuildC2BRequestParams, and signs
 * that with RSA using the private key. The matching sender (GetQrcode, B2CPay, Refund, Query)
 * posts the request as JSON to SandPayUtil.SandPrePayUrl, parses the common response, and then
 * parses its Data string into a type for that operation. Results come back through Code: 512 for
 * no HTTP response, 511 for an empty body, empty Data or a business failure, and 510 for an
 * exception. B2CPay reports empty Data as 413 instead, and all other cases keep the code the
 * gateway sent.
 */
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.UmsService.SandPay
{
    #region 杉德支付业务类
    /// <summary>
    /// 杉德支付业务类
    /// </summary>
    [DataContract]
    public class SandPayBusiness : SandPayService
    {
        /// <summary>
        /// 获取线下二维码（C扫B）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="publicKey"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public SandPayResponse GetQrcode(SandPayRequest request, string publicKey, string privateKey)
        {
            // All four senders use the same gateway address and the QR timeout setting; only the
            // method name inside the request tells the operations apart.
            string url = SandPayUtil.SandPrePayUrl;
            var sendcontent = "";

            SandPayC2BResponse c2bResponse = new SandPayC2BResponse();
            // Code starts at 200 so the early-return and exception paths have a value to
            // overwrite; once a reply is parsed, this object is replaced.
            SandPayResponse response = new SandPayResponse()
            {
                Code = "200"
            };
            try
            {
                //调用统一下单接口
                sendcontent = ObjectFactory.JsonSerialize(request);
                // A null response counts as a send failure and returns at once with 512, before
                // any body is read.
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(url, sendcontent, SandPayUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.Msg = "在杉德支付中获取线下二维码（C扫B）时无应答";
                    response.Code = "512";//错误码512.HTTP发送错误或无应答
                    Logger.GetRoot().Error(response.Msg);
                    return response;
                }

                // The body is decoded as UTF-8 and logged in full, or as 无返回数据 when it is empty.
                var result = HttpHelper.GetResponseString(httpResponse, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Error("在杉德支付获取线下二维码（C扫B）的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
                if (string.IsNullOrEmpty(result))
                {
                    response.Code = "511";
                    response.Msg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    // From here the gateway's own response object replaces the local one, so its
                    // Code and Msg stand unless the Data checks below override them.
                    response = ObjectFactory.JsonDeserialize<SandPayResponse>(result);
                    if (!string.IsNullOrEmpty(response.Data))
                    {
                        // Data is a JSON string nested inside the outer JSON, so it is parsed a
                        // second time into the C2B shape.
                        c2bResponse = ObjectFactory.JsonDeserialize<SandPayC2BResponse>(response.Data);
                        if (c2bResponse != null)
                        {
                            // A reply is rejected when the sub code is FAILED or when no QR code
                            // came back; any other sub code with a QR code passes through
                            // unchanged.
                            if (c2bResponse.SubCode == "FAILED" || string.IsNullOrEmpty(c2bResponse.QrCode))
                            {
                                Logger.GetRoot().Error("在杉德支付获取线下二维码（C扫B）的业务响应失败或二维码为空");
                                response.Code = "511";
                                response.Msg = "在杉德支付获取线下二维码（C扫B）的业务响应失败或二维码为空";
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Info("在杉德支付获取线下二维码（C扫B）的公共响应的返回数据为空");
                        response.Code = "511";
                        response.Msg = "在杉德支付获取线下二维码（C扫B）的公共响应的返回数据为空";
                    }
                }
            }
            catch (Exception ex)
            {
                // The serialized request is logged with the exception, while Msg carries only the
                // exception message.
                Logger.GetRoot().Error(string.Format("在杉德支付获取线下二维码（C扫B）时出现错误。数据={0}", sendcontent), ex);
                response.Code = "510";//错误码510.处理过程出错
                response.Msg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// C扫B支付
        /// </summary>
        /// <returns></returns>
        public SandPayResponse C2BPay(string appId, string storeNo, string notifyUrl, string txnOrderId, string txnOrderTime, string txnExpireTime, string txnOrderBody, double txnAmt, string areaId, string privateKey, string pubSysKey)
        {
            #region 构建杉德请求数据
            // CreateTime and ExpireTime pass through unchanged from the caller, in whatever format
            // the caller supplies.
            SandPayC2BRequest c2BRequest = new SandPayC2BRequest
            {
                CreateIp = "123",
                CreateTime = txnOrderTime,
                ExpireTime = txnExpireTime,
                TotalAmount = txnAmt,
                OutOrderNo = txnOrderId,
                Body = txnOrderBody,
                StoreId = storeNo,
                NotifyUrl = notifyUrl
            };
            Logger.GetRoot().Info(string.Format("杉德支付C扫B的请求参数：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(c2BRequest)));

            // Each call gets a fresh envelope timestamp in yyyy-MM-dd HH:mm:ss and a new
            // 8-character nonce from SandPayUtil.Nonce.
            SandPayRequest request = new SandPayRequest();
            request.AppId = appId;
            request.Method = "trade.percreate";//接口分类 请求方法名
            request.TimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            request.Nonce = SandPayUtil.Nonce(8);
            // BizContent must be set before the signing data is built, because the signature is
            // computed from the envelope as it stands at that moment.
            request.BizContent = Newtonsoft.Json.JsonConvert.SerializeObject(c2BRequest);
            Logger.GetRoot().Info("杉德支付C扫B待RSA加密的业务参数：" + request.BizContent);

            Dictionary<String, String> dicData = SandPayUtil.BuildC2BRequestParams(request);//创建待签名数据
            // Sign is assigned only after dicData is built, so the signing data is taken while
            // Sign still has no value.
            request.Sign = SandPayUtil.RsaSign(dicData, privateKey, "UTF-8", "RSA");//创建签名
            Logger.GetRoot().Info("杉德支付C扫B的公共请求参数：" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
            #endregion

            // pubSysKey is passed on as the publicKey argument of GetQrcode.
            return GetQrcode(request, pubSysKey, privateKey);
        }

        /// <summary>
        /// B2C支付
        /// </summary>
        /// <param name="request"></param>
        /// <param name="publicKey"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public SandPayResponse B2CPay(SandPayRequest request, string publicKey, string privateKey)
        {
            // Same send, parse and map steps as GetQrcode, with SandPayB2CResponse as the shape of
            // Data.
            string url = SandPayUtil.SandPrePayUrl;
            var sendcontent = "";

            SandPayB2CResponse b2cResponse = new SandPayB2CResponse();
            SandPayResponse response = new SandPayResponse()
            {
                Code = "200"
            };
            try
            {
                //调用统一下单接口
                sendcontent = ObjectFactory.JsonSerialize(request);
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(url, sendcontent, SandPayUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.Msg = "在杉德支付中刷卡支付（B扫C）时无应答";
                    response.Code = "512";//错误码512.HTTP发送错误或无应答
                    Logger.GetRoot().Error(response.Msg);
                    return response;
                }

                var result = HttpHelper.GetResponseString(httpResponse, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Error("在杉德支付获取刷卡支付（B扫C）的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
                if (string.IsNullOrEmpty(result))
                {
                    response.Code = "511";
                    response.Msg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    response = ObjectFactory.JsonDeserialize<SandPayResponse>(result);
                    if (!string.IsNullOrEmpty(response.Data))
                    {
                        b2cResponse = ObjectFactory.JsonDeserialize<SandPayB2CResponse>(response.Data);
                        if (b2cResponse != null)
                        {
                            // Only an explicit FAILED sub code maps to 511; any other sub code,
                            // including a missing one, keeps the gateway's code.
                            if (b2cResponse.SubCode == "FAILED")
                            {
                                Logger.GetRoot().Error("在杉德支付获取刷卡支付（B扫C）的业务响应失败");
                                response.Code = "511";
                                response.Msg = "在杉德支付获取刷卡支付（B扫C）的业务响应失败";
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error("验证杉德支付刷卡支付（B扫C）时返回的数据签名验签未通过");
                        // Unlike the other senders, empty Data here is reported as 413 with a
                        // signature-check message rather than 511.
                        response.Code = "413";
                        response.Msg = "验证杉德支付刷卡支付（B扫C）时返回的数据签名验签未通过";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在杉德支付获取刷卡支付（B扫C）时出现错误。数据={0}", sendcontent), ex);
                response.Code = "510";//错误码510.处理过程出错
                response.Msg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 杉德支付B扫C
        /// </summary>
        /// <returns></returns>
        public SandPayResponse SandB2CPay(string appId, string storeNo, string payMerTranNo, double amount, string tranContent, string scanCodeText, string notifyUrl, string privateKey, string pubSysKey)
        {
            #region 构建杉德请求数据
            // CreateTime is the local time when the request is built, in yyyyMMddHHmmss, and
            // AuthCode carries scanCodeText.
            SandPayB2CRequest b2CRequest = new SandPayB2CRequest
            {
                AuthCode = scanCodeText,
                CreateIp = "1234",
                CreateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss"),
                TotalAmount = amount,
                OutOrderNo = payMerTranNo,
                Body = tranContent,
                StoreId = storeNo,
                NotifyUrl = notifyUrl
            };
            Logger.GetRoot().Info(string.Format("杉德支付B扫C的请求参数：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(b2CRequest)));

            SandPayRequest request = new SandPayRequest();
            request.AppId = appId;
            // Only the method name and the business body differ from C2BPay; the signing order is
            // the same.
            request.Method = "trade.pay";//接口分类 请求方法名
            request.TimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            request.Nonce = SandPayUtil.Nonce(8);
            request.BizContent = Newtonsoft.Json.JsonConvert.SerializeObject(b2CRequest);
            Logger.GetRoot().Info("杉德支付B扫C待RSA加密的业务参数：" + request.BizContent);

            // BuildC2BRequestParams prepares the signing data for every operation in this class,
            // not only C2B.
            Dictionary<String, String> dicData = SandPayUtil.BuildC2BRequestParams(request);//创建待签名数据
            request.Sign = SandPayUtil.RsaSign(dicData, privateKey, "UTF-8", "RSA");//创建签名
            Logger.GetRoot().Info("杉德支付B扫C的公共请求参数：" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
            #endregion

            return B2CPay(request, pubSysKey, privateKey);
        }

        /// <summary>
        /// 杉德支付商户退款
        /// </summary>
        /// <returns></returns>
        public SandPayResponse SandRefund(string appId, string storeNo, string txnOrderId, string origTxnOrderId, string origRespTxnTime, double txnAmt, string privateKey, string pubSysKey)
        {

            #region 构建杉德请求数据
            // OutOrderNo and OrderCreateTime identify the original order, while txnOrderId becomes
            // the new refund request number and RefundAmount is txnAmt as given.
            SandPayRefundRequest refundRequest = new SandPayRefundRequest
            {
                OrderCreateTime = origRespTxnTime,
                OutOrderNo = origTxnOrderId,
                RefundAmount = txnAmt,
                RefundRequestNo = txnOrderId,
                StoreId = storeNo
            };
            Logger.GetRoot().Info(string.Format("杉德支付商户退款请求参数：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(refundRequest)));

            SandPayRequest request = new SandPayRequest();
            request.AppId = appId;
            request.Method = "trade.refund";//接口分类 请求方法名
            request.TimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            request.Nonce = SandPayUtil.Nonce(8);
            request.BizContent = Newtonsoft.Json.JsonConvert.SerializeObject(refundRequest);
            Logger.GetRoot().Info("杉德支付商户退款待RSA加密的业务参数：" + request.BizContent);

            Dictionary<String, String> dicData = SandPayUtil.BuildC2BRequestParams(request);//创建待签名数据
            request.Sign = SandPayUtil.RsaSign(dicData, privateKey, "UTF-8", "RSA");//创建签名
            Logger.GetRoot().Info("杉德支付商户退款的公共请求参数：" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
            #endregion

            // Refund checks the reply the same way B2CPay does, treating only a FAILED sub code as
            // a failure.
            return Refund(request, pubSysKey, privateKey);
        }

        /// <summary>
        /// 商户退款
        /// </summary>
        /// <param name="request"></param>
        /// <param name="publicKey"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public SandPayResponse Refund(SandPayRequest request, string publicKey, string privateKey)
        {
            string url = SandPayUtil.SandPrePayUrl;
            var sendcontent = "";

            // Same flow as GetQrcode with SandPayRefundResponse as the shape of Data, except that
            // the body is logged only when it is empty.
            SandPayRefundResponse refundResponse = new SandPayRefundResponse();
            SandPayResponse response = new SandPayResponse()
            {
                Code = "200"
            };
            try
            {
                //调用退款接口
                sendcontent = ObjectFactory.JsonSerialize(request);
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(url, sendcontent, SandPayUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.Msg = "在杉德支付中商户退款时无应答";
                    response.Code = "512";//错误码512.HTTP发送错误或无应答
                    Logger.GetRoot().Error(response.Msg);
                    return response;
                }

                var result = HttpHelper.GetResponseString(httpResponse, System.Text.Encoding.GetEncoding("utf-8"));
                if (string.IsNullOrEmpty(result))
                {
                    Logger.GetRoot().Error("在杉德支付商户退款的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
                    response.Code = "511";
                    response.Msg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    response = ObjectFactory.JsonDeserialize<SandPayResponse>(result);
                    if (!string.IsNullOrEmpty(response.Data))
                    {
                        refundResponse = ObjectFactory.JsonDeserialize<SandPayRefundResponse>(response.Data);
                        if (refundResponse != null)
                        {
                            if (refundResponse.SubCode == "FAILED")
                            {
                                Logger.GetRoot().Error("在杉德支付商户退款的业务响应失败");
                                response.Code = "511";
                                response.Msg = "在杉德支付商户退款的业务响应失败";
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Info("在杉德支付商户退款的公共响应的返回数据为空");
                        response.Code = "511";
                        response.Msg = "在杉德支付商户退款的公共响应的返回数据为空";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在杉德支付商户退款时出现错误。数据={0}", sendcontent), ex);
                response.Code = "510";//错误码510.处理过程出错
                response.Msg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 杉德支付查询交易状态
        /// </summary>
        /// <returns></returns>
        public SandPayResponse SandQuery(string appId, string storeNo, string orderNo, string time, string privateKey, string pubSysKey)
        {
            // The envelope is created before the try block, so Query always receives an object
            // even if filling or signing it throws.
            SandPayRequest request = new SandPayRequest();
            SandPayTradeQueryRequest queryRequest = new SandPayTradeQueryRequest
            {
                OrderCreateTime = time,
                OutOrderNo = orderNo
            };
            Logger.GetRoot().Info(string.Format("杉德支付查询订单状态请求参数：{0}", Newtonsoft.Json.JsonConvert.SerializeObject(queryRequest)));
            // Any exception while filling or signing is logged with its stack trace only, and the
            // request is still sent as far as it was filled.
            try
            {
                #region 构建杉德请求数据
                request.AppId = appId;
                request.Method = "trade.query";//接口分类 请求方法名
                request.TimeStamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                request.Nonce = SandPayUtil.Nonce(8);
                request.BizContent = Newtonsoft.Json.JsonConvert.SerializeObject(queryRequest);
                Logger.GetRoot().Info("杉德支付查询订单状态待RSA加密的业务参数：" + request.BizContent);

                Dictionary<String, String> dicData = SandPayUtil.BuildC2BRequestParams(request);//创建待签名数据
                request.Sign = SandPayUtil.RsaSign(dicData, privateKey, "UTF-8", "RSA");//创建签名
                Logger.GetRoot().Info("杉德支付查询订单状态的公共请求参数：" + Newtonsoft.Json.JsonConvert.SerializeObject(request));
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("杉德支付查询订单状态组装请求参数出现错误：" + ex.StackTrace);
            }

            return Query(request, pubSysKey, privateKey);
        }

        /// <summary>
        /// 查询交易状态
        /// </summary>
        /// <param name="request"></param>
        /// <param name="publicKey"></param>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public SandPayResponse Query(SandPayRequest request, string publicKey, string privateKey)
        {
            // Same flow as GetQrcode with SandPayTradeQueryResponse as the shape of Data.
            string url = SandPayUtil.SandPrePayUrl;
            var sendcontent = "";

            SandPayTradeQueryResponse queryResponse = new SandPayTradeQueryResponse();
            SandPayResponse response = new SandPayResponse()
            {
                Code = "200"
            };
            try
            {
                //调用查询接口
                sendcontent = ObjectFactory.JsonSerialize(request);
                HttpWebResponse httpResponse = HttpHelper.CreatePostHttpResponse(url, sendcontent, SandPayUtil.GetQrcodeTimeOut, null, null, null, "application/json", Encoding.UTF8);
                if (httpResponse == null)
                {
                    response.Msg = "在杉德支付中查询订单状态时无应答";
                    response.Code = "512";//错误码512.HTTP发送错误或无应答
                    Logger.GetRoot().Error(response.Msg);
                    return response;
                }

                var result = HttpHelper.GetResponseString(httpResponse, System.Text.Encoding.GetEncoding("utf-8"));
                Logger.GetRoot().Error("在杉德支付查询订单状态的应答结果：" + (string.IsNullOrEmpty(result) ? "无返回数据" : result));
                if (string.IsNullOrEmpty(result))
                {
                    response.Code = "511";
                    response.Msg = string.IsNullOrEmpty(result) ? "无返回数据" : result;
                }
                else
                {
                    response = ObjectFactory.JsonDeserialize<SandPayResponse>(result);
                    if (!string.IsNullOrEmpty(response.Data))
                    {
                        queryResponse = ObjectFactory.JsonDeserialize<SandPayTradeQueryResponse>(response.Data);
                        if (queryResponse != null)
                        {
                            // This check is stricter than in the other senders: any sub code other
                            // than SUCCESS gives 511, and Msg is built from
                            // SandPayUtil.GetQueryMsg for that sub code.
                            if (queryResponse.SubCode != "SUCCESS")
                            {
                                Logger.GetRoot().Error(string.Format("在杉德交易状态查询中：{0}", SandPayUtil.GetQueryMsg(queryResponse.SubCode)));
                                response.Code = "511";
                                response.Msg = string.Format("在杉德交易状态查询中：{0}", SandPayUtil.GetQueryMsg(queryResponse.SubCode));
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Info("在杉德支付交易状态查询的公共响应的返回数据为空");
                        response.Code = "511";
                        response.Msg = "在杉德支付交易状态查询的公共响应的返回数据为空";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在杉德支付交易状态查询时出现错误。数据={0}", sendcontent), ex);
                response.Code = "510";//错误码510.处理过程出错
                response.Msg = ex.Message;
            }

            return response;
        }
    }
    #endregion
}
