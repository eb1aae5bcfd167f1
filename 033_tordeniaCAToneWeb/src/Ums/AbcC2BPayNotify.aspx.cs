/*
 * Handles the bank's payment notice for a QR code the customer scanned. The Base64 body is read
 * and decoded, its signature is checked, the order named in Input1 is charged off through the
 * order web service, and a signed JSON reply is written back as plain text. Page_Load owns parsing
 * and the reply, while ChargeOff only reports a code and message, 0 meaning success. Any exception
 * during parsing or replying is only logged, so no reply body is written in that case.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using tordenia.Util;
using Logger = tordenia.Util.Logger;
using ResResult = tordenia.CATone.WSModel.ResResult;
using ObjectFactory = tordenia.Util.ObjectFactory;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.Abc;
using tordenia.os.Util;


namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 中国农业银行C扫B（主扫）付款通知
    /// </summary>
    public partial class AbcC2BPayNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HttpRequest request = this.Context.Request;

            try
            {
                //农行返回被Base64编码的请求
                string requestBody = AbcC2BQuery.GetRequestBody(request);

                // An empty body ends the request with nothing written back; so does an empty
                // decode result below.
                if (string.IsNullOrWhiteSpace(requestBody))
                {
                    Logger.GetRoot().Error("农业银行扫码支付付款通知错误：请求为空。");
                    return;
                }

                //对请求进行解码
                Dictionary<string, string> abcResult = AbcTradeUtil.RequestBodyOfBase64(requestBody);

                // The three keys are read with the dictionary indexer, spelled as the decoder
                // stores them, so a missing key throws and lands in the outer catch.
                string requsetBodyOfDecoded = abcResult["requsetBodyOfDecoded"];
                string requsetBody = abcResult["requsetBody"];
                string signatureString = abcResult["signatureString"];

                if (string.IsNullOrWhiteSpace(requsetBodyOfDecoded) || string.IsNullOrWhiteSpace(requsetBody) || string.IsNullOrWhiteSpace(signatureString))
                {
                    Logger.GetRoot().Error("农业银行扫码支付付款通知错误：解析结果为空。");
                    return;
                }

                Logger.GetRoot().Info("农业银行扫码支付付款通知: " + requsetBodyOfDecoded);

                // The decoded text is what gets deserialized, while the signature below is checked
                // against the raw requsetBody.
                AbcC2BModel<ChargeNoticeHead, ChargeNoticeInfo> chargeNoticeObj = Newtonsoft.Json.JsonConvert.DeserializeObject<AbcC2BModel<ChargeNoticeHead, ChargeNoticeInfo>>(requsetBodyOfDecoded);

                /**
                 * EpayCode 扫码交易码
                 */
                string txCode = chargeNoticeObj.Msg.Info.EpayCode;

                //定义付款通知返回信息
                AbcC2BModel<ChargeNoticeRetHead, ChargeNoticeRetInfo> chargeNoticeRetObj = new AbcC2BModel<ChargeNoticeRetHead, ChargeNoticeRetInfo>();
                ChargeNoticeRetHead chargeNoticeRetHead = chargeNoticeRetObj.Msg.Head;
                ChargeNoticeHead chargeNoticeHead = chargeNoticeObj.Msg.Head;

                #region 验签
                
                // The signature is verified with the transaction code taken from the decoded
                // message, so deserialization has to come first. On failure a reply is still sent,
                // echoing the notice's Channel and TransSeqNum with return code JH12.
                bool verifyResult = AbcC2BQuery.AbcC2BSignVerify(requsetBody, signatureString, txCode);

                if (!verifyResult)
                {
                    Logger.GetRoot().Error("农业银行扫码支付付款通知签名验证失败: " + txCode);

                    chargeNoticeRetHead.Channel = chargeNoticeObj.Msg.Head.Channel;
                    chargeNoticeRetHead.TransSeqNum = chargeNoticeObj.Msg.Head.TransSeqNum;
                    chargeNoticeRetHead.ReturnCode = "JH12";
                    chargeNoticeRetHead.ReturnMessage = "签名验证失败，请联系客服。";

                    string result = Newtonsoft.Json.JsonConvert.SerializeObject(chargeNoticeRetObj);
                    // Replies are signed with the same transaction code as the notice before being
                    // written.
                    result = AbcC2BQuery.AbcC2BSign(result, txCode);

                    Response.Charset = "utf-8";
                    Response.ContentType = "text/plain";
                    Response.Write(result);
                    return;
                }
                else
                {
                    Logger.GetRoot().Info("农业银行扫码支付付款通知签名验证:" + verifyResult);
                }

                #endregion

                #region 通知销账

                // Both header fields are copied from the notice, as in the failure reply above.
                chargeNoticeRetHead.Channel = chargeNoticeObj.Msg.Head.Channel;
                chargeNoticeRetHead.TransSeqNum = chargeNoticeObj.Msg.Head.TransSeqNum;

                //OrderUtil保存的格式 areaId+"-"+orderId+"_"+TransSeqNum
                string[] arr = chargeNoticeObj.Msg.Info.Input1.Split('-');
                // Input1 is split on '-' and then '_'. For example, "12-A100_777" gives areaId 12
                // and orderId "A100". A value without '-' or with a non-numeric area throws, and
                // that case is only logged.
                int areaId = Convert.ToInt32(arr[0]);
                string orderId = arr[1].Split('_')[0];

                ChargeNoticeRetInfo chargeNoticeRetInfo = chargeNoticeRetObj.Msg.Info;
                ChargeNoticeInfo chargeNoticeInfo = chargeNoticeObj.Msg.Info;

                chargeNoticeRetInfo.EpayCode = txCode;
                chargeNoticeRetInfo.TraceNo = chargeNoticeInfo.TraceNo;

                // RefundFlag is "true" in both the success and failure replies.
                chargeNoticeRetInfo.RefundFlag = "true";

                // Any nonzero key from ChargeOff (1, 2 or -1) produces return code JH12 with the
                // message appended, and the reply is still sent.
                KeyValuePair<int, string> chargeOffResult = ChargeOff(areaId, orderId);

                if (chargeOffResult.Key != 0)
                {
                    chargeNoticeRetHead.ReturnCode = "JH12";
                    chargeNoticeRetHead.ReturnMessage = "销账失败" + chargeOffResult.Value;
                    chargeNoticeRetInfo.RefundFlag = "true";

                    Logger.GetRoot().Error("农业银行扫码支付付款通知销账错误:" + chargeOffResult.Value);
                }
                else
                {
                    chargeNoticeRetHead.ReturnCode = "0000";
                    chargeNoticeRetHead.ReturnMessage = "销账成功";
                    Logger.GetRoot().Info("农业银行扫码支付付款通知销账成功");
                }

                string replyText = Newtonsoft.Json.JsonConvert.SerializeObject(chargeNoticeRetObj);
                replyText = AbcC2BQuery.AbcC2BSign(replyText, txCode);

                Response.Charset = "utf-8";
                Response.ContentType = "text/plain";
                Response.Write(replyText);
                Logger.GetRoot().Info("农业银行扫码支付付款通知返回服务器完毕");

                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("农业银行扫码支付账单查询异常.", ex);
            }            
        }

        /// <summary>
        /// Loads the order and, only if it is still ToBePaid, marks it Paid with the current time
        /// and PayType AbcEAppCSb, then submits it via PayOrder2. It returns 1 when no order data
        /// comes back and 2 when the lookup throws. It returns -1 when confirmation fails, throws,
        /// or the order is not awaiting payment, and 0 with "success" otherwise.
        /// </summary>
        private KeyValuePair<int, string> ChargeOff(int areaId, string orderId)
        {
            OrderModel orderModel = null;
            CAToneOrderWebService orderService = null;
            ResResult resResult;

            #region 查询订单

            try
            {
                orderService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                resResult = orderService.GetOrder(areaId, orderId);

                // The lookup counts as found whenever Data is non-null; its ErrCode is not
                // examined.
                if (resResult.Data != null)
                {
                    orderModel = resResult.Data as OrderModel;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("中国农业银行C扫B（主扫）支付结果通知查询订单[{0}]时出现异常。", orderId));
                    return new KeyValuePair<int, string>(1, "未查询到订单:orderId = " + orderId);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("中国农业银行C扫B（主扫）支付结果通知查询订单[{0}]时出现异常。", orderId), ex);
                return new KeyValuePair<int, string>(2, "查询订单出现异常:orderId = " + orderId);
            }

            #endregion

            #region 记录支付信息，销账

            try
            {
                // A repeated notice for an order that is no longer ToBePaid gets -1, so the bank
                // receives JH12 instead of a second charge-off.
                if (orderModel.Status == OrderStatus.ToBePaid)
                {
                    orderModel.TradeTime = DateTime.Now;
                    orderModel.Status = OrderStatus.Paid;
                    orderModel.PayType = PayType.AbcEAppCSb;

                    Logger.GetRoot().Info(string.Format("中国农业银行C扫B（主扫）支付结果通知，正在向系统确认缴费【{0}】......", orderModel.OrderNo));
                    
                    // The update passes the order's own AreaID, not the one parsed from Input1.
                    orderService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    ResResult resultModel = orderService.PayOrder2(orderModel.AreaID, orderModel);

                    if (resultModel.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(string.Format("中国农业银行C扫B（主扫）支付结果通知，完成了订单【{0}】的确认缴费。", orderModel.OrderNo));
                        return new KeyValuePair<int, string>(0, "success");
                    }
                    else
                    {
                        return new KeyValuePair<int, string>(-1, resultModel.ErrMsg);
                    }
                }
                else
                {
                    Logger.GetRoot().Error("订单已支付:订单号 = " + orderId);
                    return new KeyValuePair<int, string>(-1, "订单已支付:订单号 = " + orderId);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("中国农业银行C扫B（主扫）支付结果通知，销账更新订单[{0}]时出现异常。", orderId), ex);
                return new KeyValuePair<int, string>(-1, "销账更新订单出现异常:订单号 = " + orderId);
            }

            #endregion
        }
        
    }
}
