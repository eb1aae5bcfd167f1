/*
 * Handles the WeChat Pay v3 park-in state change callback. ProcessNotify reads the notification
 * through GetNotifyData, deserializes it into BaseNotifyModel, and decrypts its resource with
 * AES-GCM using the APIv3 key. The decrypted JSON is then handed to NotifyProcessedHandler
 * subscribers, and if one of them throws, a FAIL XML reply is written and the response ended.
 */
using System;
using System.Web.UI;
using tordenia.Util;
using tordenia.WXServices.WXPay;
using System.Security.Cryptography;
using System.Collections.Concurrent;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 无感知支付-停车入场状态变更通知
    /// </summary>
    public class ParkInNotify : NotifyV3
    {
        /// <summary>
        /// 通知处理完毕后交给支付平台的事件
        /// </summary>
        public event EventHandler<NotifyProcessedEventArgs> NotifyProcessedHandler;

        public ParkInNotify(Page page) : base(page)
        {
        }

        public override void ProcessNotify()
        {
            BaseResponse ret = GetNotifyData();// 获取通知内容
            if (ret.code == "FAIL")
            {
            }
            else
            {
                BaseNotifyModel ntfy = ObjectFactory.JsonDeserialize<BaseNotifyModel>(ret.Data);
                Logger.GetRoot().Info("接收到微信无感支付的停车入场状态变更通知: " + ret.Data);
                // associated_data, nonce and ciphertext all come from the resource object. The
                // decrypted text is logged at Debug level.
                string result = WxSignature.AesGcmDecrypt(ntfy.resource.associated_data, WXPayUtil.APIv3, ntfy.resource.nonce, ntfy.resource.ciphertext);
                Logger.GetRoot().Debug("接收到微信无感支付的停车入场状态变更通知 - 解密: " + result);
                // 支付平台处理
                if (null != NotifyProcessedHandler)
                {
                    // With no subscriber, the decrypted content is only logged. This catch covers
                    // the handler call and the ParkInNotifyModel parse after it, but not the
                    // earlier deserialization or decryption.
                    try
                    {
                        NotifyProcessedEventArgs e = new NotifyProcessedEventArgs(result);
                        NotifyProcessedHandler(this, e);// 交给支付平台完毕后续操作
                        ParkInNotifyModel model = ObjectFactory.JsonDeserialize<ParkInNotifyModel>(result);
                    }
                    catch (Exception ex)
                    {
                        // The FAIL reply is WxPayData XML with return_code and return_msg, and
                        // Response.End stops any further page output.
                        WxPayData res = new WxPayData();
                        res.SetValue("return_code", "FAIL");
                        res.SetValue("return_msg", "入场状态变更无效");
                        Logger.GetRoot().Error("微信无感支付的停车入场状态变更通知失败！", ex);
                        page.Response.Write(res.ToXml());
                        page.Response.End();
                    }
                }
            }
        }
    }
}
