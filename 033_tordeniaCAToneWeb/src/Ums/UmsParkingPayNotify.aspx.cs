/*
 * Handles UnionPay smart-parking notifications of no-password payments and marks the matching
 * order paid. GetKey calls GetAreaParams, which finds the car's area from its park-in record by
 * licence plate, then loads that area's parameters and its UmsPayNoPsw configuration, whose
 * private RSA key is cached. DoRequest then runs UpdateOrderStatus on the area ID found there. The
 * response starts as success and is switched to "999" with a message when the order is cancelled,
 * an update fails or an exception is caught inside the order step. Area lookup failures throw
 * instead, outside that catch.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.UmsParking;
using tordenia.Util;

namespace tordenia.CATone.Web.Ums
{
    public class UmsParkingPayNotify : UmsParkingPayNotifyPage
    {
        /// <summary>
        /// All four fields are filled by GetKey through GetAreaParams; DoRequest reads _areaId and
        /// UpdateOrderStatus reuses _areaParams, so GetKey must run first or area 0 is used.
        /// </summary>
        private string _key = null;
        private int _areaId = 0;
        private PaymentConfigModel _paymentConfig = null;
        private AreaParamsModel _areaParams = null;

        /// <summary>
        /// The first call does the lookups; later calls return the cached key. GetAreaParams throws
        /// when the configuration is missing, so _paymentConfig is non-null when its key is read.
        /// </summary>
        protected override string GetKey(string licensePlate)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }
            else
            {
                GetAreaParams(licensePlate);

                _key = _paymentConfig.PrivateRsaKey;

                return _key;
            }
        }

        protected override bool DoRequest()
        {
            UpdateOrderStatus(_areaId);

            return true;
        }

        /// <summary>
        /// The area is loaded only if GetKey has not already cached it; a missing area throws
        /// outside the try, so it propagates instead of producing a "999" response.
        /// </summary>
        protected void UpdateOrderStatus(int areaId)
        {
            //获取停车场区信息
            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(areaId);
            }

            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }

            UmsParkingPayNotifyRequest request = (UmsParkingPayNotifyRequest)UmsParkingRequest;

            // Success is written before any check, so a non-zero PayStatus returns with a success
            // response and leaves the order untouched.
            UmsParkingResponse.ErrCode = "0000";
            UmsParkingResponse.ErrMsg = "成功";

            //支付结果 0: 成功
            if (request.Data.PayStatus != 0)
            {
                return;
            }

            try
            {
                CAToneOrderWebService orderService = tordenia.Util.ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The order is looked up in the notified area by the merchant's OutTradeNo; no
                // data throws into the catch below.
                ResResult res = orderService.GetOrder(_areaParams.AreaID, request.Data.OutTradeNo);

                if (res.Data == null)
                {
                    throw new Exception(string.Format("订单不存在【{0}】。", request.Data.OutTradeNo));
                }

                OrderModel order = res.Data as OrderModel;

                //已取消
                if (order.Status == OrderStatus.Cancel)
                {
                    // A cancelled order is not changed; the response is set to "999" and the
                    // message says it needs an automatic refund.
                    UmsParkingResponse.ErrCode = "999";
                    UmsParkingResponse.ErrMsg = string.Format("订单已取消，需要自动退款: {0}", order.OrderNo);

                    Logger.GetRoot().Error(UmsParkingResponse.ErrMsg);
                }
                else if (order.Status == OrderStatus.Payable)
                {
                    // Only a payable order is changed: the UnionPay order ID becomes its trade
                    // number and it is marked paid by no-password payment. Orders in any other
                    // status keep the success response and are not updated.
                    order.TradeNo = request.Data.UpOrderId;
                    order.TradeTime = DateTime.Now;
                    order.Status = OrderStatus.Payed;
                    order.PayType = PayType.UmsPayNoPsw;

                    //支付
                    if (order.PayRequestSource == (int)tordenia.AlipayServices.PayRequestSource.Default)
                    {
                        // Orders from the default request source are paid through PayOrder2; other
                        // sources only save the order after checking that the car is still parked.
                        res = orderService.PayOrder2(areaId, order);
                    }
                    //代支付
                    else
                    {
                        CAToneCarWebService carService = tordenia.Util.ObjectFactory.GetWebService<CAToneCarWebService>();
                        ResResult res2 = carService.GetParkInInfo(areaId, "1", order.LicensePlate, "", "");
                        //订单生成时已不在场内?
                        if (res2.List == null || res2.List.Length == 0)
                        {
                            // With no park-in record, the order is saved as cancelled and the
                            // thrown exception is turned by the catch into a "999" response
                            // carrying its message.
                            order.Status = OrderStatus.Cancel;
                            res = orderService.UpdateOrder(order);

                            throw new Exception("车辆已出场");
                        }
                        else
                        {
                            res = orderService.UpdateOrder(order);
                        }
                    }

                    //支付失败时自动退款
                    if (res.ErrCode != 0)
                    {
                        // Any non-zero ErrCode from PayOrder2 or UpdateOrder marks the response
                        // "999" so the payment can be refunded.
                        UmsParkingResponse.ErrCode = "999";
                        UmsParkingResponse.ErrMsg = string.Format("订单更新失败，需要自动退款: {0}", order.OrderNo);

                        Logger.GetRoot().Error(UmsParkingResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the order service, a missing order or a car that has left all
                // end here as a "999" response with the exception message, logged with the app ID
                // and area.
                UmsParkingResponse.ErrCode = "999";
                UmsParkingResponse.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("银联智慧通行无感支付结果通知【appid={0},parkid={1}】时出现错误。", UmsParkingRequest.AppId, areaId), ex);
            }
        }


        /// <summary>
        /// Resets _areaId to 0 and takes the area from the car's park-in record; for example a
        /// record in area 12 selects area 12. With no record or a service error message it stays 0,
        /// which is logged as area 0. Exceptions from the service call are wrapped and rethrown.
        /// </summary>
        private void GetAreaParams(string licensePlate)
        {
            _areaId = 0;

            //判断车辆是否在场内
            try
            {
                CAToneCarWebService carService = tordenia.Util.ObjectFactory.GetWebService<CAToneCarWebService>();
                ResResult res = carService.GetParkInRecord(0, 0, licensePlate);

                if ((res.Data != null))
                {
                    CarInOutModel inFo = res.Data as CarInOutModel;

                    if (inFo != null)
                    {
                        _areaId = inFo.AreaID;
                    }
                }
                //webservice 调用中发生异常
                else if (!string.IsNullOrEmpty(res.ErrMsg))
                {
                    Logger.GetRoot().Error(string.Format("获取入场记录出现错误：{0},{1}", licensePlate, res.ErrMsg));
                }
                //没有记录
                else
                {
                    Logger.GetRoot().Info(string.Format("云端不存在入场记录，当作0分区入场：{0}", licensePlate));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("获取入场记录时出现错误", ex);
            }

            //获取停车场区信息
            if (_areaParams == null)
            {
                // Loaded only when not cached, so a second call keeps the first area's parameters
                // even if _areaId has changed.
                _areaParams = AppUtil.GetAreaFromCache(_areaId);
            }

            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", _areaId));
            }

            // The configuration is the no-password payment one; without it the method throws and
            // GetKey caches no key.
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.UmsPayNoPsw);

            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】支付配置不存在", _areaId));
            }
        }
    }
}
