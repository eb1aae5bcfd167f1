/*
 * Handles version-3 WeChat Pay notifications by reusing WXPayNotify's order and refund saving.
 * Page_Load replaces the base handler with a PayNotify that raises separate events for payment
 * results and refund results. Each handler deserializes the JSON body and rewrites success_time
 * into DateUtil's long text form, using the current time when parsing fails. It then stores the
 * returned error text on the event. Payments always take the no-password path of SaveOrder.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.WXServices;
using tordenia.WXServices.Msg;
using tordenia.WXServices.WXPay;
using tordenia.WXServices.WXPayV3;
using tordenia.Util;

namespace tordenia.CATone.Web.Park
{
    public class WXPayNotifyV3 : WXPayNotify
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            PayNotify notify = new PayNotify(this);
            notify.NotifyProcessedHandler += new EventHandler<NotifyProcessedEventArgs>(PayNotify_OnPayResultNotifyProcessed);
            notify.RefundNotifyProcessedHandler += new EventHandler<NotifyProcessedEventArgs>(PayNotify_OnRefundResultNotifyProcessed);
            notify.ProcessNotify();
        }

        private void PayNotify_OnPayResultNotifyProcessed(object sender, NotifyProcessedEventArgs e)
        {
            // An empty body leaves e.Error untouched and saves nothing.
            if (!string.IsNullOrEmpty(e.NotifyData))
            {
                PayNotifyModel notifyData = ObjectFactory.JsonDeserialize<PayNotifyModel>(e.NotifyData);
                try
                {
                    // Normalising the time here lets SaveOrder and SaveRefund use it in the same
                    // text form that the WxPayData path supplies.
                    notifyData.success_time = DateUtil.ToLongText(DateTime.Parse(notifyData.success_time));
                }
                catch (Exception)
                {
                    notifyData.success_time = DateUtil.ToLongText(DateTime.Now);
                }

                // ParseAttach runs before AreaID is read for SaveOrder.
                notifyData.ParseAttach();
                e.Error = SaveOrder(notifyData.AreaID, notifyData, true);
            }
        }

        private void PayNotify_OnRefundResultNotifyProcessed(object sender, NotifyProcessedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NotifyData))
            {
                WxNoPswRefundNotifyV3Model notifyData = ObjectFactory.JsonDeserialize<WxNoPswRefundNotifyV3Model>(e.NotifyData);
                try
                {
                    notifyData.success_time = DateUtil.ToLongText(DateTime.Parse(notifyData.success_time));
                }
                catch (Exception)
                {
                    notifyData.success_time = DateUtil.ToLongText(DateTime.Now);
                }

                e.Error = SaveRefund(notifyData);
            }
        }
    }
}
