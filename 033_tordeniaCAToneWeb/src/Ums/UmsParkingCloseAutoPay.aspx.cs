/*
 * Handles a request to temporarily close automatic deduction for a vehicle. GetKey finds the area
 * from the vehicle's park-in record, loads that area's UmsPayNoPsw payment config, returns its
 * private RSA key, and caches both the key and the area id. DoRequest then calls CloseAutoPay with
 * the cached area id. Outcomes are written to UmsParkingResponse rather than thrown.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.UmsService.UmsParking;
using tordenia.Util;
using tordenia.CATone.WSProxy;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 临时关闭车辆自动代扣停车场接口
    /// </summary>
    public class UmsParkingCloseAutoPay : UmsParkingCloseAutoPayPage
    {
        private string _key = null;
        private int _areaId = 0;
        private PaymentConfigModel _paymentConfig = null;
        private AreaParamsModel _areaParams = null;
        protected override string GetKey(string licensePlate)
        {
            #region
            // A cached key skips the park-in lookup on later calls in the same page instance.
            if (!string.IsNullOrEmpty(_key))
                return _key;

            GetAreaParams(licensePlate);
            _key = _paymentConfig.PrivateRsaKey;

            return _key;
            #endregion
        }

        protected override bool DoRequest()
        {
            #region
            // _areaId comes from GetKey. The method always returns true because CloseAutoPay
            // reports errors through the response.
            CloseAutoPay(_areaId);
            return true;
            #endregion
        }
        /// <summary>
        /// 临时关闭车辆的自动代扣订阅
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        protected void CloseAutoPay(int areaId)
        {
            #region
            try
            {
                // The plate is read from the request data here, not taken from the value GetKey
                // received.
                string licensePlate = ((UmsParkingCloseAutoPayRequest)this.UmsParkingRequest).Data.PlateNumber;
                CAToneCarWebService ws = ObjectFactory.GetWebService<CAToneCarWebService>();
                ResResult result = ws.UpdateNopswPayCar(areaId, licensePlate,0,2,"");
                if (result.ErrCode != 0)
                {
                    // A service failure sets ErrCode 999 with the service's message. On success
                    // only ErrMsg is set, and ErrCode keeps its existing value.
                    UmsParkingResponse.ErrCode = "999";
                    UmsParkingResponse.ErrMsg = result.ErrMsg;
                    Logger.GetRoot().Error(string.Format("银联智慧通行临时关闭车辆单次代扣【appid={0},parkid={1},licensePlate={2}】失败：{3}",
                        this.UmsParkingRequest.AppId, areaId, licensePlate,result.ErrMsg));
                    return;
                }
                UmsParkingResponse.ErrMsg = "成功";
                Logger.GetRoot().Info(string.Format("银联智慧通行临时关闭车辆单次代扣【appid={0},parkid={1},licensePlate={2}】成功。",
                    this.UmsParkingRequest.AppId, areaId, licensePlate));
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets a 999 response instead
                // of an error.
                UmsParkingResponse.ErrCode = "999";
                UmsParkingResponse.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("银联智慧通行临时关闭车辆单次代扣【appid={0},parkid={1}】时出现错误。",
                       this.UmsParkingRequest.AppId, areaId), ex);
            }
            #endregion
        }

        /// <summary>
        /// 获取商户参数
        /// </summary>
        /// <param name="licensePlate"></param>
        private void GetAreaParams(string licensePlate)
        {
            #region
            // _areaId is reset first. If no park-in record is found it stays 0, and the area cache
            // is then asked for area 0.
            _areaId = 0;
            try
            {
                CAToneCarWebService ws = ObjectFactory.GetWebService<CAToneCarWebService>();
                // Only the AreaID of the returned CarInOutModel is used. A missing record is
                // logged, not thrown.
                ResResult result = ws.GetParkInRecord(0, 0, licensePlate);
                if (result.Data != null)
                {
                    CarInOutModel carInOut = result.Data as CarInOutModel;
                    if (carInOut != null)
                    {
                        _areaId = carInOut.AreaID;
                    }
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("获取用户的入场记录出现错误：{0}", result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                // Service exceptions are wrapped with the original as the inner exception, which
                // makes GetKey fail.
                throw new Exception("获取入场记录时出现错误", ex);
            }
            if (_areaParams == null)
                _areaParams = AppUtil.GetAreaFromCache( _areaId);
            if (_areaParams == null)
                throw new Exception(string.Format("停车场【{0}】不存在", _areaId));

            // The payment config is read again on each call, and a missing one throws before any
            // key is cached.
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.UmsPayNoPsw);
            if (_paymentConfig == null)
                throw new Exception(string.Format("停车场【{0}】支付配置不存在", _areaId));
            #endregion
        }
    }

}
