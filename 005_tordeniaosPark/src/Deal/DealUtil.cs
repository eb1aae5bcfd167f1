/*
 * Copies the local charge data for one vehicle stay into an existing platform payment statement,
 * taking it from either a charge-center record or a car-out detail. Both overloads write the same
 * ten local and vehicle fields and leave the platform-side fields such as OrderNo, Amount and
 * BussinessID untouched. Nullable source values are flattened: missing numbers become 0 and
 * missing times become DateTime.MinValue.
 */
using tordenia.os.Park.Car;
using tordenia.os.Util;
using System;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 交易工具类
    /// </summary>
    public class DealUtil
    {
        /// <summary>
        /// 转换收费报表到平台缴费明细
        /// </summary>
        /// <param name="inoutCharge">收费报表</param>
        /// <param name="model">平台缴费明细</param>
        public static void ConvertToPlatformPaymentStatement(InOutChargeCenterModel inoutCharge, PlatformPaymentStatementModel model)
        {
            model.LocalOrderNo = inoutCharge.BillSN;
            // A null amount becomes 0, so a missing amount can't be told apart from a real zero
            // after conversion.
            model.LocalAmount = (inoutCharge.Amount == null) ? 0 : inoutCharge.Amount.Value;
            model.LocalPayType = (inoutCharge.PayType == null) ? 0 : inoutCharge.PayType.Value;
            // DateTime.MinValue stands in for a missing time because the target property is not
            // nullable.
            model.LocalChargeTime = (inoutCharge.PayDateTime == null) ? DateTime.MinValue : inoutCharge.PayDateTime.Value;
            model.LicensePlate = inoutCharge.LicensePlate;
            model.CardInId = (inoutCharge.CardInId == null) ? 0 : inoutCharge.CardInId.Value;
            model.InDate = (inoutCharge.ChargeInDateTime == null) ? DateTime.MinValue : inoutCharge.ChargeInDateTime.Value;
            model.OutDate = (inoutCharge.ChargeOutDateTime == null) ? DateTime.MinValue : inoutCharge.ChargeOutDateTime.Value;
            model.ParkTime = (inoutCharge.ParkTime == null) ? 0 : inoutCharge.ParkTime.Value;
            model.Aeceivable = (inoutCharge.Aeceivable == null) ? 0 : inoutCharge.Aeceivable.Value;
        }

        /// <summary>
        /// 转换离场缴费明细到平台缴费明细
        /// </summary>
        /// <param name="carOutDetail">离场缴费明细</param>
        /// <param name="model">平台缴费明细</param>
        public static void ConvertToPlatformPaymentStatement(CarOutDetailModel carOutDetail, PlatformPaymentStatementModel model)
        {
            model.LocalOrderNo = carOutDetail.BillNo;
            model.LocalAmount = (carOutDetail.Amount == null) ? 0 : carOutDetail.Amount.Value;
            model.LocalPayType = (carOutDetail.PayType == null) ? 0 : carOutDetail.PayType.Value;
            model.LocalChargeTime = (carOutDetail.ChargeDateTime == null) ? DateTime.MinValue : carOutDetail.ChargeDateTime.Value;
            model.LicensePlate = carOutDetail.LicensePlate;
            // Unlike the charge-center overload, the card ID and in and out dates are copied
            // directly with no null handling.
            model.CardInId = carOutDetail.CardInOutID;
            model.InDate = carOutDetail.InDate;
            model.OutDate = carOutDetail.OutDate;
            model.ParkTime = (carOutDetail.ParkTime == null) ? 0 : carOutDetail.ParkTime.Value;
            model.Aeceivable = (carOutDetail.Aeceivable == null) ? 0 : carOutDetail.Aeceivable.Value;
        }


    }
}
