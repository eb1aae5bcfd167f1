// Written for the build: the park charge calculator the client's calc and commit controllers (057) call. The fee is
// the one the park's own order layer works out (005 OrderBusiness: the Calc_ParkingCharge2 procedure over the area's
// tariff, as of now, an order numbered when something is owed) and the payment is posted the same way (005
// OrderBusiness.Pay, or Post_ParkingCharge2 for a stay with nothing owed and so no order).
using System;
using Newtonsoft.Json.Linq;
using TordeNia.Common.Data;
using tordenia.os.Park.Order;
using PayType = ALROREN.Center.WSModel.PayType;

namespace ALROREN.Park.Charge
{
    public class CalcParameter
    {
        public string Credential { get; set; }
        /// <summary>1: plate, 3: an order number (CloneOrder), else a card</summary>
        public int CredentialType { get; set; }
        public DateTime CalcEndTime { get; set; }
        public PayType PayType { get; set; }
        public string WSNo { get; set; }
        public string FreeMinutes { get; set; }
        public string FreeAmount { get; set; }
        public string FreeRemark { get; set; }
        public int CarType { get; set; }
        public int OperID { get; set; }
        public int CtrlAddr { get; set; }
    }

    /// <summary>The credential types the client's Alipay WAP notice (057) commits with; the calculator's Commit reads none.</summary>
    public static class CredentialType
    {
        public const int Barcode = 1;
        public const int Ticket = 2;
    }

    public class CommitParameter
    {
        public string Credential { get; set; }
        public int CredentialType { get; set; }
        public string NumNo { get; set; }
        public decimal Aeceivable { get; set; }
        public bool OnlyPartialFee { get; set; }
        public DateTime InTime { get; set; }
        public DateTime CalcEndTime { get; set; }
        public decimal PayAmount { get; set; }
        public PayType PayType { get; set; }
        public string OrderNo { get; set; }
        public string BillSN { get; set; }
        public long CalcID { get; set; }
        public int? FreeType { get; set; }
        public int SourceFlag { get; set; }
        public string WSNo { get; set; }
        public string CarNo { get; set; }
    }

    public class CalcResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public int Status { get; set; }
        public string CarNo { get; set; }
        public string ChargeAreaNumber { get; set; }
        internal string Credential;
        internal tordenia.os.Park.Order.OrderModel Order;

        /// <summary>The stay and its fee as the kiosk and the park clients read them (times as yyyy-MM-dd HH:mm:ss, money with two decimals).</summary>
        public JObject ToJObject(string tariffCur)
        {
            var o = Order;
            DateTime start = o.ChargeStartTime == DateTime.MinValue ? o.InDate : o.ChargeStartTime;
            TimeSpan stay = o.OutDate - o.InDate;
            var j = new JObject();
            j["credential"] = Credential;
            j["carno"] = CarNo;
            j["numno"] = string.IsNullOrEmpty(o.CardNo) ? Credential : o.CardNo;
            j["cardInId"] = o.CardInId;
            j["orderNo"] = o.OrderNo ?? string.Empty;
            j["calcId"] = o.ChargeSeqNo;
            j["entertime"] = Format(o.InDate);
            j["calcstarttime"] = Format(start);
            j["calcendtime"] = Format(o.OutDate);
            j["parktime"] = string.Format("{0}天{1}小时{2}分", stay.Days, stay.Hours, stay.Minutes);
            j["parkcost"] = o.Receivable.ToString("0.00");
            j["amount"] = o.Amount.ToString("0.00");
            j["beforepaid"] = Math.Max(0, o.Receivable - o.Amount).ToString("0.00");
            j["scoreDiscount"] = o.ScoreMoney.ToString("0.00");
            j["billDiscount"] = o.ShoppingMoney.ToString("0.00");
            j["tariffCur"] = tariffCur;
            j["chargeAreaNumber"] = ChargeAreaNumber;
            return j;
        }

        static string Format(DateTime t)
        {
            return t.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public class CommitResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public DateTime PayDateTime { get; set; }
    }

    public abstract class CalcBase
    {
        /// <summary>The calc end time a caller sends when it names none.</summary>
        public static readonly DateTime UnixOrigin = new DateTime(1970, 1, 1);

        public abstract CalcResult Calc(CalcParameter parameter);
        /// <summary>The fee of an order already made (credential: its number), with the pay type it was made with.</summary>
        public abstract CalcResult CloneOrder(string orderNo, string wsNo, PayType payType);
        public abstract CommitResult Commit(CommitParameter parameter);
    }

    public class ParkCalculator : CalcBase
    {
        readonly DbContext _db;

        public ParkCalculator(DbContext db)
        {
            _db = db;
        }

        public override CalcResult Calc(CalcParameter parameter)
        {
            var business = new OrderBusiness();
            var payType = (tordenia.os.Common.PayType)(int)parameter.PayType;
            var order = parameter.CredentialType == 1
                ? business.CreateOrderByLicencePlate(payType, parameter.WSNo, parameter.Credential)
                : business.CreateOrderByCardID(payType, parameter.WSNo, parameter.Credential);
            return Result(order, parameter.Credential);
        }

        public override CalcResult CloneOrder(string orderNo, string wsNo, PayType payType)
        {
            return Result(new OrderBusiness().GetOrder(orderNo), orderNo);
        }

        static CalcResult Result(tordenia.os.Park.Order.OrderModel order, string credential)
        {
            if (order == null)
                return new CalcResult { Success = false, Status = 404, Message = string.Format("找不到{0}的入场记录", credential) };
            return new CalcResult { Success = true, Status = 200, CarNo = order.LicensePlate, Credential = credential, Order = order };
        }

        public override CommitResult Commit(CommitParameter parameter)
        {
            var payType = (tordenia.os.Common.PayType)(int)parameter.PayType;
            if (!string.IsNullOrEmpty(parameter.OrderNo))
            {
                var business = new OrderBusiness();
                var order = business.GetOrder(parameter.OrderNo);
                if (order == null)
                    return new CommitResult { Success = false, Message = "订单不存在" };
                order.Status = tordenia.os.Common.OrderStatus.SuccessPay;
                order.Amount = parameter.PayAmount;
                order.PayType = payType;
                order.TradeNo = parameter.BillSN;
                order.TradeTime = DateTime.Now;
                business.Pay(order);
            }
            else
            {
                // nothing owed made no order: the fee the calc left waiting for the credential is posted as paid
                using (var cmd = _db.Connection.CreateCommand())
                {
                    cmd.CommandText = "Post_ParkingCharge2";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    AddParameter(cmd, "@CardId", parameter.Credential);
                    AddParameter(cmd, "@PostFlag", 2);
                    AddParameter(cmd, "@PayType", (int)payType);
                    cmd.ExecuteNonQuery();
                }
            }
            return new CommitResult { Success = true, PayDateTime = DateTime.Now };
        }

        static void AddParameter(System.Data.Common.DbCommand cmd, string name, object value)
        {
            var p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }
    }
}
