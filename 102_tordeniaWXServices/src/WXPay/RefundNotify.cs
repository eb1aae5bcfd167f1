/*
 * Handles a refund result notification posted to an ASP.NET page. ProcessNotify reads the posted
 * data without a signature check and runs UpdateMerchantInfoEventHandler. It then decrypts
 * req_info with a key derived from MerchantInfo.PartnerKey and confirms the transaction through an
 * order query. Finally it raises ResultNotifyProcessed and writes a SUCCESS or FAIL XML reply.
 * Each failure path writes its own FAIL reply and ends the response.
 */
using tordenia.Util;
using System;
using System.Web;


namespace tordenia.WXServices.WXPay
{
    /// <summary>
    /// 退款结果通知服务基类
    /// </summary>
    public class RefundNotify : Notify
    {
        /// <summary>
        /// 退款结果由微信服务器通知时触发，用于确认退款结果
        /// </summary>
        public event EventHandler<ResultNotifyProcessedEventArgs> ResultNotifyProcessed;

        /// <summary>
        /// 商户信息成功后触发
        /// </summary>
        public event EventHandler<ResultNotifyProcessedEventArgs> UpdateMerchantInfoEventHandler;
        public RefundNotify(System.Web.UI.Page page)
            : base(page)
        {
        }
        public override void ProcessNotify()
        {
            WxPayData notifyData = GetNotifyDataNotCheckSign();
            WxPayData res;
            // Without req_info there is nothing to decrypt, so a FAIL reply is written before any
            // handler runs.
            if (!notifyData.IsSet("req_info"))
            {
                res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "支付结果中req_info不存在");
                Logger.GetRoot().Error("The Pay result is error : " + res.ToXml());
                page.Response.Write(res.ToXml());
                page.Response.End();
            }

            // This subscriber runs before decryption, which reads this.MerchantInfo.PartnerKey;
            // any exception it throws becomes a 商户信息无效 FAIL reply.
            if (null != this.UpdateMerchantInfoEventHandler)
            {
                try
                {
                    ResultNotifyProcessedEventArgs ar = new ResultNotifyProcessedEventArgs(notifyData);
                    this.UpdateMerchantInfoEventHandler(this, ar);
                }
                catch (Exception e)
                {
                    res = new WxPayData();
                    res.SetValue("return_code", "FAIL");
                    res.SetValue("return_msg", "商户信息无效");
                    Logger.GetRoot().Error("商户信息无效。", e);
                    page.Response.Write(res.ToXml());
                    page.Response.End();
                    return;
                }
            }
            string reqInfo= notifyData.GetValue("req_info").ToString();
            // DecodeReqInfo returns null only after it has already written its own FAIL reply,
            // which is why this method simply returns in that case.
            WxPayData decodeReqInfo = this.DecodeReqInfo(reqInfo);

            if (decodeReqInfo == null || decodeReqInfo.GetValues().Count < 0)
            {
                return;
            }

            // transaction_id from the decrypted XML drives the order query that must succeed
            // before subscribers hear about the refund.
            string transaction_id = decodeReqInfo.GetValue("transaction_id").ToString();
            //查询订单
            if (!this.QueryOrder(this.MerchantInfo, transaction_id))
            {
                //若订单查询失败，则立即返回结果给微信支付后台
                res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "订单查询失败");
                Logger.GetRoot().Error("Order query failure : " + res.ToXml());
                page.Response.Write(res.ToXml());
                page.Response.End();
            }
            else
            {
                //查询订单成功
                res = new WxPayData();
                ResultNotifyProcessedEventArgs ea = new ResultNotifyProcessedEventArgs(decodeReqInfo);
                // Subscribers report a problem by setting ea.Error; that text becomes return_msg
                // with FAIL, and otherwise SUCCESS and OK are sent.
                this.ResultNotifyProcessed(this, ea);
                if (string.IsNullOrEmpty(ea.Error))
                {
                    res.SetValue("return_code", "SUCCESS");
                    res.SetValue("return_msg", "OK");
                }
                else
                {
                    res.SetValue("return_code", "FAIL");
                    res.SetValue("return_msg", ea.Error);
                }
                Logger.GetRoot().Info("order query success : " + res.ToXml());
                page.Response.Write(res.ToXml());
                page.Response.End();
            }
        }
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="merchantInfo"></param>
        /// <param name="transaction_id"></param>
        /// <returns></returns>
        private bool QueryOrder(WXMerchantInfo merchantInfo,string transaction_id)
        {
            WxPayData req = new WxPayData();
            req.SetValue("transaction_id", transaction_id);
            WxPayData res = tordenia.WXServices.WXPay.WxPayApi.OrderQuery(merchantInfo, req, 6);
            // Both return_code and result_code must equal SUCCESS; any other combination counts as
            // a failed query.
            if (res.GetValue("return_code").ToString() == "SUCCESS" && res.GetValue("result_code").ToString() == "SUCCESS")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 解密请求的退款结果信息
        /// </summary>
        /// <param name="reqInfo"></param>
        /// <returns></returns>
        public WxPayData DecodeReqInfo(string reqInfo)
        {
            WxPayData res = new WxPayData();
            try
            {
                //base64编码解码
                byte[] bt= Convert.FromBase64String(reqInfo);
                // Decoding and re-encoding means malformed base64 throws here and lands in the
                // catch, and the decrypt call receives the re-encoded text.
                string req_info =Convert.ToBase64String(bt);
                //商户密钥并转换为小写,进行AES-256-ECB解密
                string chippedKey = MD5Util.GetMD5(this.MerchantInfo.PartnerKey, "UTF-8").ToLower();                
                // The key is the lowercase hex MD5 of PartnerKey, and the decrypted XML is parsed
                // without a signature check.
                string xmlStr = AESUtil.Decrypt(req_info, chippedKey);
                Logger.GetRoot().Debug("req_info解密后内容: " + xmlStr);
                res.FromXmlNotCheckSign(xmlStr);
            }
            catch(Exception dee)
            {
                // The null result tells ProcessNotify to stop, because the FAIL reply is written
                // right here.
                res = null;
                //若解密失败，则立即返回结果给微信支付后台
                WxPayData data = new WxPayData();
                data.SetValue("return_code", "FAIL");
                data.SetValue("return_msg", "解密req_info失败");
                Logger.GetRoot().Error("decode req_info failure : " + dee);
                page.Response.Write(data.ToXml());
                page.Response.End();
            }            
            return res;
        }
    }
}
