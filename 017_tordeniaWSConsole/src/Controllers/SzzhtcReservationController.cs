/*
 * Accepts parking reservations from the Shenzhen one-click booking platform and, after booking
 * them, reports the car park's space counts back to that platform. Post validates the body, turns
 * its data array into reservation requests through ConvertToSzZhtcReservationRequest, and books
 * each plate with CaCenterUtil.AddBookingOrder using the Center.serverUrl and Center.appSecret
 * settings. Only when every booking succeeds is UpdateParkSpaceInfo started on a separate thread,
 * so the reply does not wait for the upload. Failures return a SzZhtcResponse built with
 * STATUS_FAIL and a message, and success returns a default-constructed response.
 */
using tordenia.os.Custom.SzZhtc;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 深圳市停车库（场）管理系统与智慧停车一键预约平台
    /// </summary>
   public  class SzzhtcReservationController :ApiController
    {
        /// <summary>
        /// 深圳市停车库（场）管理系统与智慧停车一键预约平台-预约停车
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpGet]
        [HttpPost]
        public SzZhtcResponse Post([FromBody]JObject req)
        {
            SzZhtcResponse response = new SzZhtcResponse();

            try
            {
                Logger.GetRoot().InfoFormat("深圳市停车库（场）管理系统与智慧停车一键预约平台-预约停车参数：{0}",JsonConvert.SerializeObject(req));

                #region 数据校验

                // A GET or an empty body binds req to null, which is answered with a failure
                // response rather than an exception.
                if(req==null)
                {
                    return new SzZhtcResponse(SzZhtcConfig.STATUS_FAIL, "请求参数为空");
                }

                var reservationRequests = ConvertToSzZhtcReservationRequest(req);
                // A null here means the data field was missing, blank or not a valid list; an
                // empty list is rejected the same way.
                if (reservationRequests == null || !reservationRequests.Any())
                {
                    return new SzZhtcResponse(SzZhtcConfig.STATUS_FAIL, "请求数据为空");
                }
                #endregion

                #region 预约停车
                foreach (SzZhtcReservationRequest sz in reservationRequests)
                {
                    // BookTime and OverTime are strings parsed with Convert.ToDateTime; an
                    // unparsable value throws, and the catch below answers with the exception
                    // message.
                    ResJsonPacket resBase = CaCenterUtil.AddBookingOrder(
                                    Config.Get("Center.serverUrl"),
                                    Config.Get("Center.appSecret"),
                                    sz.PlateNo,
                                    Convert.ToDateTime(sz.BookTime),//预约开始时间                                    
                                    Convert.ToDateTime(sz.OverTime), //预约结束时间
                                    "",
                                    "",
                                    0,
                                    0);

                    if (!resBase.Status)
                    {
                        // The first failed booking ends the request: plates earlier in the list
                        // stay booked and later ones are not tried.
                        return new SzZhtcResponse(SzZhtcConfig.STATUS_FAIL, "预约失败：" + resBase.Message);
                    }
                }
                #endregion

                #region 上传停车库（场）内车位数
                Thread thread = new Thread(UpdateParkSpaceInfo);
                thread.Start();
                thread.IsBackground = true;
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("（深圳市停车库（场）管理系统与智慧停车一键预约平台）预约停车失败：" + ex.Message);
                return new SzZhtcResponse(SzZhtcConfig.STATUS_FAIL, "预约失败：" + ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Reads the free-space count from the first HstParkingSpot record and posts a single
        /// signed space-info record to the platform. Every failure is only logged, because this
        /// runs off the request thread and has no caller to report to.
        /// </summary>
        private void UpdateParkSpaceInfo()
        {
            HstParkingSpotService hstParkingSpotService = ObjectFactory.GetService<HstParkingSpotService>();

            #region 获取空闲车位，上传停车库（场）内车位数
            string RemainNum;
            try
            {
                #region 获取空闲车位数
                var hstParkingSpots = hstParkingSpotService.GetList();
                if (hstParkingSpots == null || hstParkingSpots.Count == 0)
                {
                    Logger.GetRoot().Error("（深圳市停车库（场）管理系统与智慧停车一键预约平台）预约停车失败：获取停车场空闲状态时失败。");
                    return;
                }
                // Only the first record's TotRemainNum is used, and it is kept as a string until
                // the counts are computed.
                RemainNum = hstParkingSpots[0].TotRemainNum;
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("（深圳市停车库（场）管理系统与智慧停车一键预约平台）预约停车失败：获取停车场空闲状态时出现错误。", ex);
                return;
            }
            try
            {
                #region 上传停车库（场）内车位数
                SzZhtcRequest szzhtcUpdateParkSpaceInfo = new SzZhtcRequest();

                SzZhtcParkSpaceInfoRequest szZhtcUpdateParkSpaceInfoRequest = new SzZhtcParkSpaceInfoRequest();
                // With TotalSpaces 100 and RemainNum "30", UsedStalls is 100 - 30 + 1 = 71 and
                // UnusedStalls below is 29. A non-numeric RemainNum throws here and is logged by
                // the catch.
                szZhtcUpdateParkSpaceInfoRequest.UsedStalls = SzZhtcConfig.TotalSpaces - Convert.ToInt32(RemainNum)+1;//总车位数-空闲车位数
                szZhtcUpdateParkSpaceInfoRequest.UnusedStalls = Convert.ToInt32(RemainNum)-1;//空闲车位
                // These three counts are fixed values and are not derived from the park data.
                szZhtcUpdateParkSpaceInfoRequest.ReservedStalls = 2;//已预约车位数（按规则计算）
                szZhtcUpdateParkSpaceInfoRequest.UnusedReservableStalls = 0;//可预约车位数（按规则计算）
                szZhtcUpdateParkSpaceInfoRequest.UnusedCharingStalls = 1;
                #region 签名数据转化
                szzhtcUpdateParkSpaceInfo.Data = new List<object>();
                szzhtcUpdateParkSpaceInfo.Data.Add(szZhtcUpdateParkSpaceInfoRequest);
                #endregion
                // The HMAC-SM3 signature covers the JSON of the inner space-info object alone, not
                // the Data list that wraps it.
                szzhtcUpdateParkSpaceInfo.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(szZhtcUpdateParkSpaceInfoRequest));

                SzZhtcService szZhtcService = ObjectFactory.GetService<SzZhtcService>();
                SzZhtcParkSpaceInfoResponse szZhtcParkSpaceInfoResponse = szZhtcService.ParkSpaceInfo(szzhtcUpdateParkSpaceInfo);
                if (szZhtcParkSpaceInfoResponse == null || szZhtcParkSpaceInfoResponse.Code != SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Error(string.Format("上传停车库（场）内车位数失败：{0}", szZhtcParkSpaceInfoResponse == null ? SzZhtcConfig.STATUS_FAIL.ToString() : szZhtcParkSpaceInfoResponse.Message));
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("（深圳市停车库（场）管理系统与智慧停车一键预约平台）预约停车失败：上传停车库（场）内车位数失败。", ex);
            }
            #endregion
        }

        private List<SzZhtcReservationRequest> ConvertToSzZhtcReservationRequest(JObject req)
        {
            try
            {
                // If the data field is missing, the indexer returns null and ToString throws. That
                // case, like a blank value or bad JSON, is logged and turned into a null result.
                if(string.IsNullOrWhiteSpace(req["data"].ToString()))
                {
                    throw new Exception("请求数据为空");
                }
                return ObjectFactory.JsonDeserialize<List<SzZhtcReservationRequest>>(req["data"].ToString());
            }
            catch(Exception ex)
            {
                Logger.GetRoot().ErrorFormat("深圳市停车库（场）管理系统与智慧停车一键预约平台-停车预约参数错误：{0}", ex.StackTrace);
                return null;
            }
        }
    }
}
