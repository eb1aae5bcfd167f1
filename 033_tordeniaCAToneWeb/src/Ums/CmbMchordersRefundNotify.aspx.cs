/*
 * Handles refund notifications for one payment channel by giving the base page the public key it
 * needs. The key comes from the parking area's payment configuration, and the area id is derived
 * from the notification's order id. DoRequest returns an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.UmsService.CmbMchorders;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Web.Ums
{
    public class CmbMchordersRefundNotify : CmbMchordersRefundNotifyPage
    {
        PaymentConfigModel _paymentConfig = null;
        AreaParamsModel _areaParams = null;

        /// <summary>
        /// The area is fetched only while the field is still null, but the payment config is looked
        /// up again on each call, and a missing area or config throws.
        /// </summary>
        protected void GetAreaParams(int areaId)
        {
            if (_areaParams == null)
            {
                _areaParams = tordenia.CATone.Common.AppUtil.GetAreaFromCache(areaId);
            }
            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }


            _paymentConfig = tordenia.CATone.Common.AppUtil.GetPaymentConfig(_areaParams, PayType.CmbMchorders);
            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】中国银行支付配置不存在", areaId));
            }
        }

        protected override string GetPublicKey(CmbMchordersPayNotifyRequest request)
        {
            GetAreaParams(CmbMchordersPayNotify.GetAreaId(request.OrderId));
            // This relies on GetAreaParams having just set _paymentConfig.
            return _paymentConfig.PaySysPublicKey;
        }

        protected override string DoRequest()
        {
            string msg = "";
            return msg;
        }
    }
}
