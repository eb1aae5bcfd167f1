/*
 * Serves requests from a front-end system for a no-password payment service. GetKey finds the
 * payment config by merchant code and caches its private RSA key and its area ID for this page
 * instance. DoRequest dispatches on TransId, and only "40801" does work: a car-status query
 * against that cached area. DoRequest always returns true.
 */
namespace tordenia.CATone.Web.Ums
{
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.Util;
    using tordenia.UmsService.UmsSz;
    using log4net;
    using System;

    /// <summary>
    /// 深圳银联无感支付前置机请求入口，按交易类型处理请求（如车辆场内状态查询）。
    /// </summary>
    public class UmsSzNoPswPayEnter : UmsSzNoPswPayEnterPage
    {
        private string _key = null;
        private int _areaId = 0;

        /// <summary>
        /// After the first successful call, the cached key is returned and the config is not looked
        /// up again. A missing config throws with the merchant code in the message.
        /// </summary>
        protected override string GetKey(string merCode)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }
            PaymentConfigModel config = AppUtil.GetUmsNoPswPaymentConfig(merCode);
            if (config == null)
            {
                throw new Exception(string.Format("商户号【{0}】配置不存在", merCode));
            }
            _key = config.PrivateRsaKey;
            // _areaId is set only here, so DoRequest depends on GetKey having run first; before
            // that it is 0.
            _areaId = config.AreaID;
            return _key;
        }

        protected override bool DoRequest()
        {
            // "40701" and "40601" are accepted without any action, and unknown TransIds fall
            // through; in every case the method returns true.
            switch (base.NoPswPayRequest.TransId)
            {
                case "40701":
                case "40601":
                    break;
                case "40801":
                    this.QueryCarStatus(this._areaId);
                    break;
            }
            return true;
        }

        protected void QueryCarStatus(int areaId)
        {
            CAToneCarWebService vehicleservice = null;
            // The as casts give null when the base request or response is not the car-query type.
            UmsSzNoPswPayCarQueryRequest request = base.NoPswPayRequest as UmsSzNoPswPayCarQueryRequest;
            UmsSzNoPswPayCarQueryResponse response = base.NoPswPayResponse as UmsSzNoPswPayCarQueryResponse;
            try
            {
                vehicleservice = ObjectFactory.GetWebService<CAToneCarWebService>();
                // -1 is passed as the second argument, with the plate from the request, to look up
                // the car's in/out record in this area.
                ResResult list = vehicleservice.GetCarInOut(areaId, -1, request.CarNo);
                if (list.Data != null)
                {
                    CarInOutModel data = list.Data as CarInOutModel;
                    // The response status is 1 when the record has no out date, meaning the car is
                    // still inside. It is 0 when the record has an out date, and then OutTime
                    // carries that date formatted by DateUtil.Format. It is -1 when there is no
                    // record or the lookup throws.
                    if (tordenia.os.Util.DateUtil.IsEmpty(data.OutDate))
                    {
                        response.Status = 1;
                    }
                    else
                    {
                        response.Status = 0;
                        response.OutTime = tordenia.os.Util.DateUtil.Format(data.OutDate);
                    }
                }
                else
                {
                    response.Status = -1;
                }
            }
            catch (Exception exception)
            {
                response.Status = -1;
                // Only the merchant code, park code and plate are logged alongside the exception,
                // and the caller still gets the -1 status.
                Logger.GetRoot().Error(string.Format("深圳银联无感支付车辆场内状态查询【{0},{1},{2}】时出现错误。", new object[] { request.MerCode, request.ParkCode, request.CarNo }), exception);
            }
        }
    }
}
