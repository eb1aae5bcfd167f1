/*
 * Handles a WeChat Pay V3 callback posted to an ASP.NET page. ProcessNotify reads the body through
 * GetNotifyData, deserializes it into BaseNotifyModel, logs it and AES-GCM decrypts the resource.
 * It sends the result to ProcessRefundNotify when resource.original_type is "refund" and to
 * ProcessPayNotify otherwise. Each handler rejects data without a transaction_id and then raises
 * its own event, so subscribers must be attached before ProcessNotify runs.
 */
using tordenia.Util;
using tordenia.WXServices.WXPay;
using System;
using System.Web;
using System.Web.UI;
namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 支付结果通知回调处理类
    /// 负责接收微信支付后台发送的支付结果并对订单有效性进行验证，将验证结果反馈给微信支付后台
    /// </summary>
    public class PayNotify : NotifyV3
    {
        /// <summary>
        /// 支付结果通知事件
        /// 在处理完支付回调结果后通知该事件
        /// </summary>
        public event EventHandler<NotifyProcessedEventArgs> NotifyProcessedHandler;
        /// <summary>
        /// 退款结果通知事件
        /// 在处理完退款回调结果后通知该事件
        /// </summary>
        public event EventHandler<NotifyProcessedEventArgs> RefundNotifyProcessedHandler;
        /// <summary>
        /// The page is passed to NotifyV3, whose page field the handlers below use to write the
        /// reply and end the response.
        /// </summary>
        public PayNotify(Page page) : base(page) { }
        public override void ProcessNotify()
        {
            BaseResponse baseResponse = GetNotifyData();//转换数据格式并验证签名
            //如果返回失败
            if (baseResponse.code == "FAIL")
            {
                // Returns without writing a reply here or raising any event.
                return;
            }
            BaseNotifyModel baseNotifyModel = ObjectFactory.JsonDeserialize<BaseNotifyModel>(baseResponse.Data);
            
            // Calling Equals on the literal keeps a null original_type from throwing; null, or any
            // value other than "refund", is logged and later handled as a payment.
            if ("refund".Equals(baseNotifyModel.resource.original_type))
            {
                Logger.GetRoot().Info("接收到微信无感支付订单退款结果通知: " + baseResponse.Data);

            }
            else
            {
                Logger.GetRoot().Info("接收到微信无感支付订单支付结果通知: " + baseResponse.Data);
            }
            //AEAS得到密文解密数据
            string info = WxSignature.AesGcmDecrypt(baseNotifyModel.resource.associated_data, WXPayUtil.APIv3, baseNotifyModel.resource.nonce, baseNotifyModel.resource.ciphertext);
            // Branching happens only after decryption with the APIv3 key, so both kinds reach
            // their handlers as decrypted plaintext JSON.
            if ("refund".Equals(baseNotifyModel.resource.original_type))
            {
                ProcessRefundNotify(info);

            }
            else
            {
                ProcessPayNotify(info);
            }
        }
        /// <summary>
        /// 共享停车支付回调处理
        /// </summary>
        /// <param name="desInfo">回调数据</param>
        private void ProcessPayNotify(string desInfo)
        {
            // The decrypted text is parsed only to check transaction_id; an empty or missing one
            // writes a FAIL XML reply and ends the response.
            PayNotifyModel payNotifyModel = ObjectFactory.JsonDeserialize<PayNotifyModel>(desInfo);
            //检查支付结果中transaction_id是否存在
            if (string.IsNullOrEmpty(payNotifyModel.transaction_id))
            {
                //若支付失败则不继续回调执行
                WxPayData result = new WxPayData();
                result.SetValue("return_code", "FAIL");
                result.SetValue("return_msg", "支付结果中微信订单号不存在");
                Logger.GetRoot().Error("The Pay result is error : " + result.ToXml());
                page.Response.Write(result.ToXml());
                page.Response.End();
            }
            //若交易成功，则调用事件接口
            if (NotifyProcessedHandler != null)
            {
                try
                {
                    // Subscribers receive the decrypted JSON string, not the parsed model, and
                    // must parse it themselves.
                    NotifyProcessedEventArgs args = new NotifyProcessedEventArgs(desInfo);
                    NotifyProcessedHandler(this, args);
                }
                catch (Exception ex)
                {
                    // An exception from a subscriber becomes a FAIL reply; when no subscriber is
                    // attached, or it returns normally, this method writes nothing.
                    WxPayData result = new WxPayData();
                    result.SetValue("return_code", "FAIL");
                    result.SetValue("return_msg", "扣费受理无效");

                    Logger.GetRoot().Error("获取扣费受理回调数据失败！", ex);
                    page.Response.Write(result.ToXml());
                    page.Response.End();
                }
            }
        }
        /// <summary>
        /// 共享停车退款回调处理
        /// </summary>
        /// <param name="desInfo">回调数据</param>
        private void ProcessRefundNotify(string desInfo)
        {
            // Same check as the payment path, but with the refund model and a refund-specific FAIL
            // message.
            WxNoPswRefundNotifyV3Model payNotifyModel = ObjectFactory.JsonDeserialize<WxNoPswRefundNotifyV3Model>(desInfo);
            //检查退款结果中transaction_id是否存在
            if (string.IsNullOrEmpty(payNotifyModel.transaction_id))
            {
                //若退款失败则不继续回调执行
                WxPayData result = new WxPayData();
                result.SetValue("return_code", "FAIL");
                result.SetValue("return_msg", "退款结果中微信订单号不存在");
                Logger.GetRoot().Error("The refund result is error : " + result.ToXml());
                page.Response.Write(result.ToXml());
                page.Response.End();
            }
            //若交易成功，则调用事件接口
            if (RefundNotifyProcessedHandler != null)
            {
                try
                {
                    NotifyProcessedEventArgs args = new NotifyProcessedEventArgs(desInfo);
                    RefundNotifyProcessedHandler(this, args);
                }
                catch (Exception ex)
                {
                    // A throwing refund subscriber is logged with its exception and answered with
                    // a FAIL reply, as on the payment path.
                    WxPayData result = new WxPayData();
                    result.SetValue("return_code", "FAIL");
                    result.SetValue("return_msg", "退款回调无效");
                    Logger.GetRoot().Error("获取退款回调数据失败！", ex);
                    page.Response.Write(result.ToXml());
                    page.Response.End();
                }
            }
        }

    }
}
