/*
 * Describes a parking reservation order in the form exchanged with Baidu, with DataContract names
 * mapping each property to a snake_case field. An order can be built empty, from raw values, or
 * from a BookingOrderModel, and every constructor sets OrderStatus to 2. Times are held as strings
 * made by DateUtil.GetTimestamp. The car lot, floor, fee and point fields are left for callers to
 * set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using tordenia.os.CATone.Booking;


namespace tordenia.os.CATone.Baidu
{
    /// <summary>
    /// Only properties marked DataMember take part in data-contract serialization, under the names
    /// given in their attributes.
    /// </summary>
    [DataContract]
    public class BaiduBookingOrder : ResultData
    {
        public BaiduBookingOrder() 
        {
            // Status 2 is the cancelled code in the OrderStatus list, so a new order starts as
            // cancelled until a caller changes it.
            this.OrderStatus = 2;
        }

        public BaiduBookingOrder(string parkId,string parkOrderId,string plate,string mobile,string openId,DateTime reserveTime,DateTime arrivalTime,DateTime leaveTime)
        {
            this.ParkID = parkId;
            this.ParkOrderID = parkOrderId;
            this.Plate = plate;
            this.Mobile = mobile;
            this.OpenID = openId;
            // Each DateTime is turned into a timestamp by DateUtil.GetTimestamp and stored as its
            // string form, not as a date.
            this.ReserveTime = DateUtil.GetTimestamp(reserveTime).ToString();
            this.ArrivalTime = DateUtil.GetTimestamp(arrivalTime).ToString();
            this.LeaveTime = DateUtil.GetTimestamp(leaveTime).ToString();
            // This is the same default status as the parameterless constructor, and the chained
            // constructor below gets it through this one.
            this.OrderStatus = 2;
        }

        /// <summary>
        /// Maps the booking model onto the raw constructor: AreaID becomes park_id, OrderNo the
        /// partner order id, Credential the plate, BookingPersonTel the mobile, CreateDate the
        /// reserve time, StartTime the arrival and EndTime the leave time.
        /// </summary>
        public BaiduBookingOrder(BookingOrderModel bookingOrder,string openId) 
            : this(bookingOrder.AreaID.ToString(), bookingOrder.OrderNo, bookingOrder.Credential, bookingOrder.BookingPersonTel, openId, bookingOrder.CreateDate, bookingOrder.StartTime, bookingOrder.EndTime) { }

        /// <summary>
        /// 车场id
        /// </summary>
        [DataMember(Name = "park_id")]
        public string ParkID { get; set; }

        /// <summary>
        /// 合作方订单id	
        /// </summary>
        [DataMember(Name = "park_orderid")]
        public string ParkOrderID { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plate")]
        public string Plate { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember(Name = "mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// 车主open_id
        /// </summary>
        [DataMember(Name = "open_id")]
        public string OpenID { get; set; }

        /// <summary>
        /// 预约停车位id[查询可预约停车场列表 返回]
        /// </summary>
        [DataMember(Name = "carplot_id")]
        public string CarPlotID { get; set; }

        /// <summary>
        /// 预约楼层[查询可预约停车场列表 返回]
        /// </summary>
        [DataMember(Name = "floor")]
        public string Floor { get; set; }

        /// <summary>
        /// 预约时间
        /// </summary>
        [DataMember(Name = "reserve_time")]
        public string ReserveTime { get; set; }

        /// <summary>
        /// 预约入场时间
        /// </summary>
        [DataMember(Name = "arrival_time")]
        public string ArrivalTime { get; set; }

        /// <summary>
        /// 预约离场时间
        /// </summary>
        [DataMember(Name = "leave_time")]
        public string LeaveTime { get; set; }

        /// <summary>
        /// 订单状态	[1：预约确认； 2：预约取消 3:预约成功 4:入场成功 5:出场成功 6：预约失败 7:已超时 8：预约请求中]
        /// </summary>
        [DataMember(Name = "order_status")]
        public int OrderStatus { get; set; }

        /// <summary>
        /// 预约费用，预约支付（速刷）卡或券，使用快付或是预约来支付停车场营收，使用非优惠券金额位数 单位分	
        /// </summary>
        [DataMember(Name = "reserve_fee")]
        public int ReserveFee { get; set; }

        /// <summary>
        /// 预约总金额，订单需付金额（总金额，包括券、支付平台支付以及用户实际支付）.一般情况下与reserve_fee一致 单位分
        /// </summary>
        [DataMember(Name = "reserve_total_fee")]
        public int ReserveTotalFee { get; set; }

        /// <summary>
        /// 扣除用户积分
        /// </summary>
        [DataMember(Name = "reserve_deduct_point")]
        public string ReserveDeductPoint { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        [DataMember(Name = "reserve_return_point")]
        public string ReserveReturnPoint { get; set; }
    }
}
