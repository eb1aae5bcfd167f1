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
            //订单号前的分区id，读法同CmbMchordersPayNotify
            int orderIndex = 0;
            for (int i = 1; i < request.OrderId.Length; i++)
            {
                if (!CmbMchordersUtil.IsExistsLetter(request.OrderId.Substring(0, i)))
                {
                    orderIndex = i;
                }
            }
            GetAreaParams(Convert.ToInt32(request.OrderId.Substring(0, orderIndex)));
            return _paymentConfig.PaySysPublicKey;
        }

        protected override string DoRequest()
        {
            string msg = "";
            return msg;
        }
    }
}
