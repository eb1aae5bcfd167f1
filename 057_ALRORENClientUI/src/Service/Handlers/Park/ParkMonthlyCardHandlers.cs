// Written for the build: the handlers of the monthly card urls the cloud (076 CardBusiness and OrderBusiness, through
// 011 CaCenterUtil) posts to api.aspx (park.monthtariffs.get, park.mcard.info, park.mcard.order.create, park.mcard.charge,
// park.monthlycardonlinepay.create), over the park's own card, tariff, order and payment layers (005 CardBusiness,
// TariffBusiness, OrderBusiness, DealBusiness) and the online applications the park reports to the cloud (085 ICarService).
using System;
using System.Globalization;
using System.Linq;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Order;
using tordenia.os.Park.Tariff;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>park.monthtariffs.get: the park's monthly tariffs, each as TariffID and TariffName.</summary>
    public class ParkMonthTariffsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray(new TariffBusiness().GetTariffLongRuleList().GroupBy(t => t.TariffID)
                .Select(g => new JObject { ["TariffID"] = g.Key, ["TariffName"] = g.First().TariffName }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list };
        }
    }

    /// <summary>
    /// park.mcard.info: the monthly card of the credential (credentialtype 1 plate, else card number): its plate (carno),
    /// expiry (expirydate), its tariff's monthly fee (monthlyrent) and its group (groupID).
    /// </summary>
    public class ParkMCardInfoHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            CardModel card = GetMonthlyCard((int)data["credentialtype"], (string)data["credential"]);
            var res = new JObject();
            res["carno"] = card.CarInfo != null && !string.IsNullOrEmpty(card.CarInfo.LicensePlate) ? card.CarInfo.LicensePlate : card.CardID;
            res["expirydate"] = DateUtil.Format(card.ExpiryDate);
            res["monthlyrent"] = GetMonthlyRent(card).ToString("0.00");
            res["groupID"] = card.GroupID;
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }

        /// <summary>The monthly card (park card type 26) a plate (credentialType 1) or card number names; 404 when none.</summary>
        internal static CardModel GetMonthlyCard(int credentialType, string credential)
        {
            CardModel card = new CardBusiness().GetCardByID(credential, credentialType == 1 ? IDType.LicensePlate : IDType.CardNo);
            if (card == null || card.ParkCardTypeID != 26)
                throw new CenterException(404, "月卡不存在:" + credential);
            return card;
        }

        /// <summary>The monthly fee of the card's tariff (0 when the tariff has none).</summary>
        internal static decimal GetMonthlyRent(CardModel card)
        {
            var tariff = new TariffBusiness().GetTariffLongRuleList().FirstOrDefault(t => t.TariffID == card.MonthTariffID.ToString());
            decimal charge;
            return tariff != null && decimal.TryParse(tariff.Charge, out charge) ? charge : 0m;
        }
    }

    /// <summary>
    /// park.mcard.charge: renews the monthly card of the credential by number months (to expirydate, as the caller
    /// worked it out, when sent) and records the payment (paytype, its order as the bill number).
    /// </summary>
    public class ParkMCardChargeHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            CardModel card = ParkMCardInfoHandler.GetMonthlyCard((int)data["credentialtype"], (string)data["credential"]);
            int months = (int)data["number"];
            DateTime preExpiry = card.ExpiryDate;
            DateTime curExpiry = data["expirydate"] == null ? preExpiry.AddMonths(months) : DateTime.Parse((string)data["expirydate"]).Date.AddDays(1).AddSeconds(-1);
            decimal amount = ParkMCardInfoHandler.GetMonthlyRent(card) * months;
            // the property fee is not paid here: its validity stays the card's (the old expiry when the card has none)
            DateTime basementExpiry = card.BasementExpiry == DateTime.MinValue ? preExpiry : card.BasementExpiry;

            if (!new CardBusiness().UpdateParkCardInfo(curExpiry, card.CardNo))
                throw new CenterException(500, "月卡续期失败:" + card.CardNo);
            new DealBusiness().AddMonthlyCharge(new MonthlyPaymentModel
            {
                CardNo = card.CardNo, ChargeType = card.MonthTariffID.ToString(), PayDateTime = DateTime.Now, PayMonth = months,
                PreExpiry = preExpiry, CurExpiry = curExpiry, Receivable = amount, Paicl = amount, PayType = (int)data["paytype"],
                PrvBasementExpiry = basementExpiry, CurBasementExpiry = basementExpiry, BillSN = (string)data["orderNo"],
            });
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>
    /// park.mcard.order.create: the waiting order of a monthly card's renewal (credentialType 1 plate, else card number),
    /// with the fees (aeceivable, amount), expiries (preExpireDate, currExpireDate) and months the cloud worked out; the
    /// caller reads back orderNo, cardNo and cardId, and commits the paid order by park.mcard.charge.
    /// </summary>
    public class ParkMCardOrderCreateHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            CardModel card = ParkMCardInfoHandler.GetMonthlyCard((int)data["credentialType"], (string)data["credential"]);
            var order = new OrderModel
            {
                BarCode = (string)data["credential"], VoucherType = 3, CardMaterial = (int)CardMaterial.月居民卡和员工卡,
                CardNo = card.CardNo, CardID = card.CardID, LicensePlate = card.CarInfo == null ? null : card.CarInfo.LicensePlate,
                Receivable = decimal.Parse((string)data["aeceivable"], NumberStyles.Number), Amount = decimal.Parse((string)data["amount"], NumberStyles.Number),
                InDate = DateTime.Parse((string)data["preExpireDate"]), OutDate = DateTime.Parse((string)data["currExpireDate"]),
                PayType = (PayType)(int)data["payType"], PayMonth = (int)data["payMonth"], IsGroupCharge = (bool)data["isGroupCharge"],
                GroupID = int.Parse((string)data["groupID"]), WorkStationNo = (string)data["wsNo"], Remark = (string)data["remark"],
                ChargeType = ChargeType.MonthlyCharge, Status = OrderStatus.WaitingPay,
            };
            // numbered as the park numbers its orders (005 OrderBusiness.CreateOrder)
            var orders = new OrderBusiness();
            order.OrderNo = orders.NextOrderNo();
            orders.InsertOrder(order);
            var res = new JObject();
            res["orderNo"] = order.OrderNo;
            res["cardNo"] = card.CardNo;
            res["cardId"] = card.CardID;
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }

    /// <summary>
    /// park.monthlycardonlinepay.create: records the monthly card applied for online (name, tariffID, tariffName, mobile,
    /// licensePlate) in Park_MonthlyCardOnlinePay, which the park's upload job (092 CatMonthlyCardOnlinePayRecordUploadJob)
    /// reports to the cloud; the caller reads only the status.
    /// </summary>
    public class ParkMonthlyCardOnlinePayCreateHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            using (var factory = new ALROREN.Park.ParkFactory())
            {
                factory.GetService<ALROREN.Park.Car.ICarService>().AddMonthlyCardOnlinePay(new ALROREN.Center.WSModel.MonthlyCardOnlinePayModel
                {
                    Name = (string)data["name"], TariffID = (int)data["tariffID"], TariffName = (string)data["tariffName"],
                    Mobile = (string)data["mobile"], LicensePlate = (string)data["licensePlate"], CDateTime = DateTime.Now,
                });
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }
}
