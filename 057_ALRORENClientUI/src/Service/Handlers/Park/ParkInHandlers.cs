// Written for the build: the handlers of the urls the cloud (076 CarBusiness, through 011 CaCenterUtil) posts to api.aspx
// to ask after a car in the park: its entries (park.in.info: GetParkInInfo, read as 076's ParkInInfoModel.From reads
// them) and where it stands (park.in.area: GetParkArea, reading areaNo, site and pAreaNo; no data: the car is not in),
// over the park's current stays (005 CarBusiness: Park_InData), their cards (005 CardBusiness) and areas (005 AreaBusiness).
using System;
using System.Collections.Generic;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Park.Card;
using tordenia.os.Util;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.in.info: the cars in the park of the credential (credentialtype 1 plate, 2 card number) that came in between
    /// starttime and endtime (either may be empty), each with its card's type, dates and holder.
    /// </summary>
    public class ParkInInfoHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string credential = (string)data["credential"];
            var condition = new CarInConditionModel();
            if ((string)data["credentialtype"] == "2")
                condition.CardNo = credential;
            else
                condition.LicensePlate = credential;
            DateTime time;
            if (DateTime.TryParse((string)data["starttime"], out time))
                condition.InDateStart = time;
            if (DateTime.TryParse((string)data["endtime"], out time))
                condition.InDateEnd = time;
            var list = new JArray();
            foreach (CarInModel car in new CarBusiness().GetCurrCarInList(condition) ?? new List<CarInModel>())
            {
                var item = new JObject
                {
                    ["numno"] = car.CardNo, ["carno"] = car.LicensePlate, ["parkposi"] = car.Area,
                    ["entertime"] = car.InDateTime.HasValue ? DateUtil.Format(car.InDateTime.Value) : null,
                    ["parkingtime"] = car.InDateTime.HasValue ? ((long)(DateTime.Now - car.InDateTime.Value).TotalMinutes).ToString() : null,
                };
                CardModel card = string.IsNullOrEmpty(car.CardNo) ? null : new CardBusiness().GetCardByID(car.CardNo, IDType.CardNo);
                if (card != null)
                {
                    item["functype"] = card.ParkCardTypeID.ToString();
                    item["issuedate"] = DateUtil.Format(card.IssueDate);
                    item["startdate"] = DateUtil.Format(card.StartDate);
                    item["expirydate"] = DateUtil.Format(card.ExpiryDate);
                    item["username"] = card.UserInfo == null ? null : card.UserInfo.FstName;
                    item["mobile"] = card.UserInfo == null ? null : card.UserInfo.Mobile;
                }
                list.Add(item);
            }
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }

    /// <summary>
    /// park.in.area: where the plate (licensePlate) in the park stands: its area (areaNo), place (site) and the area's
    /// parent (pAreaNo); no data when the car is not in.
    /// </summary>
    public class ParkInAreaHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            CarInModel car = new CarBusiness().GetCurrCarInByLicensePlate((string)packet.Data["licensePlate"]);
            if (car == null)
                return new ResJsonPacket { Code = 200, Status = true };
            AreaParamsModel area = string.IsNullOrEmpty(car.Area) ? null : new AreaBusiness().GetAreaParamsByNo(car.Area);
            var res = new JObject { ["areaNo"] = car.Area, ["site"] = car.CarPlace, ["pAreaNo"] = area == null ? null : area.PAreaNo };
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }
}
