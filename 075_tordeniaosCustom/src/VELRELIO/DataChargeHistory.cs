/*
 * Converts a parking charge record into the flat payload used to upload a payment record, with
 * amounts in fen and times as formatted strings. ConvertFrom accepts one of two source models and
 * fills every field from it. Both branches share the same rules: an amount is multiplied by 100,
 * PayType 10 marks the record as coming from the other source, and payId is tagged with the model
 * type. Any other input type throws.
 */
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 付费记录上传接口，DataChargeHistory
    /// </summary>
    [Serializable]
    [DataContract()]
    public class DataChargeHistory: DataBody
    {
        //停车场ID
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }

        //车牌号
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { get; set; }

        //入场记录ID
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        //缴费时间
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payTime { get; set; }

        //应缴费用,精确到分
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int totalCharge { get; set; }

        //实缴费用,精确到分
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int realCharge { get; set; }

        //优惠费用,精确到分
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int discountCharge { get; set; }

        //优惠时间,单位:分钟
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int discountTime { get; set; }

        //优惠原因,String
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public List<string> discountCode { get; set; }

        //交易订单ID
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderId { get; set; }

        //缴费来源标识，收费终端上传的缺省值为0
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string sourceFlag { get; set; }

        //缴费方式
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payType { get; set; }


        //对方业务主键ID    见补充2
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payId { get; set; }

        /// <summary>
        /// Sets every string field to "" and discountCode to an empty list, so an instance that is
        /// never converted still serializes with empty values rather than nulls.
        /// </summary>
        public DataChargeHistory()
        {
            parkId = "";

            plateId = "";

            recordId = "";

            payTime = "";

            orderId = "";

            sourceFlag = "";

            payType = "";

            payId = "";

            discountCode = new List<string>();
        }

        /// <summary>
        /// Overwrites the fields from the model and returns this instance, so the call can be
        /// chained. parkId is never touched here, so it keeps the value set by the constructor or
        /// the caller.
        /// </summary>
        public override DataBody ConvertFrom(Park.IDataModel model)
        {
            if (model is InOutChargeCenterModel)
            {
                var chargecenter = (InOutChargeCenterModel)model;
                plateId = chargecenter.LicensePlate;
                recordId = Convert.ToString(chargecenter.CardInId);
                payTime = chargecenter.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                // A nullable amount times 100 stays null when the amount is missing, and
                // Convert.ToInt32 turns null into 0. Rounding is half-to-even, so with Aeceivable
                // 12.5 and Amount 10 this gives 1250 and realCharge gives 1000.
                totalCharge = Convert.ToInt32(chargecenter.Aeceivable * 100);
                realCharge = Convert.ToInt32(chargecenter.Amount * 100);
                // The discount is set only when both amounts exist, otherwise it is 0. With 12.5
                // and 10 it is (12.5 - 10) * 100 = 250 fen.
                discountCharge = (chargecenter.Aeceivable.HasValue && chargecenter.Amount.HasValue)
                    ? Convert.ToInt32((chargecenter.Aeceivable.Value - chargecenter.Amount.Value) * 100)
                    : 0;
                discountTime = chargecenter.DiscountParktime ?? 0;
                discountCode = new List<string>();
                // A null PayType counts as 0. Only PayType 10 with a non-empty CloudTradeNo
                // carries that number as orderId; every other case sends "".
                orderId = ((chargecenter.PayType ?? 0) == 10 && !string.IsNullOrEmpty(chargecenter.CloudTradeNo)) ? chargecenter.CloudTradeNo : "";
                sourceFlag = (chargecenter.PayType ?? 0) == 10 ? "1" : "0";
                payType = (chargecenter.PayType ?? 0) == 10 ? (string.IsNullOrEmpty(chargecenter.TempPayName) ? "" : chargecenter.TempPayName) : "中央缴费";
                // Prefixing the model type name keeps the AutoId values of the two tables from
                // colliding. For example, AutoId 5 becomes "InOutChargeCenterModel_5".
                payId = string.Format("{0}_{1}", "InOutChargeCenterModel", chargecenter.AutoId);
            }
            else if (model is CarOutDetailModel)
            {
                var cardetail = (CarOutDetailModel)model;
                plateId = cardetail.LicensePlate;
                recordId = Convert.ToString(cardetail.CardInOutID);
                // ChargeDateTime is nullable on this model, so a missing time is sent as ""
                // instead of a formatted date.
                payTime = cardetail.ChargeDateTime == null ? "" : cardetail.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                totalCharge = Convert.ToInt32(cardetail.Aeceivable * 100);
                realCharge = Convert.ToInt32(cardetail.Amount * 100);
                discountCharge = (cardetail.Aeceivable.HasValue && cardetail.Amount.HasValue)
                    ? Convert.ToInt32((cardetail.Aeceivable.Value - cardetail.Amount.Value) * 100)
                    : 0;
                // The cast to int drops any fractional part of PresentTime. A missing value is
                // sent as 0 minutes.
                discountTime = cardetail.PresentTime == null ? 0 : (int)cardetail.PresentTime.Value;
                discountCode = new List<string>();
                orderId = ((cardetail.PayType ?? 0) == 10 && !string.IsNullOrEmpty(cardetail.CloudTradeNo)) ? cardetail.CloudTradeNo : "";
                sourceFlag = (cardetail.PayType ?? 0) == 10 ? "1" : "0";
                // PayType 2 is labelled cash; every other value, including 10, is labelled central
                // payment, unlike the first branch.
                payType = (cardetail.PayType ?? 0) == 2 ? "现金" : "中央缴费";
                payId = string.Format("{0}_{1}", "CarOutDetailModel", cardetail.AutoID);
            }
            else
            {
                throw new Exception("不受支持的类型转换。允许输入类型：InOutChargeCenterModel、CarOutDetailModel");
            }
            return this;
        }
    }
}
