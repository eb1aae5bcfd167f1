/*
 * Converts reservation, staggered-parking, payment and bill data from the remote platform into
 * local booking and payment models. Booking conversions derive start and end times either from a
 * half-day slot type or from millisecond timestamps, and fill in fixed operator, type and usage
 * values. Payment and bill conversions divide integer amounts by 100 into decimals and translate
 * pay-type codes through ConvertToLocalPayType. The JToken methods read fields by key and parse
 * them, so a missing key or non-numeric text throws out of the conversion.
 */
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Deal;

namespace tordenia.os.Custom.SHHQV2
{
    public class LORRADORConverter
    {
        public static BookingOrderModel ConvertToParkingBook(RetModelReserved.Reservation vaa)
        {
            DateTime startTime;
            DateTime endTime;
            // reservedType selects the window on reservedDay: 1 is 08:00 to 13:00, 2 is 13:00 to
            // 18:00, and any other value is the whole day.
            if (vaa.reservedType == 1)
            {
                startTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(8);
                endTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(13);
            }
            else if (vaa.reservedType == 2)
            {
                startTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(13);
                endTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(18);
            }
            else
            {
                startTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(0);
                // Midnight plus 24 hours minus one second ends the day at 23:59:59 instead of
                // spilling into the next day.
                endTime = Convert.ToDateTime(vaa.reservedDay).Date.AddHours(24).AddSeconds(-1);
            }

            // OrderNo is the MD5 of plate, day and type concatenated, so importing the same
            // reservation twice yields the same order number.
            BookingOrderModel bookingModel = new BookingOrderModel()
            {
                OrderNo = SecurityUtil.Md5Hash(string.Format("{0}{1}{2}", vaa.plateId, vaa.reservedDay, vaa.reservedType)),
                Credential = vaa.plateId,
                StartTime = startTime,
                EndTime = endTime,
                Type = 1,
                Status = 0,
                CDateTime = DateTime.Now,
                LMDateTime = DateTime.Now,
                COperID = 1,
                MOperId = 1,
                InOutCount = 99,
                ApplyDate = DateTime.Now,
                ApplyPerson = vaa.driverName,
                Buffer = 0,
                Remark = "导入"
            };

            return bookingModel;
        }

        /// <summary>
        /// 转换停车预约记录 
        /// </summary>
        public static BookingOrderModel ConvertToParkingBook(JToken data)
        {
            // One timestamp is taken so the creation, modification and apply times match exactly.
            DateTime now = DateTime.Now;
            var model = new BookingOrderModel()
            {
                OrderNo = data["reserveId"].ToString(),
                Credential = data["plateId"].ToString(),
                StartTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["reserveFrom"].ToString())),
                EndTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["reserveTo"].ToString())),
                Type = 1,
                Status = int.Parse(data["reserveStatus"].ToString()),  // 1：预约中，2：泊位不足，3：预约证件核验失败，4：预约成功，5：已取消，6：已使用，7：失约，9：未知
                CDateTime = now,
                LMDateTime = now,
                COperID = 1,
                MOperId = 1,
                InOutCount = 10000,
                ApplyDate = now,
                ApplyPerson = data["plateId"].ToString(),
                Buffer = 0,
                Remark = "进博会下载停车预约"
            };
            // When the setting is on, the booking is widened to the whole local day of
            // reserveFrom, and reserveTo is ignored.
            if (SHHQV2Config.IsValidParkingBookOnCurrentDay)
            {
                model.StartTime = model.StartTime.Date;
                // Derived from the already truncated StartTime; e.g. a start of 14:30 becomes
                // 00:00:00 to 23:59:59 of that day.
                model.EndTime = model.StartTime.AddDays(1).AddSeconds(-1);
            }
            return model;
        }

        /// <summary>
        /// 转换停车错峰记录 
        /// </summary>
        public static BookingOrderModel ConvertStaggerToParkingBook(JToken data)
        {
            DateTime now = DateTime.Now;
            var model = new BookingOrderModel()
            {
                OrderNo = data["signId"].ToString(),
                Credential = data["plateId"].ToString(),
                StartTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["staggerDayFrom"].ToString())),
                EndTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["staggerDayTo"].ToString())),
                Type = 1,
                Status = int.Parse(data["signStatus"].ToString()),
                CDateTime = now,
                LMDateTime = now,
                COperID = 1,
                MOperId = 1,
                InOutCount = 10000,
                ApplyDate = now,
                ApplyPerson = data["plateId"].ToString(),
                Buffer = 0,
                Remark = "进博会下载停车错峰信息"
            };

            return model;
        }

        /// <summary>
        /// 转换缴费记录 
        /// </summary>
        public static PlatformPaymentStatementModel ConvertToPlatformPaymentStatement(JToken data)
        {
            // payMoney is an integer divided by 100.0, e.g. 1234 becomes 12.34; a fractional value
            // in the JSON makes int.Parse throw.
            var model = new PlatformPaymentStatementModel()
            {
                BussinessID = data["businessId"].ToString(),
                OrderNo = data["orderId"].ToString(),
                Amount = Convert.ToDecimal(int.Parse(data["payMoney"].ToString()) / 100.0),
                PayType = ConvertToLocalPayType(int.Parse(data["payType"].ToString())),
                ChargeTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["payTime"].ToString())),
            };

            // remark is optional; indexing a missing key on a JObject returns null, so the check
            // avoids calling ToString on null.
            if (data["remark"] != null)
            {
                model.Remark = data["remark"].ToString();
            }

            return model;
        }

        /// <summary>
        /// 转换账单记录 
        /// </summary>
        public static PlatformBillModel ConvertToPlatformBill(JToken data)
        {
            var model = new PlatformBillModel()
            {
                OrderNo = data["orderId"].ToString(),
                BillID = data["billId"].ToString(),
                PayType = ConvertToLocalPayType(int.Parse(data["payType"].ToString())),
                ChargeTime = DateUtil.FromTimestampMsToLocal(long.Parse(data["payTime"].ToString())),
            };

            // paidMoney, when present, takes precedence over payMoney as the bill amount; both are
            // divided by 100.
            if (data["paidMoney"] != null)
            {
                model.Amount = Convert.ToDecimal(int.Parse(data["paidMoney"].ToString()) / 100.0);
            }
            else
            {
                model.Amount = Convert.ToDecimal(int.Parse(data["payMoney"].ToString()) / 100.0);
            }

            return model;
        }

        /// <summary>
        /// 把 1：支付宝，2：微信，3：现金，12现金券，13优惠券，14停车劵，15平台减免，16自助缴费机 转换成平台约定对应的值
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        public static int ConvertToLocalPayType(int payType)
        {
            // Several remote codes share one local value: 2 and 12 become 42, 3 and 13 become 43,
            // 14 and 15 become 16, 1 becomes 41, and 4 becomes 21.
            switch (payType)
            {
                case 1: payType = 41; break;
                case 2:
                case 12: payType = 42; break;
                case 3:
                case 13: payType = 43; break;
                case 14:
                case 15: payType = 16; break;
                case 4: payType = 21; break;
                // Any code outside 1, 2, 3, 4, 12, 13, 14 and 15 aborts the conversion with an
                // HttpResponseException.
                default:
                    throw new HttpResponseException("支付类型无效");
            }
            return payType;
        }

        /// <summary>
        /// 把平台支付类型转换成 1：支付宝，2：微信，3：现金
        /// </summary>
        /// <param name="localPayType">平台支付类型</param>
        public static int ConvertToPayType(int localPayType)
        {
            // Defaults to 1, so any local type other than 41, 42 or 43 comes back as 1.
            int payType = 1;

            // 1：支付宝，2：微信，3：现金
            switch (localPayType)
            {
                // This is not a full inverse of ConvertToLocalPayType: 42 always returns 2 even if
                // it came from 12, and 16 and 21 fall to the default.
                case 41: payType = 1; break;
                case 42: payType = 2; break;
                case 43: payType = 3; break;
            }

            return payType;
        }
    }
}
