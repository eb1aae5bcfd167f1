/*
 * Answers a UnionPay smart-parking query for a car park's real-time status. GetKey parses the park
 * code as an area ID, caches the area parameters and the UmsPayNoPsw private RSA key. DoRequest
 * parses the request's ParkCode again and QueryCarStatus builds the response data: coordinates
 * from the area's Position, space counts from the berth service, province, city and district names
 * from the organization tree, and business hours and charging text with defaults. On success the
 * whole response object is replaced; on any error inside the try the existing response gets "999"
 * and the exception message.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.UmsParking;
using tordenia.Util;

namespace tordenia.CATone.Web.Ums
{
    public class UmsParkingRealtimeStatusQuery : UmsParkingRealtimeStatusQueryPage
    {
        private string _key = null;
        private AreaParamsModel _areaParams = null;

        /// <summary>
        /// parkCode must be an integer area ID; int.Parse throws otherwise. A missing area or
        /// configuration throws and no key is cached.
        /// </summary>
        protected override string GetKey(string parkCode)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }
            else
            {
                //获取停车场区信息
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(int.Parse(parkCode));
                }

                if (_areaParams == null)
                {
                    throw new Exception(string.Format("停车场【{0}】不存在", parkCode));
                }

                PaymentConfigModel payConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.UmsPayNoPsw);

                if (payConfig == null)
                {
                    throw new Exception(string.Format("停车场【{0}】支付配置不存在", parkCode));
                }

                _key = payConfig.PrivateRsaKey;

                return _key;
            }
        }

        protected override bool DoRequest()
        {
            // ParkCode is parsed again here, but QueryCarStatus reuses _areaParams when GetKey
            // already set it, so the area found by GetKey is the one reported.
            QueryCarStatus(int.Parse(((UmsParkingRealtimeStatusQueryRequest)UmsParkingRequest).ParkCode));
            return true;
        }

        protected void QueryCarStatus(int areaId)
        {
            //获取停车场区信息
            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(areaId);
            }

            // A missing area throws outside the try, so it propagates rather than becoming a "999"
            // response.
            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }

            try
            {
                UmsParkingRealtimeStatusQueryResponseData response = new UmsParkingRealtimeStatusQueryResponseData();
                response.AppId = UmsParkingRequest.AppId;

                response.ParkCode = _areaParams.AreaID.ToString();
                response.ParkName = _areaParams.AreaNo;

                // Position must be "longitude,latitude", e.g. "120.15,30.28" gives Lon 120.15 and
                // Lat 30.28; fewer parts or non-numeric text throws into the catch.
                string[] positions = _areaParams.Position.Split(',');
                response.Lon = float.Parse(positions[0]);
                response.Lat = float.Parse(positions[1]);

                //状态
                CAToneBerthWebService berthService = tordenia.Util.ObjectFactory.GetWebService<CAToneBerthWebService>();
                ResResult res = berthService.GetBerthTotal(_areaParams.AreaID);
                if (res.Data != null)
                {
                    BerthTotalModel bt = res.Data as BerthTotalModel;
                    // Zero available spaces reports "已满", anything else "未满"; with no berth data
                    // the capacity fields are left unset.
                    response.CapacityStatus = bt.Available == 0 ? "已满" : "未满";
                    response.TotalSpace = bt.Total;
                    response.FreeSpace = bt.Available;
                }

                //地理位置
                OrganizationModel dist = AppUtil.GetOrganizationFromCache(_areaParams.Organization);
                OrganizationModel city = null;
                OrganizationModel prov = null;

                // These defaults stay when the organization is not in the cache or its Type is not
                // "1", "2" or "3".
                response.ProvinceName = "未定义";
                response.CityName = "未定义";
                response.DistrictName = "未定义";

                if (dist != null)
                {
                    //1：省; 2：市; 3：区
                    switch (dist.Type)
                    {
                        case "1":
                            response.ProvinceName = dist.Name;
                            break;
                        case "2":
                            // Walks up the tree through PID: a city ("2") takes its parent as
                            // province; a district ("3") takes its parent as city and the city's
                            // parent as province.
                            prov = AppUtil.GetOrganizationFromCache(dist.PID);

                            response.ProvinceName = prov.Name;
                            response.CityName = dist.Name;
                            break;
                        case "3":
                            city = AppUtil.GetOrganizationFromCache(dist.PID);
                            prov = AppUtil.GetOrganizationFromCache(city.PID);

                            response.ProvinceName = prov.Name;
                            response.CityName = city.Name;
                            response.DistrictName = dist.Name;
                            break;
                    }
                }

                //停车场详细信息
                CAToneAreaWebService areaService = tordenia.Util.ObjectFactory.GetWebService<CAToneAreaWebService>();
                res = areaService.GetParkParams(_areaParams.AreaID);
                if (res.Data != null)
                {
                    ParkBaseParamsModel parkParams = res.Data as ParkBaseParamsModel;
                    // Empty values fall back to "00:00-24:00" and "收费标准待定", the same defaults used
                    // when no park parameters are returned.
                    response.BusinessHours = (string.IsNullOrEmpty(parkParams.BusinessHours) ? "00:00-24:00" : parkParams.BusinessHours);
                    response.ChargingDescription = (string.IsNullOrEmpty(parkParams.ParkPriceRule) ? "收费标准待定" : parkParams.ParkPriceRule);
                }
                else
                {
                    response.BusinessHours = "00:00-24:00";
                    response.ChargingDescription = "收费标准待定";
                }

                // The update time is the server's local current time converted with ToUtcString.
                response.UpdateTime = UmsParkingTradeUtil.ToUtcString(DateTime.Now);

                UmsParkingRealtimeStatusQueryResponse resp = new UmsParkingRealtimeStatusQueryResponse();

                resp.ErrCode = "0000";
                resp.ErrMsg = "成功";

                resp.Data = response;

                // The new response is assigned only after every step succeeded, so a failure part
                // way through never sends partly filled data.
                UmsParkingResponse = resp;
            }
            catch (Exception ex)
            {
                UmsParkingResponse.ErrCode = "999";
                UmsParkingResponse.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("银联智慧通行停车场实时状态查询【appid={0},parkid={1}】时出现错误。", UmsParkingRequest.AppId, areaId), ex);
            }
        }
    }
}
