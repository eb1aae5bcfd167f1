/*
 * Applies a visitor-appointment result. It maps the success flag to approval status 1 or 2,
 * updates the visitor order by order number and strips digits from the visitor and visited names.
 * It then starts a background thread for the approval messages and replies at once that the update
 * succeeded.
 */
using tordenia.AlipayServices.Msg;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.WXServices.Msg;
using log4net;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.TalnoZa
{
    public class QtGuestAddNotify : QtGuestAddCallbackPage
    {
        /// <summary>
        /// 订单信息
        /// </summary>
        private OrderModel _order = null;

        protected override FkToBpmResponse DoRequest()
        {
            ResResult result = new ResResult();
            FkToBpmResponse fkBpmResponse = new FkToBpmResponse();
            Logger.GetRoot().Info(string.Format("FkToBpmResponse:DoRequest---------------------OrderNo:{0},success{1}",QtRequest.OrderNo, QtRequest.Success ));
            VisitorOrderService orderService = ObjectFactory.GetWebService<VisitorOrderService>();

            // true becomes 1 and false becomes 2; on success the service returns the updated order
            // in Data.
            int visitorApprovalStatus = QtRequest.Success ? 1 : 2;
            result = orderService.UpdataVisitorOrderByOrderNo(QtRequest.OrderNo, visitorApprovalStatus);

            // A non-zero ErrCode returns Code false with the service message appended, and no
            // messages are sent.
            if (result.ErrCode != 0) {
                return new FkToBpmResponse(false,"更新访客预约状态失败!"+result.ErrMsg);
            }
            VisitorOrderModel vom=(VisitorOrderModel)result.Data;

            // Removes every digit, so "A12B" becomes "AB"; null or blank names are left as they
            // are.
            if (!string.IsNullOrWhiteSpace(vom.VisitedName))
                vom.VisitedName = System.Text.RegularExpressions.Regex.Replace(vom.VisitedName, "\\d", "");
            if (!string.IsNullOrWhiteSpace(vom.VisitorName))
                vom.VisitorName = System.Text.RegularExpressions.Regex.Replace(vom.VisitorName, "\\d", "");

            // Messages go out on a separate thread, so the reply does not wait for them and a send
            // failure cannot change it.
            System.Threading.Thread thread = new System.Threading.Thread(() => SendApproveVisitorOrderMsg(vom));
            thread.Start();
            fkBpmResponse.Code = true;
            fkBpmResponse.Msg= "更新访客预约状态成功。";
            return fkBpmResponse;
        }

        /// <summary>
        /// Acts only when VisitorApprovalStep is 0. It creates the visitor QR code first, sends the
        /// mini-program message when the area enables it, and always sends the WeChat and Alipay
        /// template messages. Errors inside the try are logged, not rethrown.
        /// </summary>
        private void SendApproveVisitorOrderMsg(VisitorOrderModel vom)
        {
            AreaParamsModel areaParams = AppUtil.GetAreaFromCache(vom.AreaID);
            try
            {
                if (vom.VisitorApprovalStep == 0) //需要审批
                {
                    QRCodeUtil.CreateVisitorQRCode(vom.AutoID, vom.OrderNo);
                    //发送访客申请审批通过通知 
                    if (areaParams.EnableWxMini)
                    {
                        //小程序
                        WXMsgUtil.SendApproveVisitorOrderTemplateMsgToWxMini(vom, areaParams);
                    }
                    WXMsgUtil.SendApproveVisitorOrderTemplateMsg(vom, areaParams);
                    AlipayMsgUtil.SendApproveVisitorOrderTemplateMsg(vom, areaParams);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("访客登记时推送消息出现错误。", ex);
            }
        }


    }


}
