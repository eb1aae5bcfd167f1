/*
 * Converts parking charge data between three shapes: a JSON token from a charge calculation, this
 * serializable result object, and an OrderModel. The JSON constructor parses fields into a new
 * Calc_ParkingCharge, fixes up the voucher type against the identifiers actually present, and
 * deserializes the optional bill lists. ToOrderModel maps a charge onto an order only when its
 * Result is zero. From rebuilds a result from an order and derives the parked minutes from the
 * charge start and end times.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.WSModel;
using tordenia.os.Park.Area;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.Order
{
    [DataContract]
    [Serializable]
    public class ParkChargeInfo : ResultData
    {
        /// <summary>
        /// Left at zero by the parameterless constructor; the JSON constructor sets it to -1 when
        /// no charge area number is supplied.
        /// </summary>
        int areaId;
        Calc_ParkingCharge info;
        Park_ScoreCard scoreCard;
        List<BillOrderModel> billDiscounts;
        List<ShoppingBillOrderModel> shoppingBills;
        SoftVer ver;
        List<AdModel> adInfoList;
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int AreaID
        {
            get { return areaId; }
            set { areaId = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Calc_ParkingCharge Info
        {
            get { return info; }
            set { info = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Park_ScoreCard ScoreCard
        {
            get { return scoreCard; }
            set { scoreCard = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<BillOrderModel> BillDiscounts
        {
            get { return billDiscounts; }
            set { billDiscounts = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<ShoppingBillOrderModel> ShoppingBills
        {
            get { return shoppingBills; }
            set { shoppingBills = value; }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public SoftVer Ver
        {
            get { return ver; }
            set { ver = value; }
        }

        /// <summary>
        /// Unlike the other members, this has no EmitDefaultValue=false, so it is written out even
        /// when null; nothing in this class assigns it.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<AdModel> AdInfoList
        {
            get { return adInfoList; }
            set { adInfoList = value; }
        }

        /// <summary>
        /// From uses this and then fills every member except AdInfoList itself.
        /// </summary>
        public ParkChargeInfo() { }

        /// <summary>
        /// The keys parkcost, amount, cardNo, numno and parktime are read without a null check, so
        /// a missing one throws NullReferenceException, and text that doesn't parse throws
        /// FormatException; the other keys are optional.
        /// </summary>
        public ParkChargeInfo(ParkVoucherType voucherType, JToken data)
        {
            Info = new Calc_ParkingCharge();
            ScoreCard = new Park_ScoreCard();
            Ver = new SoftVer();

            if (data["orderNo"] != null)
            {
                Info.OrderNo = data["orderNo"].ToString();
            }

            // calcId is also skipped when empty, whereas cardInId and chargeSeqNo are parsed as
            // soon as the key exists, so an empty value there throws.
            if (data["calcId"] != null && data["calcId"].ToString() != "")
            {
                Info.CalcID = int.Parse(data["calcId"].ToString());
            }

            // This is only the requested type; the two checks below may replace it based on the
            // plate and numno values.
            Info.VoucherType = (int)voucherType;

            if (data["cardInId"] != null)
            {
                Info.CardInId = int.Parse(data["cardInId"].ToString());
            }

            Info.Aeceivable = Convert.ToDouble(data["parkcost"].ToString());

            if (data["shoppingDiscount"] != null)
            {
                Info.ShoppingMoney = Convert.ToDouble(data["shoppingDiscount"].ToString());
            }
            if (data["billDiscount"] != null)
            {
                Info.DiscountMoney = Convert.ToDouble(data["billDiscount"].ToString());
            }
            if (data["scoreDiscount"] != null)
            {
                Info.ScoreMoney = Convert.ToDouble(data["scoreDiscount"].ToString());
            }
            Info.Amount = Convert.ToDouble(data["amount"].ToString());

            if (data["entertime"] != null)
            {
                Info.InTime = Convert.ToDateTime(data["entertime"].ToString());
            }
            if (data["calcstarttime"] != null)
            {
                Info.CalcStartTime = Convert.ToDateTime(data["calcstarttime"].ToString());
            }
            if (data["calcendtime"] != null)
            {
                Info.CalcEndTime = Convert.ToDateTime(data["calcendtime"].ToString());
            }

            if (data["chargeSeqNo"] != null)
            {
                Info.ChargeSeqNo = int.Parse(data["chargeSeqNo"].ToString());
            }

            if (data["carno"] != null)
            {
                Info.LicensePlate = data["carno"].ToString();
            }

            // A licence voucher without a plate cannot be matched, so it first falls back to
            // FreeTime, which the next check may turn back into License.
            if ((Info.VoucherType == (int)ParkVoucherType.License) && string.IsNullOrEmpty(Info.LicensePlate))
            {
                Info.VoucherType = (int)ParkVoucherType.FreeTime;
            }

            if (data["cardId"] != null)
            {
                Info.CardId = data["cardId"].ToString();
            }

            Info.CardNo = data["cardNo"].ToString();

            Info.NumNo = data["numno"].ToString();

            // Any non-licence voucher with no number is treated as a licence one, and the number
            // is borrowed from the plate, then the card id, then the card number. Example: License
            // requested, carno missing, numno empty gives FreeTime here, then License again with
            // NumNo taken from cardId.
            if ((Info.VoucherType != (int)ParkVoucherType.License) && string.IsNullOrEmpty(Info.NumNo))
            {
                Info.VoucherType = (int)ParkVoucherType.License;
                if (!string.IsNullOrEmpty(Info.LicensePlate))
                {
                    Info.NumNo = Info.LicensePlate;
                }
                else if (!string.IsNullOrEmpty(Info.CardId))
                {
                    Info.NumNo = Info.CardId;
                }
                else if (!string.IsNullOrEmpty(Info.CardNo))
                {
                    Info.NumNo = Info.CardNo;
                }
            }

            // The given park time is taken as sent here, while From recomputes it from the charge
            // times.
            Info.GiveParkTime = int.Parse(data["parktime"].ToString());

            // The nested JSON is turned back into text and deserialized; when the key is missing
            // or empty the list stays null, which EmitDefaultValue=false then leaves out of
            // output.
            if (data["billDiscounts"] != null &&
                data["billDiscounts"].ToString() != "")
            {
                BillDiscounts = ObjectFactory.JsonDeserializeWithFormat<List<BillOrderModel>>(data["billDiscounts"].ToString());
            }

            if (data["shoppingBills"] != null &&
                data["shoppingBills"].ToString() != "")
            {
                ShoppingBills = ObjectFactory.JsonDeserializeWithFormat<List<ShoppingBillOrderModel>>(data["shoppingBills"].ToString());
            }

            if (data["shoppingBillPolicy"] != null &&
                data["shoppingBillPolicy"].ToString() != "")
            {
                Info.ShoppingBillPolicy = Convert.ToInt32(data["shoppingBillPolicy"].ToString());
            }

            // -1 marks that no charge area was given, as opposed to a parsed area number.
            if (data["chargeAreaNumber"] != null &&
                data["chargeAreaNumber"].ToString() != "")
            {
                AreaID = Convert.ToInt32(data["chargeAreaNumber"].ToString());
            }
            else
            {
                AreaID = -1;
            }
        }

        /// <summary>
        /// Returns null when there is no charge or its Result is nonzero, so callers must check
        /// before using the order.
        /// </summary>
        public OrderModel ToOrderModel()
        {
            if (Info == null || Info.Result != 0)
            {
                return null;
            }

            OrderModel order = new OrderModel();

            order.OrderNo = Info.OrderNo;
            order.CalcID = Info.CalcID;
            // BarCode holds the plate for licence vouchers and the number otherwise; From reverses
            // this by copying BarCode into NumNo only for non-licence types.
            if (Info.VoucherType == (int)ParkVoucherType.License)
            {
                order.BarCode = Info.LicensePlate;
            }
            else
            {
                order.BarCode = Info.NumNo;
            }
            order.VoucherType = Info.VoucherType;
            order.CardInId = Info.CardInId;
            // Doubles become decimals here; Convert.ToDecimal throws OverflowException for NaN,
            // infinity or values beyond the decimal range.
            order.Receivable = Convert.ToDecimal(Info.Aeceivable);
            order.Amount = Convert.ToDecimal(Info.Amount);
            // InTime is nullable; when it is null InDate keeps the OrderModel default, and From
            // skips such a date through DateUtil.IsEmpty.
            if (Info.InTime != null)
            {
                order.InDate = Info.InTime.Value;
            }
            order.OutDate = Info.CalcEndTime;
            order.ChargeSeqNo = Info.ChargeSeqNo;
            order.CardID = Info.CardId;
            order.CardNo = Info.CardNo;
            order.ScoreMoney = Convert.ToDecimal(Info.ScoreMoney);
            order.ShoppingMoney = Convert.ToDecimal(Info.ShoppingMoney);
            order.DiscountMoney = Convert.ToDecimal(Info.DiscountMoney);
            order.LicensePlate = Info.LicensePlate;
            order.ChargeStartTime = Info.CalcStartTime;
            order.AreaID = AreaID;
            order.BillDiscounts = BillDiscounts;
            order.ShoppingBills = ShoppingBills;
            order.ShoppingBillPolicy = Info.ShoppingBillPolicy;

            return order;
        }

        /// <summary>
        /// A null order gives null. ScoreCard and Ver are fresh empty objects, just as in the JSON
        /// constructor, because an order carries neither.
        /// </summary>
        public static ParkChargeInfo From(OrderModel order)
        {
            if (order == null)
            {
                return null;
            }

            ParkChargeInfo returnVal = new ParkChargeInfo();

            Calc_ParkingCharge bill = new Calc_ParkingCharge();
            returnVal.Info = bill;
            Park_ScoreCard card = new Park_ScoreCard();
            returnVal.ScoreCard = card;
            SoftVer version = new SoftVer();
            returnVal.Ver = version;
            returnVal.AreaID = order.AreaID;
            bill.OrderNo = order.OrderNo;
            bill.CalcID = order.CalcID;
            bill.VoucherType = order.VoucherType;
            bill.CardInId = (int)order.CardInId;
            bill.Aeceivable = Convert.ToDouble(order.Receivable);
            bill.ShoppingMoney = Convert.ToDouble(order.ShoppingMoney);
            bill.DiscountMoney = Convert.ToDouble(order.DiscountMoney);
            bill.ScoreMoney = Convert.ToDouble(order.ScoreMoney);
            bill.Amount = Convert.ToDouble(order.Amount);
            if (!DateUtil.IsEmpty(order.InDate))
            {
                bill.InTime = order.InDate;
            }
            bill.CalcStartTime = order.ChargeStartTime;
            bill.CalcEndTime = order.OutDate;
            bill.ChargeSeqNo = order.ChargeSeqNo;
            bill.LicensePlate = order.LicensePlate;
            bill.CardId = order.CardID;
            bill.CardNo = order.CardNo;
            // For licence vouchers NumNo stays unset, since ToOrderModel took BarCode from the
            // plate, which is restored from LicensePlate above.
            if (bill.VoucherType != (int)ParkVoucherType.License)
            {
                bill.NumNo = order.BarCode;
            }

            // Minutes between charge start and end, rounded up: 10:00:00 to 11:30:20 is 5420
            // seconds, 90.33 minutes, giving 91.
            bill.GiveParkTime = (int)Math.Ceiling((bill.CalcEndTime - bill.CalcStartTime).TotalSeconds / 60);

            // The same list objects are shared with the order, so later changes to either side
            // show in both.
            returnVal.BillDiscounts = order.BillDiscounts;
            returnVal.ShoppingBills = order.ShoppingBills;
            bill.ShoppingBillPolicy = order.ShoppingBillPolicy;

            return returnVal;
        }
    }
}
