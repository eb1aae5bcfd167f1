using tordenia.Util;
using System;

namespace tordenia.WXServices.WXPay
{
    /// <summary>
    /// 支付结果通知回调处理类: takes the notice WeChat Pay posts, has the page fill in the area's merchant, checks the
    /// notice's signature with the merchant key and that WeChat Pay knows the order as paid, then hands the notice to
    /// the page and answers WeChat Pay
    /// </summary>
    public class ResultNotify : Notify
    {
        /// <summary>
        /// 支付结果由微信服务器通知并确认订单已支付后触发，用于更新订单
        /// </summary>
        public event EventHandler<ResultNotifyProcessedEventArgs> ResultNotifyProcessed;

        /// <summary>
        /// 收到通知后触发，由页面填写通知所属分区的商户信息
        /// </summary>
        public event EventHandler<ResultNotifyProcessedEventArgs> UpdateMerchantInfoEventHandler;

        public ResultNotify(System.Web.UI.Page page)
            : base(page)
        {
        }

        public override void ProcessNotify()
        {
            WxPayData notifyData = GetNotifyDataNotCheckSign();
            if (!notifyData.IsSet("transaction_id"))
            {
                Answer("FAIL", "支付结果中微信订单号不存在");
                return;
            }
            if (null != this.UpdateMerchantInfoEventHandler)
            {
                try
                {
                    this.UpdateMerchantInfoEventHandler(this, new ResultNotifyProcessedEventArgs(notifyData));
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("商户信息无效。", e);
                    Answer("FAIL", "商户信息无效");
                    return;
                }
            }
            if (!CheckSign(notifyData, this.MerchantInfo.PartnerKey))
            {
                return;
            }
            WxPayData req = new WxPayData();
            req.SetValue("transaction_id", notifyData.GetValue("transaction_id").ToString());
            WxPayData query = WxPayApi.OrderQuery(this.MerchantInfo, req, 6);
            if (!("SUCCESS".Equals(query.GetValue("return_code")) && "SUCCESS".Equals(query.GetValue("result_code"))))
            {
                Answer("FAIL", "订单查询失败");
                return;
            }
            ResultNotifyProcessedEventArgs ea = new ResultNotifyProcessedEventArgs(notifyData);
            if (null != this.ResultNotifyProcessed)
            {
                this.ResultNotifyProcessed(this, ea);
            }
            if (string.IsNullOrEmpty(ea.Error))
            {
                Answer("SUCCESS", "OK");
            }
            else
            {
                Answer("FAIL", ea.Error);
            }
        }

        private void Answer(string code, string msg)
        {
            WxPayData res = new WxPayData();
            res.SetValue("return_code", code);
            res.SetValue("return_msg", msg);
            Logger.GetRoot().Info("Pay notify answer : " + res.ToXml());
            page.Response.Write(res.ToXml());
            page.Response.End();
        }
    }
}
