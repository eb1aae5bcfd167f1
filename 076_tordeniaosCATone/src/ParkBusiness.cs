/*
 * Implements most of ParkBusiness's park-client operations, in three patterns. Upload methods
 * reject null or empty input, then put the data into the matching upload manager's queue and
 * report success at once. Data methods write through DAOs created on first use; each turns any
 * exception into ErrCode 1 with a fixed message and a log entry. The remaining methods hand off to
 * other services, or, in Forward, relay an HTTP request. Forward joins split requests in a static
 * buffer shared by all instances. CheckArea is the common precondition: a null result means the
 * area exists, and its parameters are returned through out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using tordenia.os.CATone.Berth;
using tordenia.os.CATone.Car;
using tordenia.os.CATone.Card;
using tordenia.os.CATone.DetectionDev;
using tordenia.os.CATone.DodgingPayRecord;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Order;
using tordenia.os.CATone.Server;
using tordenia.os.CATone.Shake;
using tordenia.os.CATone.Sms;
using tordenia.os.CATone.VisitorOrder;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Park.Berth;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.Invoice;
using tordenia.os.Util;
using BerthMapDao = tordenia.os.CATone.Berth.BerthMapDao;
using OrderDao = tordenia.os.Park.Order.OrderDao;
using OrderModel = tordenia.os.Park.Order.OrderModel;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 车场服务提供者：车场客户端上传进出场、车位、事件、缴费等数据，并向云端申请二维码、支付、短信、对讲等
    /// (the operations that reach the CATone web's CatClientWebService stand in ParkBusiness.Web.cs)
    /// </summary>
    public partial class ParkBusiness
    {
        /// <summary>
        /// Each DAO is fetched from ObjectFactory on first access through its property and reused
        /// by this instance afterwards; always use the properties, not these fields.
        /// </summary>
        private OrderDao _orderDao;
        private BerthMapDao _berthMapDao;
        private ParkLocationDao _parkLocationDao;
        private LockCarDao _lockCarDao;
        private LicensePlateDao _licensePlateDao;
        private IntercomRequestDao _intercomRequestDao;

        private OrderDao OrderDao
        {
            get
            {
                if (this._orderDao == null)
                {
                    this._orderDao = ObjectFactory.GetDao<OrderDao>();
                }
                return this._orderDao;
            }
        }

        private BerthMapDao BerthMapDao
        {
            get
            {
                if (this._berthMapDao == null)
                {
                    this._berthMapDao = ObjectFactory.GetDao<BerthMapDao>();
                }
                return this._berthMapDao;
            }
        }

        private ParkLocationDao ParkLocationDao
        {
            get
            {
                if (this._parkLocationDao == null)
                {
                    this._parkLocationDao = ObjectFactory.GetDao<ParkLocationDao>();
                }
                return this._parkLocationDao;
            }
        }

        private LockCarDao LockCarDao
        {
            get
            {
                if (this._lockCarDao == null)
                {
                    this._lockCarDao = ObjectFactory.GetDao<LockCarDao>();
                }
                return this._lockCarDao;
            }
        }

        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (this._licensePlateDao == null)
                {
                    this._licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }
                return this._licensePlateDao;
            }
        }

        private IntercomRequestDao IntercomRequestDao
        {
            get
            {
                if (this._intercomRequestDao == null)
                {
                    this._intercomRequestDao = ObjectFactory.GetDao<IntercomRequestDao>();
                }
                return this._intercomRequestDao;
            }
        }

        #region 车场说明（无调用者，也无来源说明其内容）
        /// <summary>
        /// Each of these three always throws NotSupportedException, so a caller gets an exception
        /// rather than a ResResult.
        /// </summary>
        public string GetDiscountRuleDesc(int parkId, string type)
        {
            throw new NotSupportedException("GetDiscountRuleDesc");
        }

        public string GetParkChargeInfo(int parkId)
        {
            throw new NotSupportedException("GetParkChargeInfo");
        }

        public int GetUnitPrice(int parkId)
        {
            throw new NotSupportedException("GetUnitPrice");
        }
        #endregion

        /// <summary>
        /// 车场不存在时的结果，否则为null
        /// </summary>
        private static ResResult CheckArea(int areaId, out AreaParamsModel areaParams)
        {
            // On success the loaded parameters are also returned through out, so callers such as
            // HeartBeat2 and GetThirdPlatform need no second lookup.
            areaParams = WSProxyFactory.GetAreaParams(areaId);
            if (areaParams == null)
            {
                return new ResResult(1, string.Format("车场【{0}】不存在", areaId));
            }
            return null;
        }

        #region 数据上传
        /// <summary>
        /// 上传车位地图（图片存于Cat_BerthMapInfo）
        /// </summary>
        public ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData)
        {
            ResResult result = new ResResult();
            try
            {
                // The map is looked up by area and map number together. A second upload with the
                // same pair replaces the name and image instead of adding a row.
                BerthMapInfo map = BerthMapDao.GetBerthMapInfo(areaId, mapNo);
                if (map == null)
                {
                    map = new BerthMapInfo() { AreaID = areaId, MapNo = mapNo, MapName = mapName, ImgData = imgData };
                    BerthMapDao.InsertBerthMapInfo(map);
                }
                else
                {
                    map.MapName = mapName;
                    map.ImgData = imgData;
                    BerthMapDao.UpdateBerthMapInfo(map);
                }
            }
            catch (Exception ex)
            {
                // The caller receives a fixed message; the exception detail goes only to the log.
                result.ErrCode = 1;
                result.ErrMsg = "无法保存车位地图";
                Logger.GetRoot().Error(string.Format("保存车场【{0}】车位地图【{1}】时出现错误", areaId, mapNo), ex);
            }
            return result;
        }

        /// <summary>
        /// 上传车位信息（进入车位上传队列）
        /// </summary>
        public ResResult UploadParkLotInfo(ParkLotModel parkLot)
        {
            if (parkLot == null)
            {
                return new ResResult(1, "车位信息为空");
            }
            // Only null is rejected; the content of the fields is not checked before queueing. The
            // same holds for the three uploads below.
            ParkLotUploadManager.AddData(parkLot);
            return new ResResult();
        }

        /// <summary>
        /// 上传室外车位检测器信息（进入上传队列）
        /// </summary>
        public ResResult UploadOutdoorDetectionDev(OutdoorDetectionDevModel dev)
        {
            if (dev == null)
            {
                return new ResResult(1, "检测器信息为空");
            }
            OutdoorDetectionDevUploadManager.AddData(dev);
            return new ResResult();
        }

        /// <summary>
        /// 上传车牌进场事件（进入上传队列）
        /// </summary>
        public ResResult UploadParkInEvent(ParkInEventModel parkInEvent)
        {
            if (parkInEvent == null)
            {
                return new ResResult(1, "进场事件为空");
            }
            ParkInEventUploadManager.AddData(parkInEvent);
            return new ResResult();
        }

        /// <summary>
        /// 上传车牌出场事件（进入上传队列）
        /// </summary>
        public ResResult UploadParkOutEvent(ParkOutEventModel parkOutEvent)
        {
            if (parkOutEvent == null)
            {
                return new ResResult(1, "出场事件为空");
            }
            ParkOutEventUploadManager.AddData(parkOutEvent);
            return new ResResult();
        }

        /// <summary>
        /// 上传缴费记录（进入上传队列）
        /// </summary>
        public ResResult PaymentRecordUpload(int areaId, List<OrderModel> orders)
        {
            // areaId is not used; the orders are queued as given. The same holds for the补缴 and
            // monthly card uploads below.
            if (orders == null || orders.Count == 0)
            {
                return new ResResult(1, "缴费记录为空");
            }
            PaymentRecordUploadManager.AddData(orders);
            return new ResResult();
        }

        /// <summary>
        /// 上传逃费补缴记录（进入上传队列）
        /// </summary>
        public ResResult DodgingPayRecordUpload(int areaId, List<OrderModel> payRecords)
        {
            if (payRecords == null || payRecords.Count == 0)
            {
                return new ResResult(1, "补缴记录为空");
            }
            DodgingPayRecordUploadManager.AddData(payRecords);
            return new ResResult();
        }

        /// <summary>
        /// 上传月卡线上缴费记录（进入上传队列）
        /// </summary>
        public ResResult UploadMonthlyCardOnlinePay(int areaId, List<MonthlyCardOnlinePayModel> monthlyCardOnlinePayModels)
        {
            if (monthlyCardOnlinePayModels == null || monthlyCardOnlinePayModels.Count == 0)
            {
                return new ResResult(1, "月卡缴费记录为空");
            }
            MonthlyCardOnlinePayUploadManager.AddData(monthlyCardOnlinePayModels);
            return new ResResult();
        }

        /// <summary>
        /// 上传车辆进入车位的位置（寻车）
        /// </summary>
        public ResResult UploadInParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, DateTime inDate)
        {
            ResResult result = new ResResult();
            try
            {
                // CreateTime is this server's time of receipt, while InDate is the time the park
                // reports.
                ParkLocationModel model = new ParkLocationModel()
                {
                    AreaID = areaId,
                    LicensePlate = licensePlate,
                    ParkLotNo = parkLotNo,
                    ParkLotName = parkLotName,
                    InDate = inDate,
                    CreateTime = DateTime.Now
                };
                ParkLocationDao.AddParkLocation(model);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法保存车辆位置";
                Logger.GetRoot().Error(string.Format("保存车场【{0}】车辆【{1}】进入车位【{2}】时出现错误", areaId, licensePlate, parkLotNo), ex);
            }
            return result;
        }

        /// <summary>
        /// 上传车辆离开车位（更新该车在该车位最后一条位置记录的离开时间）
        /// </summary>
        public ResResult UploadOutParkLocation(int areaId, string licensePlate, string parkLotNo, string parkLotName, DateTime outDate)
        {
            ResResult result = new ResResult();
            try
            {
                // The newest record for this plate and lot is used; a value of 0 or less means no
                // entry record exists.
                long autoId = ParkLocationDao.GetLastAutoId(areaId, licensePlate, parkLotNo);
                if (autoId <= 0)
                {
                    // This return is inside the try, so the no-record case is returned without a
                    // log entry.
                    return new ResResult(1, "不存在车辆进入车位的记录");
                }
                // Only the out date of that one row changes; earlier records for the same plate
                // and lot are left alone.
                ParkLocationDao.UpdateOutDateById(autoId, outDate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新车辆位置";
                Logger.GetRoot().Error(string.Format("更新车场【{0}】车辆【{1}】离开车位【{2}】时出现错误", areaId, licensePlate, parkLotNo), ex);
            }
            return result;
        }
        #endregion

        #region 订单
        /// <summary>
        /// 车场提交云端订单的缴费结果：订单完成并移入历史
        /// </summary>
        public ResResult SubmitParkChargeInfo(int areaId, PayType payType, string orderNo, double aeceivable, double amount, string sign, string inTime, DateTime chargeStartTime, DateTime chargeEndTime, string tradeNo = "", DateTime? tradeTime = null)
        {
            ResResult result = new ResResult();
            try
            {
                // Only areaId, orderNo, tradeNo and tradeTime reach the DAO. payType, the amounts,
                // sign, inTime and the charge times are not used here. A count of 0 or less is
                // reported as a missing order, with ErrCode 1.
                int c = OrderDao.UpdateAndMoveOrder(areaId, orderNo, OrderStatus.Complete, tradeNo, tradeTime);
                if (c <= 0)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "不存在缴费订单";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新缴费订单";
                Logger.GetRoot().Error(string.Format("车场【{0}】提交订单【{1}】缴费结果时出现错误", areaId, orderNo), ex);
            }
            return result;
        }

        /// <summary>
        /// 车场取消云端订单
        /// </summary>
        public ResResult CancelOrder(int areaId, string orderNo, string sign, string inTime)
        {
            ResResult result = new ResResult();
            try
            {
                // As with submitting, sign and inTime are not used. A count of 0 or less means no
                // order was cancelled.
                int c = OrderDao.CancelOrder(areaId, orderNo);
                if (c <= 0)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "不存在缴费订单";
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法取消缴费订单";
                Logger.GetRoot().Error(string.Format("车场【{0}】取消订单【{1}】时出现错误", areaId, orderNo), ex);
            }
            return result;
        }
        #endregion

        #region 心跳
        /// <summary>
        /// 车场心跳：车场存在即成功
        /// </summary>
        public ResResult HeartBeat(int areaId)
        {
            AreaParamsModel areaParams;
            // ?? turns CheckArea's null, which means the area exists, into a plain success. A
            // missing area returns CheckArea's error.
            return CheckArea(areaId, out areaParams) ?? new ResResult();
        }

        /// <summary>
        /// 车场心跳（带车场状态）：免费离场时长有变化时更新车场信息及缓存，同TCP服务的心跳处理
        /// </summary>
        public ResResult HeartBeat2(CatHealthCheckReqPackage reqPackage)
        {
            if (reqPackage == null)
            {
                return new ResResult(1, "心跳信息为空");
            }
            AreaParamsModel areaParams;
            ResResult result = CheckArea(reqPackage.ParkID, out areaParams);
            if (result != null)
            {
                return result;
            }
            result = new ResResult();
            // A write happens only when the free-leave duration differs from the cached value.
            // When the duration is unchanged, success is returned without touching the database or
            // the cache.
            if (areaParams.FreeLeaveMinutes != reqPackage.FreeLeaveMinutes)
            {
                result = ObjectFactory.GetService<tordenia.os.CATone.Area.AreaService>().UpdateFreeLeaveMinutes(areaParams.AreaID, reqPackage.FreeLeaveMinutes);
                // The service's result is returned as is. The cache is updated only after the
                // service succeeds, so a failed update keeps the old value and the next heartbeat
                // tries again.
                if (result.ErrCode == 0)
                {
                    areaParams.FreeLeaveMinutes = reqPackage.FreeLeaveMinutes;
                    // areaParams is the object CheckArea loaded; it is changed in place and then
                    // saved back to the cache.
                    WSProxyFactory.SaveToCache(areaParams);
                }
            }
            return result;
        }
        #endregion

        #region 设备、锁车、对讲
        /// <summary>
        /// 更新车场的摇一摇设备
        /// </summary>
        public ResResult UpdateShakeDevice(int areaId, List<ShakeDeviceModel> deviceList)
        {
            return ObjectFactory.GetService<ShakeService>().UpdateShakeDevice(areaId, deviceList);
        }

        /// <summary>
        /// 车场通知车辆已解锁
        /// </summary>
        public ResResult NoticeUnlockCar(int areaId, string licensePlate)
        {
            ResResult result = new ResResult();
            try
            {
                // The current lock is looked up by plate alone; areaId is used only in the log
                // message.
                LockCarModel lockCar = LockCarDao.GetCurrLockCar(licensePlate);
                if (lockCar == null)
                {
                    return new ResResult(1, "车辆未锁定");
                }
                // The lock record is marked Unlock first, then the plate itself is unlocked
                // through LicensePlateDao.
                LockCarDao.UpdateLockCarStatus(lockCar.AutoID, LockCarStatus.Unlock);
                LicensePlateDao.UnlockCar(licensePlate);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                // Unlike the other data methods, this one returns the exception's own message
                // instead of a fixed text.
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("车场【{0}】通知车辆【{1}】解锁时出现错误", areaId, licensePlate), ex);
            }
            return result;
        }

        /// <summary>
        /// 车场设备发起对讲请求：记下请求并交对讲请求检测器通知值守人员
        /// </summary>
        public ResResult RequestIntercom(int areaId, string controllerNo)
        {
            ResResult result = new ResResult();
            try
            {
                IntercomRequestModel request = new IntercomRequestModel()
                {
                    AreaID = areaId,
                    DeviceNo = controllerNo,
                    RequestSource = 1,
                    RequestDateTime = DateTime.Now,
                    Status = 0
                };
                // The id from the DAO is set on the request before the request goes to the
                // validator. This way both the validator and the caller, through Data2, see the
                // stored id.
                request.RequestID = IntercomRequestDao.AddIntercomRequest(request);
                IntercomRequestValidator.GetManager().AddRequest(request);
                result.Data2 = request;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法添加对讲请求";
                Logger.GetRoot().Error(string.Format("车场【{0}】设备【{1}】请求对讲时出现错误", areaId, controllerNo), ex);
            }
            return result;
        }
        #endregion

        #region 发票、短信、访客
        /// <summary>
        /// 开具电子发票
        /// </summary>
        public ResResult OpenEInvoice(EInvoiceModel einvoice)
        {
            return ObjectFactory.GetService<tordenia.os.CATone.Invoice.InvoiceService>().OpenEInvoice(einvoice);
        }

        /// <summary>
        /// 车场向手机发送短信
        /// </summary>
        public ResResult SendSms(int areaId, string areaName, string mobile, int smsType)
        {
            SmsObserveModel model = new SmsObserveModel() { AreaID = areaId, Mobile = mobile, SmsType = smsType };
            // areaName is passed separately; the model carries only the area, the mobile number
            // and the SMS type.
            return ObjectFactory.GetService<SmsService>().SendSms(0, model, areaName);
        }

        /// <summary>
        /// 车场登记访客预约
        /// </summary>
        public ResResult AddVisitorOrder(VisitorOrderModel visitorOrder)
        {
            return ObjectFactory.GetService<VisitorOrderService>().AddVisitorOrderModel(visitorOrder, true);
        }
        #endregion

        #region 第三方平台
        /// <summary>
        /// 车场的第三方平台配置
        /// </summary>
        public ResResult GetThirdPlatform(int areaId)
        {
            AreaParamsModel areaParams;
            ResResult result = CheckArea(areaId, out areaParams);
            if (result != null)
            {
                return result;
            }
            // An area that exists but has no ThirdPlatform configured is a separate error from a
            // missing area.
            if (areaParams.ThirdPlatform == null)
            {
                return new ResResult(1, "车场未配置第三方平台");
            }
            return new ResResult() { Data2 = areaParams.ThirdPlatform };
        }

        /// <summary>
        /// 车场第三方平台应用的访问令牌
        /// </summary>
        public ResResult GetThirdToken(int areaId)
        {
            // This reuses GetThirdPlatform, so both of its checks and their messages apply here.
            // On success, its Data2 is the platform model cast below.
            ResResult result = GetThirdPlatform(areaId);
            if (result.ErrCode != 0)
            {
                return result;
            }
            var thirdPlatform = (tordenia.os.Pub.ThirdPlatform.ThirdPlatformModel)result.Data2;
            // The token is looked up by the platform's AppID. A null token is reported as ErrCode
            // 1 instead of an empty success.
            var token = ThirdAppUtil.GetAccessToken(thirdPlatform.AppID);
            if (token == null)
            {
                return new ResResult(1, "第三方平台应用无访问令牌");
            }
            return new ResResult() { Data2 = token };
        }

        /// <summary>
        /// 伪透传：车场推送给云端的数据（分包时按序号汇集）
        /// </summary>
        public ResResult Push(int areaId, PushData pushData)
        {
            if (pushData == null)
            {
                return new ResResult(1, "推送数据为空");
            }
            // Only null is rejected; areaId is not used, and the data is handed to PushDataUtil as
            // it arrives.
            PushDataUtil.AddPushData(pushData);
            return new ResResult();
        }

        /// <summary>
        /// The key is PackNo, which identifies one split request; the value is the text gathered
        /// for it so far. The dictionary is static, so all instances share it, and every access
        /// must hold a lock on it.
        /// </summary>
        private static readonly Dictionary<long, StringBuilder> _forwardPacks = new Dictionary<long, StringBuilder>();

        /// <summary>
        /// 代车场转发HTTP请求，应答放在ForwardResultModel中；分包的请求收齐最后一包后才转发
        /// </summary>
        public ResResult Forward(int areaId, ForwardParameterModel forwardParameter)
        {
            if (forwardParameter == null || string.IsNullOrEmpty(forwardParameter.Address))
            {
                return new ResResult(1, "转发地址为空");
            }
            string data = forwardParameter.Data;
            // A request with PackTotal of 1 or less is sent at once with its own Data and never
            // touches the buffer.
            if (forwardParameter.PackTotal > 1)
            {
                lock (_forwardPacks)
                {
                    StringBuilder sb;
                    // The first piece to arrive creates the buffer. Pieces are joined in the order
                    // the calls arrive, not sorted by CurrPackNo.
                    if (!_forwardPacks.TryGetValue(forwardParameter.PackNo, out sb))
                    {
                        sb = new StringBuilder();
                        _forwardPacks.Add(forwardParameter.PackNo, sb);
                    }
                    sb.Append(forwardParameter.Data);
                    // Every piece before the last returns success without sending anything. For
                    // example, with PackTotal 3, the calls with CurrPackNo 1 and 2 only append.
                    // The call with 3 appends, removes the buffer, and sends the three parts
                    // joined.
                    if (forwardParameter.CurrPackNo < forwardParameter.PackTotal)
                    {
                        return new ResResult();
                    }
                    // The entry is removed before the request is sent, so a failed send leaves no
                    // parts behind, and a later request can reuse the same PackNo.
                    _forwardPacks.Remove(forwardParameter.PackNo);
                    data = sb.ToString();
                }
            }
            ResResult result = new ResResult();
            try
            {
                // RequestMethod 1 is GET (data goes on the query string), anything else POST
                bool isGet = forwardParameter.RequestMethod == 1;
                string url = forwardParameter.Address;
                if (isGet && !string.IsNullOrEmpty(data))
                {
                    // The data is appended raw, without encoding. For example, an address ending
                    // in ?x=1 with data a=2 becomes ...?x=1&a=2, and an address with no query gets
                    // ?a=2.
                    url += (url.Contains("?") ? "&" : "?") + data;
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = isGet ? "GET" : "POST";
                // HttpWebRequest.Timeout is in milliseconds; a value of 0 or below keeps the
                // library default.
                if (forwardParameter.Timeout > 0)
                {
                    request.Timeout = forwardParameter.Timeout;
                }
                if (forwardParameter.Headers != null)
                {
                    foreach (string key in forwardParameter.Headers.AllKeys)
                    {
                        // The headers are copied one at a time. The HttpWebRequest indexer throws
                        // for restricted names such as Content-Type or Host, and that exception
                        // ends up in the catch below.
                        request.Headers[key] = forwardParameter.Headers[key];
                    }
                }
                if (!isGet)
                {
                    request.ContentType = forwardParameter.ContentType;
                    // The POST body is UTF-8 encoded; null data is sent as an empty body with
                    // ContentLength 0.
                    byte[] body = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                // The response is read as UTF-8 whatever charset it declares. An HTTP error status
                // makes GetResponse throw WebException, so it comes back as ErrCode 1 instead of
                // as a ForwardResultModel.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result.Data2 = new ForwardResultModel(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                // Unlike most methods here, the exception message is appended to the text returned
                // to the park.
                result.ErrMsg = "转发请求时出现错误：" + ex.Message;
                Logger.GetRoot().Error(string.Format("车场【{0}】转发请求【{1}】时出现错误", areaId, forwardParameter.Address), ex);
            }
            return result;
        }
        #endregion
    }
}
