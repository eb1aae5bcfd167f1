/*
 * Handles the ParkService calls that leave this server, in two ways. The upload methods only wrap
 * their arguments and add them to an upload manager's queue. They return success at once, so the
 * result never reflects the remote outcome. The payment and QR code methods pass a lambda to
 * CallWeb. CallWeb provides a new SOAP client and area 0's parameters, runs the lambda, and turns
 * its reply or any exception into a local ResResult. The dynamic QR codes first store a fresh code
 * through the lazily created DynamicCodeDao.
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.DodgingToll;
using tordenia.os.CATone.DynamicCode;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using OrderModel = tordenia.os.Park.Order.OrderModel;
using CatClientWebService = tordenia.os.WSProxy.CatClientWebService;

namespace tordenia.os.CATone
{
    /// <summary>
    /// The ParkService operations that go through the CATone web (CatClientWebService: payments, QR codes) or through
    /// the in/out upload queues, which send the web's template notices.
    /// </summary>
    public partial class ParkBusiness : ParkService
    {
        /// <summary>
        /// This field is filled from ObjectFactory on first use through the property below, then
        /// reused by this instance.
        /// </summary>
        private DynamicCodeDao _dynamicCodeDao;

        private DynamicCodeDao DynamicCodeDao
        {
            get
            {
                if (this._dynamicCodeDao == null)
                {
                    this._dynamicCodeDao = ObjectFactory.GetDao<DynamicCodeDao>();
                }
                return this._dynamicCodeDao;
            }
        }

        /// <summary>
        /// Calls the web with area 0's AppKey/AppSecret, as the upload processors do, and hands its answer on.
        /// </summary>
        private static ResResult CallWeb(string action, Func<CatClientWebService.CatClientWebServiceSoapClient, AreaParamsModel, CatClientWebService.ResResult> call)
        {
            try
            {
                // param0 supplies the credentials for every area. The area of the request reaches
                // the web only through the call's own arguments.
                AreaParamsModel param0 = WSProxyFactory.GetAreaParams(0);
                // A new client is created for every call, so calls share no client state.
                CatClientWebService.CatClientWebServiceSoapClient client = new CatClientWebService.CatClientWebServiceSoapClient();
                CatClientWebService.ResResult rr = call(client, param0);
                // Only ErrCode and ErrMsg are copied from the web's reply into the local
                // ResResult.
                return new ResResult(rr.ErrCode, rr.ErrMsg);
            }
            catch (Exception ex)
            {
                // Any failure is logged with the action name and returned as ErrCode 1, so a
                // caller never sees the exception. Examples include a null param0, a network
                // error, or a null argument dereferenced inside the lambda.
                Logger.GetRoot().Error(string.Format("{0}时出现错误", action), ex);
                return new ResResult(1, action + "时出现错误");
            }
        }

        #region 进出场上传
        public ResResult UploadInData(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo)
        {
            // Success means only that the record was accepted into the in-data queue, not that it
            // has reached the web.
            ParkInDataUploadManager.AddData(new InInfo(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo));
            return new ResResult();
        }

        /// <summary>
        /// Callers of this overload may leave out the plate colour and free time, which then go
        /// into InInfo as "" and 0.
        /// </summary>
        public ResResult UploadInData2(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, string plateColor = "", int freeTime = 0)
        {
            ParkInDataUploadManager.AddData(new InInfo(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, plateColor, freeTime));
            return new ResResult();
        }

        public ResResult UploadInData3(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename)
        {
            ParkInDataUploadManager.AddData(new InInfo(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, sourceType, username, mobile, gatename));
            return new ResResult();
        }

        public ResResult UploadInData4(int areaId, int cardInId, string cardNo, string licensePlate, DateTime inDate, string bookingNo, int userId, int sourceType, string username, string mobile, string gatename, string userNo, string gateNo, string openMode, string openModeName, string plateColor, int freeTime)
        {
            // This constructor call takes neither plate colour nor free time, so both are set on
            // the object before it is queued.
            InInfo inInfo = new InInfo(areaId, cardInId, cardNo, licensePlate, inDate, bookingNo, userId, sourceType, username, mobile, gatename, userNo, gateNo, openMode, openModeName);
            inInfo.PlateColor = plateColor;
            inInfo.FreeTime = freeTime;
            ParkInDataUploadManager.AddData(inInfo);
            return new ResResult();
        }

        public ResResult UploadOutData(int areaId, int cardInId, DateTime outDate)
        {
            // Only the area, the card-in id and the out date are filled; all other OutInfo members
            // keep their defaults.
            ParkOutDataUploadManager.AddData(new OutInfo() { AreaId = areaId, CardInId = cardInId, OutDate = outDate });
            return new ResResult();
        }

        public ResResult UploadOutData2(OutInfo outInfo)
        {
            // Unlike UploadOutData, which always builds its own object, this method rejects a null
            // argument instead of queueing it.
            if (outInfo == null)
            {
                return new ResResult(1, "出场信息为空");
            }
            ParkOutDataUploadManager.AddData(outInfo);
            return new ResResult();
        }

        public ResResult DodgingRecordUpload(int areaId, List<DodgingTollModel> orders)
        {
            // A null list and an empty list both give ErrCode 1. areaId is not used; the list is
            // queued as given.
            if (orders == null || orders.Count == 0)
            {
                return new ResResult(1, "逃费记录为空");
            }
            DodgingRecordUploadManager.AddData(orders);
            return new ResResult();
        }
        #endregion

        #region 支付
        public ResResult GetUnifiedReceivablesQrcode(OrderModel order)
        {
            // The order fields are read inside the lambda, so a null order throws inside CallWeb
            // and comes back as ErrCode 1 rather than as an exception.
            return CallWeb("获取统一收款二维码", (ws, p0) => ws.GetUnifiedReceivablesQrcode(p0.AppKey, p0.AppSecret, order.AreaID, order.OrderNo, order.Amount, order.LicensePlate));
        }

        public ResResult WxMicroPay(OrderModel order, string paymentCode)
        {
            return CallWeb("微信付款码收款", (ws, p0) => ws.WxMicroPay(p0.AppKey, p0.AppSecret, order.AreaID, order.OrderNo, paymentCode, order.Amount, order.LicensePlate));
        }

        public ResResult AlipayMicroPay(OrderModel order, string paymentCode)
        {
            return CallWeb("支付宝付款码收款", (ws, p0) => ws.AlipayMicroPay(p0.AppKey, p0.AppSecret, order.AreaID, order.OrderNo, paymentCode, order.Amount, order.LicensePlate));
        }

        public ResResult UnifiedPayNoPsw(OrderModel order)
        {
            // CardInId is the only field converted, and it is sent as text; the other order fields
            // go through unchanged.
            return CallWeb("无感支付", (ws, p0) => ws.UnifiedPayNoPsw(p0.AppKey, p0.AppSecret, order.AreaID, order.LicensePlate, order.OrderNo, order.Amount,
                order.InDate, order.OutDate, order.CDateTime, order.CardInId.ToString(), order.LicenseColor, order.WorkStationNo));
        }

        public ResResult UnifiedPayNoPswRefund(int areaId, string licensePlate, string orderNo, decimal amount)
        {
            return CallWeb("无感支付退款", (ws, p0) => ws.UnifiedPayNoPswRefund(p0.AppKey, p0.AppSecret, areaId, licensePlate, orderNo, amount, 6000));
        }
        #endregion

        #region 二维码
        /// <summary>
        /// A dynamic code valid for a minute is kept (Cat_DynamicCode) and put into the QR code; entry and exit check it.
        /// </summary>
        private string NewDynamicCode(int areaId, int deviceId)
        {
            // The "N" format gives 32 hex digits with no hyphens. All three timestamps come from
            // separate DateTime.Now reads, so they can differ by a few ticks.
            DynamicCodeModel model = new DynamicCodeModel()
            {
                AreaID = areaId,
                CtrlDeviceID = deviceId,
                DynamicCode = Guid.NewGuid().ToString("N"),
                UseDate = DateTime.Now,
                CreateDate = DateTime.Now,
                ExpireDate = DateTime.Now.AddMinutes(1)
            };
            // The code is stored before it is returned, so it already exists in the store when the
            // web receives it and a device presents it.
            DynamicCodeDao.AddDynamicCode(model);
            return model.DynamicCode;
        }

        public ResResult GetDynamicInQrcode(int areaId, int deviceId)
        {
            // NewDynamicCode runs inside the lambda, after param0 has been loaded, so a failure to
            // load area 0 stores no code. A code whose web call then fails stays stored.
            return CallWeb("获取动态入场二维码", (ws, p0) => ws.GetDynamicInQrcode(p0.AppKey, p0.AppSecret, areaId, deviceId, NewDynamicCode(areaId, deviceId)));
        }

        public ResResult GetDynamicOutQrcode(int areaId, int deviceId)
        {
            // Exit codes use the same store and lifetime as entry codes; only the web method
            // differs.
            return CallWeb("获取动态出场二维码", (ws, p0) => ws.GetDynamicOutQrcode(p0.AppKey, p0.AppSecret, areaId, deviceId, NewDynamicCode(areaId, deviceId)));
        }

        public ResResult GetParkPayQrcode(int areaId)
        {
            return CallWeb("获取车场缴费二维码", (ws, p0) => ws.GetParkPayQrcode(p0.AppKey, p0.AppSecret, areaId));
        }

        public ResResult GetSelfFindCarQrcode(int areaId, int deviceId)
        {
            return CallWeb("获取自助寻车二维码", (ws, p0) => ws.GetSelfFindCarQrcode(p0.AppKey, p0.AppSecret, areaId, deviceId));
        }

        /// <summary>
        /// businessId, tollDevId and discountId are passed to the web unchecked.
        /// </summary>
        public ResResult GetBusinessFixedQrcode(int areaId, string businessId, int tollDevId, int discountId)
        {
            return CallWeb("获取商家固定二维码", (ws, p0) => ws.GetBusinessFixedQrcode(p0.AppKey, p0.AppSecret, areaId, businessId, tollDevId, discountId));
        }
        #endregion
    }
}
