/*
 * Confirms visitor and guest registration orders through web services and reacts to a successful
 * result. For a visitor order, submitting status 1 creates a QR code when VisitorApprovalStep is
 * 0; notifications are then sent on a separate thread. SendApproveVisitorOrderMsg picks result or
 * application messages by VisitorApprovalStep and sends them over the WeChat mini program, WeChat
 * official account and Alipay. Guest orders get only the QR code step and error logging.
 */
using System.Threading;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.Util;
using ResResult = tordenia.CATone.WSModel.ResResult;
using tordenia.AlipayServices.Msg;
using tordenia.WXServices.Msg;
using Newtonsoft.Json;
using System.Web;
using ObjectFactory = tordenia.Util.ObjectFactory;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 访客工具方法
    /// @date    2017-02-10    OSPLATFORM-5940  写文件。
    /// @date    2017-08-22    OSPLATFORM-7261  访客优化，简化登记流程点评。
    /// @date    2017-09-07    OSPLATFORM-7326  【3.19.0.5720】访客登记微信发送距离点评。 
    /// @date    2017-09-15    OSPLATFORM-8079  访客二维码审核逻辑调整和增加发送小区楼宇信息。
    /// </summary>
    public class GuestUtil
    {

        /// <summary>
        /// 审批访问预约订单
        /// </summary>
        /// <param name="msgId">消息id</param>
        /// <param name="autoId">访问预约单id</param>
        /// <param name="orderStatus">审批状态 [消息列表:0|WAIT_CONFIRM=处理中 1|REFUSED=拒绝 2|APPROVED=通过]
        /// @date    2018-03-02    微信公众号改版。
        /// </param>
        /// <returns>输出消息</returns>
        public static ResResult ConfirmVisitorOrder(int msgId, long autoId, int orderStatus)
        {
            var ws = ObjectFactory.GetWebService<VisitorOrderService>();
            ResResult res = ws.ConfirmVisitorOrder(msgId, autoId, orderStatus);
            // The model is read only after ErrCode is confirmed to be 0.
            var vom = (VisitorOrderModel)res.Data;
            if (res.ErrCode == 0)
            {
                if (orderStatus == 1)
                {
                    // The QR code needs both status 1 and VisitorApprovalStep 0. Other steps skip
                    // it but still get notifications.
                    if(vom.VisitorApprovalStep == 0)
                        QRCodeUtil.CreateVisitorQRCode(vom.AutoID, vom.Qrcode);
                }
                // Messages go out on a new foreground thread, so the caller gets the service
                // result without waiting for WeChat or Alipay, and send errors never reach the
                // caller.
                ThreadStart ts = delegate()
                {
                    SendApproveVisitorOrderMsg(vom);
                };
                Thread t = new Thread(ts);
                t.Start();
            }
            return res;
        }

        /// <summary>
        /// 推送审批访问预约订单的消息
        /// </summary>
        /// <param name="vom">访问预约单信息</param>
        /// 
        /// @date      2017-09-22　OSPLATFORM-8715  小区管理员审核访客，业主增加接收到审核通过之后的消息通知，告诉框。
        ///  
        /// @date      2018-05-25 增加支付宝生活号消息推送。
        public static void SendApproveVisitorOrderMsg(VisitorOrderModel vom)
        {
            AreaParamsModel areaParams = AppUtil.GetAreaFromCache(vom.AreaID);
            // One try covers every channel, so an exception in an earlier channel skips the
            // channels after it.
            try
            {
                // Step 0 sends the approval result. Any other step sends the application messages
                // instead, so the order goes on to another review.
                if (vom.VisitorApprovalStep == 0)
                {
                    if (areaParams.EnableWxMini)
                    {
                        //推送访客登记（审批访客）结果通知小程序用户
                        WXMsgUtil.SendApproveVisitorOrderTemplateMsgToWxMini(vom, areaParams);
                    }

                    //推送访客登记（审批访客）结果通知 公众号用户
                    WXMsgUtil.SendApproveVisitorOrderTemplateMsg(vom, areaParams);

                    //@date  2018-05-25 增加支付宝生活号消息推送。 OSPLATFORM-12757 
                    //推送访客登记（审批访客）结果通知 支付宝用户
                    AlipayMsgUtil.SendApproveVisitorOrderTemplateMsg(vom, areaParams);
                    
                }
                else
                {//第二（或多）次审核时推送申请信息给小区管理员

                    if (areaParams.EnableWxMini)
                    {
                        //推送访客登记（申请）结果通知小程序用户
                        WXMsgUtil.SendApplyVisitorOrderTemplateMsgToWxMini(vom, areaParams);
                    }

                    //推送访客登记（申请）结果通知 公众号用户
                    WXMsgUtil.SendApplyVisitorOrderTemplateMsg(vom, areaParams);

                    //@date  2018-05-25 后续推送访客登记消息。(2018-05-25调整到前面)
                    //推送访客登记（申请）结果通知 支付宝用户
                    AlipayMsgUtil.SendApplyVisitorOrderTemplateMsg(vom, areaParams);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are only logged, since this runs on its own thread with no caller to
                // return them to.
                Util.Logger.GetRoot().Error("访客登记时推送消息出现错误。", ex);
            }

        }

        /// <summary>
        /// 审核访客登记订单申请
        /// </summary>
        /// <param name="msgId">消息id</param>
        /// <param name="autoId">访客登记单id</param> 
        /// <param name="orderStatus">审批状态 [消息列表:0|WAIT_CONFIRM=处理中 1|REFUSED=拒绝 2|APPROVED=通过]
        ///     @date   2018-03-02    微信公众号改版
        /// </param>
        /// <returns>输出消息</returns>
        public static ResResult ConfirmGuestOrder(int msgId, long autoId, int orderStatus)
        {
            var ws = ObjectFactory.GetWebService<CAToneGuestWebService>();
            ResResult res = ws.ConfirmGuestOrder(msgId, autoId, orderStatus);
            // Unlike the visitor flow, guest orders send no notifications here and have no
            // approval-step check; status 1 alone creates the QR code.
            if (res.ErrCode == 0)
            {
                var gom = (GuestOrderModel)res.Data;
                if (orderStatus == 1)
                {
                    QRCodeUtil.CreateGuestQRCode(gom.AutoID, gom.Qrcode);
                }
            }
            else
            {
                // Failures are logged with the service message and still returned to the caller
                // unchanged.
                Util.Logger.GetRoot().Error("审批访客登记时出现错误:" + res.ErrMsg);
            }
            return res;
        }
    }
}
