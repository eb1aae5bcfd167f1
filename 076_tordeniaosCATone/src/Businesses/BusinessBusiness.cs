/*
 * Carries out merchant operations for a parking area: login, password change, discount types,
 * applying discounts, discount records and totals, merchant details, consumption points and
 * charging-order pushes. Almost every method takes the same path: resolve the area parameters from
 * the park id, derive the center service URL from them, and call one CaCenterUtil method with the
 * area's secret, protocol and area id. It then turns the returned packet into a ResResult, either
 * an error code and message or models built with From into Data2 or List. Exceptions are logged
 * and become ErrCode 1 rather than propagating. The two filter methods instead delegate to a
 * CarService obtained from ObjectFactory.
 */
using tordenia.os.CATone.Car;
using tordenia.os.Park.Area;
using tordenia.os.Park.BusinessSet;
using tordenia.os.Park.DiscountSet;
using tordenia.os.Park.TollData;
using tordenia.os.Park.TollDevice;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.Businesses
{
    /// <summary>
    /// 业务功能包括：登录，修改登录密码，获取商家信息，获取消费点信息，获取打折类型，打折，获取打折记录
    /// </summary>
    public class BusinessBusiness : BusinessService
    {
        /// <summary>
        /// On success ErrCode stays 0 and Data2 holds the merchant model. Its ParkID is set from
        /// the caller's parkId after mapping, so it always matches the park that was requested.
        /// </summary>
        public ResResult Login(int parkId, string userId, string password)
        {
            ResResult resMsg = new ResResult();
            try
            {
                Logger.GetRoot().Debug(string.Format("商家正在登录【{0}】...", userId));

                // The area parameters supply the URL source, AppSecret, Protocol and AreaID for
                // the center call. Any exception raised while resolving them lands in the catch
                // and yields ErrCode 1 with the exception message.
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                ResJsonPacket packet = CaCenterUtil.BusinessLogin(caCenterUrl, areaModel.AppSecret, userId, password, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    // A failed packet can carry Code 0, so it is mapped to 1 and callers that test
                    // ErrCode != 0 still see the failure. For example, Status false with Code 0
                    // gives ErrCode 1, and Status false with Code 5 gives ErrCode 5.
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                    Logger.GetRoot().Error(string.Format("商家【{0}】登录失败: {1}", userId, resMsg.ErrMsg));
                }
                else
                {
                    // Here packet.Data itself is mapped, not an array element, unlike
                    // GetBusinessSet, which takes element [0].
                    BusinessSetModel detailMsg = BusinessSetModel.From(packet.Data);
                    detailMsg.ParkID = parkId;
                    resMsg.Data2 = detailMsg;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("商家【{0}】登录时出现错误", userId), ex);
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
            }

            return resMsg;
        }

        /// <summary>
        /// Only success or failure is reported. A ResResult with ErrCode 0 and no data means the
        /// center accepted the change.
        /// </summary>
        public ResResult ChangePassword(int parkId, string userId, string oldPassword, string newPassword)
        {
            ResResult resMsg = new ResResult();
            Logger.GetRoot().Debug(string.Format("商家【{0}】正在修改密码...", userId));
            try
            {
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                ResJsonPacket packet = CaCenterUtil.ChangeBusinessPassword(caCenterUrl, areaModel.AppSecret, userId, oldPassword, newPassword, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                    Logger.GetRoot().Error(string.Format("商家【{0}】修改密码失败: {1}", userId, resMsg.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("商家【{0}】修改密码时出现错误。", userId), ex);
            }
            return resMsg;
        }

        /// <summary>
        /// Builds List with one DiscountSetModel per array element. If the packet succeeds but Data
        /// is null, List is left unassigned rather than empty, and GetDiscountSet checks for that.
        /// </summary>
        public ResResult GetDiscountSetList(int parkId, string userId)
        {
            ResResult resMsg = new ResResult();
            Logger.GetRoot().Debug(string.Format("用户【{0}】正在获取消费优惠类型列表...", userId));
            try
            {
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                ResJsonPacket packet = CaCenterUtil.GetDiscountSet(caCenterUrl, areaModel.AppSecret, userId, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        List<ResultData> list = new List<ResultData>();
                        resMsg.List = list;

                        // The as cast yields null when Data is not a JArray, and the foreach then
                        // throws. The catch reports this as ErrCode 1.
                        foreach (JToken token in packet.Data as JArray)
                        {
                            list.Add(DiscountSetModel.From(token));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
                Logger.GetRoot().Error("获取消费优惠类型列表时出现错误", ex);
            }
            return resMsg;
        }

        /// <summary>
        /// Finds one discount type by reusing the full list call and scanning it in order; the
        /// first entry whose DiscountID matches wins. The businessId is passed on as the list
        /// call's userId.
        /// </summary>
        public ResResult GetDiscountSet(int parkId, string businessId, int discountId)
        {
            ResResult resMsg = GetDiscountSetList(parkId, businessId);
            // Errors from the list call are returned unchanged, keeping the center's code and
            // message.
            if (resMsg.ErrCode != 0)
            {
                return resMsg;
            }
            DiscountSetModel discountSet = null;
            if (resMsg.List != null)
            {
                foreach (ResultData item in resMsg.List)
                {
                    if (((DiscountSetModel)item).DiscountID == discountId)
                    {
                        discountSet = (DiscountSetModel)item;
                        break;
                    }
                }
            }
            // A fresh result is built, so the full list is not returned together with the match.
            // Example: for listed ids 3 and 7, discountId 7 gives Data2 set to the second model,
            // and discountId 9 gives ErrCode 1 with the not-found message.
            resMsg = new ResResult();
            if (discountSet == null)
            {
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = "优惠类型不存在";
            }
            else
            {
                resMsg.Data2 = discountSet;
            }
            return resMsg;
        }

        /// <summary>
        /// Applies discounts to one vehicle identified by plate or by card number. discountIDs, the
        /// free-time bounds, recordType and operId are forwarded to the center as received.
        /// </summary>
        public ResResult Discount(int parkId, string userId, int tollDevID, string licensePlate, string cardId, string discountIDs, string freeTimeStart, string freeTimeEnd, int recordType, int operId)
        {
            ResResult resMsg = new ResResult();
            Logger.GetRoot().Debug(string.Format("用户【{0}】正在给{1}【{2}】...", userId, (string.IsNullOrEmpty(licensePlate) ? "卡号" : "车牌"), (string.IsNullOrEmpty(licensePlate) ? cardId : licensePlate)));
            try
            {
                /***************************
                 * 卡号和车牌只需要传递一个，另外一个传 NULL
                 * 需要增加类型字段 1：车牌；2：卡号
                 **************************/
                int type = 1;
                string value = licensePlate;

                // The plate takes precedence. A non-empty plate sends type 1 with the plate, and
                // only a null or empty plate switches to type 2 with cardId. Example: plate "" and
                // cardId "A01" send type 2 with "A01"; if both are given, the plate is sent.
                if (string.IsNullOrEmpty(licensePlate))
                {
                    type = 2;
                    value = cardId;
                }

                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                ResJsonPacket packet = CaCenterUtil.BusinessDiscount(caCenterUrl, areaModel.AppSecret, userId, tollDevID, type, value, discountIDs, areaModel.Protocol, areaModel.AreaID, freeTimeStart, freeTimeEnd, recordType, operId);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        // The response is mapped to a BusinessSetModel, but unlike Login no ParkID
                        // is set on it.
                        resMsg.Data2 = BusinessSetModel.From(packet.Data);
                    }
                }
            }
            catch (Exception ex)
            {
                resMsg.ErrCode = 1;
                // Unlike most methods here, the exception text is not returned. The caller gets a
                // fixed message, and the exception goes only to the log.
                resMsg.ErrMsg = "打折失败。";
                Logger.GetRoot().Error(resMsg.ErrMsg, ex);
            }
            return resMsg;
        }

        /// <summary>
        /// Returns whatever CarService.GetLicensePlatesIn produces for the park; userId is used
        /// only in the log line.
        /// </summary>
        public ResResult FilterLicensePlates(int parkId, string userId)
        {
            ResResult resMsg = null;
            Logger.GetRoot().Debug(string.Format("用户【{0}】正在过滤输入的在场车牌...", userId));
            try
            {
                CarService carService = ObjectFactory.GetService<CarService>();
                resMsg = carService.GetLicensePlatesIn(parkId);
            }
            catch (Exception ex)
            {
                // The two-argument constructor sets ErrCode 1 and a fixed message in one step.
                resMsg = new ResResult(1, "过滤输入的在场车牌失败");
                Logger.GetRoot().Error(resMsg.ErrMsg, ex);
            }
            return resMsg;
        }

        /// <summary>
        /// 获取有效卡号列表
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ResResult FilterCardIDs(int parkId, string userId)
        {
            ResResult resMsg = null;
            Logger.GetRoot().Debug(string.Format("用户【{0}】正在过滤输入的卡号...", userId));
            try
            {
                CarService carService = ObjectFactory.GetService<CarService>();
                // Same pattern as FilterLicensePlates, but asks the car service for the park's
                // valid card numbers.
                resMsg = carService.GetValidCardNumNos(parkId);
            }
            catch (Exception ex)
            {
                resMsg = new ResResult(1, "过滤输入的卡号失败");
                Logger.GetRoot().Error(resMsg.ErrMsg, ex);
            }
            return resMsg;
        }

        /// <summary>
        /// Fetches the discount records of one consumption point, optionally narrowed by plate.
        /// dbQueryFormat is forwarded to the center, and the packet's RowIndex and Total are copied
        /// back into the result.
        /// </summary>
        public ResResult DiscountView(int parkId, string userId, int tollDevId, DBQueryFormat dbQueryFormat, DateTime? startTime, DateTime? endTime, string plate = "")
        {
            ResResult resMsg = new ResResult();
            Logger.GetRoot().Debug(string.Format("用户正在获取打折记录...【{0},{1},{2}】", parkId, userId, tollDevId));
            try
            {
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                // Concatenating a nullable DateTime with "" gives an empty string for null, and
                // otherwise the value's ToString() in the current culture. The fifth argument is
                // always 0.
                ResJsonPacket packet = CaCenterUtil.GetDiscounts(caCenterUrl, areaModel.AppSecret, userId, tollDevId, 0, plate, startTime + "", endTime + "", areaModel.Protocol, areaModel.AreaID, dbQueryFormat);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        // RowIndex and Total are copied only when Data is non-null, so an empty
                        // success leaves them at their defaults.
                        resMsg.RowIndex = packet.RowIndex;
                        resMsg.Total = packet.Total;

                        List<ResultData> list = new List<ResultData>();
                        resMsg.List = list;
                        foreach (JToken token in packet.Data as JArray)
                        {
                            list.Add(TollDataModel.From(token));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The whole result is replaced, discarding any List, RowIndex or Total set before
                // the exception.
                resMsg = new ResResult(1, "打折记录获取失败");
                Logger.GetRoot().Error(resMsg.ErrMsg, ex);
            }
            return resMsg;
        }
        /// <summary>
        /// 获取商家汇总打折记录
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="businessId"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public ResResult DiscountViewTotal(int parkId, string businessId, DateTime start, DateTime end)
        {
            ResResult resMsg = new ResResult();
            try
            {
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                // Returns per-merchant totals between start and end; each array element becomes a
                // ZznzTollDataTotalModel in List.
                ResJsonPacket packet = CaCenterUtil.DiscountViewTotal(caCenterUrl, areaModel.AppSecret, businessId, start, end, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        List<ResultData> list = new List<ResultData>();
                        resMsg.List = list;
                        foreach (JToken token in packet.Data as JArray)
                        {
                            list.Add(ZznzTollDataTotalModel.From(token));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                resMsg = new ResResult(1, "打折记录获取失败");
                Logger.GetRoot().Error(resMsg.ErrMsg, ex);
            }
            return resMsg;
        }

        public ResResult GetBusinessSet(int parkId, string businessId)
        {
            ResResult resMsg = new ResResult();
            try
            {
                Logger.GetRoot().Debug(string.Format("正在获取商家信息【{0}】...", businessId));

                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                // The list endpoint is called with businessId, and only its first array element is
                // used.
                ResJsonPacket packet = CaCenterUtil.GetBusinessList(caCenterUrl, areaModel.AppSecret, businessId, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        // An empty array makes [0] throw, which is reported through the catch as
                        // ErrCode 1; any further elements are ignored.
                        BusinessSetModel detailMsg = BusinessSetModel.From((packet.Data as JArray)[0]);

                        detailMsg.ParkID = parkId;
                        resMsg.Data2 = detailMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取商家信息【{0}】时出现错误。", businessId), ex);
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
            }
            return resMsg;
        }

        public ResResult GetTollDevices(int parkId, string businessId)
        {
            ResResult resMsg = new ResResult();
            try
            {
                Logger.GetRoot().Debug(string.Format("正在获取消费点列表【{0}，{1}】...", parkId, businessId));

                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                // Passes null for the device id argument, where GetTollDevice passes a specific id
                // as a string.
                ResJsonPacket packet = CaCenterUtil.GetTollDevices(caCenterUrl, areaModel.AppSecret, businessId, null, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        List<ResultData> list = new List<ResultData>();
                        resMsg.List = list;

                        foreach (JToken token in packet.Data as JArray)
                        {
                            list.Add(TollDeviceModel.From(token));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取消费点列表【{0}，{1}】时出现错误。", parkId, businessId), ex);
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
            }
            return resMsg;
        }

        public ResResult GetTollDevice(int parkId, string businessId, int tollDevId)
        {
            ResResult resMsg = new ResResult();
            try
            {
                Logger.GetRoot().Debug(string.Format("正在获取指定消费点【{0}，{1}，{2}】...", parkId, businessId, tollDevId));

                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(parkId);

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                ResJsonPacket packet = CaCenterUtil.GetTollDevices(caCenterUrl, areaModel.AppSecret, businessId, tollDevId.ToString(), areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
                else
                {
                    if (packet.Data != null)
                    {
                        // Each element overwrites Data2, so with several entries the last one is
                        // kept. An empty array leaves Data2 unset with ErrCode 0.
                        foreach (JToken token in packet.Data as JArray)
                        {
                            resMsg.Data2 = TollDeviceModel.From(token);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取指定消费点【{0}，{1}，{2}】时出现错误。", parkId, businessId, tollDevId), ex);
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
            }
            return resMsg;
        }

        /// <summary>
        /// 调用中心系统的接口推送国电充电订单
        /// </summary>
        /// <param name="parkId">区域id</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="plateNo">车牌号</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="charingTime">充电时间</param>
        /// <param name="stationId"></param>
        /// <param name="stationNo"></param>
        /// <param name="stationName"></param>
        /// <param name="power">电量</param>
        /// <param name="elecMoney">充电金额</param>
        /// <param name="serviceMoney">服务费</param>
        /// <param name="parkOverTime">停车时间</param>
        /// <param name="carNums"></param>
        /// <returns></returns>
        public ResResult QualatiaDiscount(string parkId, string orderNo, string plateNo, string startTime, string endTime, long charingTime,
            string stationId, string stationNo, string stationName, float power, float elecMoney, float serviceMoney, string parkOverTime, string carNums)
        {
            ResResult resMsg = new ResResult();

            try
            {
                Logger.GetRoot().Debug(string.Format("正在推送国电平台充电记录【{0}】...", parkId));

                // parkId arrives as a string. Convert.ToInt32 throws FormatException for
                // non-numeric text, which is caught as ErrCode 1, and it turns null into 0.
                AreaParamsModel areaModel = WSProxyFactory.GetAreaParams(Convert.ToInt32(parkId));

                string caCenterUrl = WSProxyFactory.GetCenterServiceUrl(areaModel);
                // All charging-order fields are forwarded unchanged; only success or failure comes
                // back, with no data on success.
                ResJsonPacket packet = CaCenterUtil.PushQualatiaElcOrder(caCenterUrl, areaModel.AppSecret, orderNo, plateNo, startTime,
                                            endTime, charingTime, stationId, stationNo, stationName, power, elecMoney, serviceMoney,
                                            parkOverTime, carNums, areaModel.Protocol, areaModel.AreaID);

                if (!packet.Status)
                {
                    resMsg.ErrCode = packet.Code == 0 ? 1 : packet.Code;
                    resMsg.ErrMsg = packet.Message;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("推送国电平台充电记录【{0}】时出现错误。", parkId), ex);
                resMsg.ErrCode = 1;
                resMsg.ErrMsg = ex.Message;
            }
            return resMsg;
        }
    }
}
