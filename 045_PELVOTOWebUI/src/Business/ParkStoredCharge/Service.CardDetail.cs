/*
 * Builds a one-month charge preview for a stored-value parking card by shifting its expiry dates,
 * filling in a missing monthly fee from the default tariff, and returning the figures as JSON.
 */
using PELVOTO.WebUI.Base;
using System;
using TordeNia.Web.Result;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkStoredCharge {
	public partial class Service : CardReaderHandler {
		public ActionResult GetCardDetail(string id, int category) {
			var defTime = new DateTime(1970, 1, 1);
			dynamic data = GetData(id);
			int month = 1;
			PELVOTO.Entity.Park_MonthTariff mt;
			data.PayMonth = month;
			data.PayDay = 0;
			// Category 1 moves the dates back one month instead of forward.
			if (category == 1)
				month = -month;
			// A card with no expiry date counts from 1 January 1970.
			data.CurExpiryDate = ((DateTime?)data.ExpiryDate ?? defTime).AddMonths(month);

			if (data.HasBasement != null && data.HasBasement)
			{
				data.CurBasementExpiry = ((DateTime?)data.BasementExpiry ?? defTime).AddMonths(month);
			}
			else
			{
				data.CurBasementExpiry = (DateTime?)null;
			}
			// A card without a fee gets the default tariff, and that tariff is also saved to the
			// card.
			if (data.FeePerMonth == null) {
				var result = PELVOTO.BLL.Park_MonthTariff.Instance().GetDefaultMonthTariffId();
				mt = new PELVOTO.Entity.Park_MonthTariff();
				mt = PELVOTO.BLL.Park_MonthTariff.Instance().GetModel(result);
				data.FeePerMonth = mt.Charge;
				data.MonthTariffName = mt.TariffName;
				data.MonthTariff = mt.TariffID;
				PELVOTO.BLL.Park_CardInfo.Instance().UpdateMonthTariff(data.CardNo, result);
			}

			// The fee is charged per berth, so 200 for 2 berths gives 400.
			data.Receivable = data.FeePerMonth * data.Berth;

			data.Paicl = data.Receivable;
			data.Invoice = 1;
			data.BuildMoney = 0.0;
			data.PresentMoney = 0.0;
			return new JsonResult() { Data = data };
		}
	}
}
