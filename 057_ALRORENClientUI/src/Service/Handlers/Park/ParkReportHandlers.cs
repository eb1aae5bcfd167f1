// Written for the build: the handler of the revenue brief the cloud (076 CarBusiness.GetParkDayBriefReport, through 011
// CaCenterUtil.GetParkDayBriefReport) posts to api.aspx (park.daybrief.report), over the park's own day totals
// (005 TotalBusiness.DayBriefQuery: the VW_Park_Day_Brief_Query procedure of 005's Park script).
using System;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Total;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.daybrief.report: one brief per day from begindate to enddate (yyyy-MM-dd, both included), each with the
    /// figures the cloud reads (stat_date, cash, DiscountRate ... Total).
    /// </summary>
    public class ParkDayBriefReportHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            DateTime begin = DateTime.Parse((string)packet.Data["begindate"]).Date, end = DateTime.Parse((string)packet.Data["enddate"]).Date;
            var business = new TotalBusiness();
            var list = new JArray();
            for (DateTime day = begin; day <= end; day = day.AddDays(1))
            {
                Park_Day_Brief_Model b = business.DayBriefQuery(day, day.AddDays(1).AddSeconds(-1));
                if (b == null)
                    continue;
                list.Add(new JObject
                {
                    ["stat_date"] = b.stat_date, ["cash"] = b.cash, ["DiscountRate"] = b.DiscountRate, ["Discount"] = b.Discount,
                    ["ScoreDiscount"] = b.ScoreDiscount, ["MobileTimeAmount"] = b.MobileTimeAmount, ["MobileScoreAmount"] = b.MobileScoreAmount,
                    ["MobileWXAmount"] = b.MobileWXAmount, ["MobileAlipayAmount"] = b.MobileAlipayAmount, ["POSAmount"] = b.POSAmount,
                    ["LastPaidAmount"] = b.LastPaidAmount, ["SelfPayCount"] = b.SelfPayCount, ["InCount"] = b.InCount, ["OutCount"] = b.OutCount,
                    ["DiscountAmount"] = b.DiscountAmount, ["FreeAmount"] = b.FreeAmount, ["Total"] = b.Total,
                });
            }
            return new ResJsonPacket { Code = 200, Status = true, Data = list };
        }
    }
}
