// Written for the build: the monthly payment as the partner's card-charge push takes it (CatMCardChargeUploadJob).
// Guessed mapping from the partner model's field notes: card number, validity from the previous to the new expiry,
// plates, berths, amounts in yuan as the report job sends them; owner, account, group and company stay unset.
using System;
using tordenia.os.Custom.Jalvora;

namespace ALROREN.Park.MCardCharge
{
    public static class MonthlyPaymentJalvora
    {
        public static JalvoraMCardChargeModel ToJalvoraMCardCharge(this MonthlyPaymentModel model, string parkId, string parkName)
        {
            string[] plates = (model.LicensePlate ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new JalvoraMCardChargeModel
            {
                CarNum = model.CardNo,
                ParkId = parkId,
                ParkName = parkName,
                StartTime = model.PreExpiry.ToString("yyyy-MM-dd HH:mm:ss"),
                EndTime = model.CurExpiry.ToString("yyyy-MM-dd HH:mm:ss"),
                CarList = plates,
                CarNumCount = plates.Length.ToString(),
                PushPlaceNum = model.Berth.ToString(),
                ShouldMoney = (model.ReceivableAmount / 100).ToString("F2"),
                RealMoney = (model.RealAmount / 100).ToString("F2"),
                Money = (model.RealAmount / 100).ToString("F2"),
            };
        }
    }
}
