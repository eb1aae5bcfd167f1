// Written for the build: the handlers of the booking and lane urls the park clients post to api.aspx (011 and 116
// CaCenterUtil: park.booking.create, park.booking.createvalid, park.booking.cancel, park.booking.agree, park.booking.reject, park.controllers,
// park.in.controllers, park.out.controllers),
// over the park's own booking and controller layers (005 BookingOrderBusiness, ControllerBusiness).
using System;
using System.Linq;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Controller;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.booking.create: books the plate (licensePlate) for startTime..endTime, as a valid booking; the booking's
    /// number in data.orderno. A plate with a booking still valid is refused.
    /// </summary>
    public class ParkBookingCreateHandler : IHandler
    {
        protected virtual int Status
        {
            get { return 1; }
        }

        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string licensePlate = (string)data["licensePlate"];
            var business = new BookingOrderBusiness();
            if (business.ExistBookingPlateNo(licensePlate))
                throw new CenterException(510, "车辆已预约:" + licensePlate);
            var order = new BookingOrderModel
            {
                OrderNo = "BK" + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                Credential = licensePlate,
                CredentialType = 1,
                StartTime = (DateTime)data["startTime"],
                EndTime = (DateTime)data["endTime"],
                Type = 1,
                Status = Status,
                CDateTime = DateTime.Now,
                LMDateTime = DateTime.Now,
                ApplyDate = DateTime.Now,
                BookingPerson = (string)data["personName"],
                BookingPersonTel = (string)data["personTel"],
                ApplyCausation = (string)data["visitReason"],
            };
            if (!business.AddBookingOrder(order))
                throw new CenterException(500, "保存预约信息失败");
            var res = new JObject();
            res["orderno"] = order.OrderNo;
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }

    /// <summary>
    /// park.booking.createvalid: the booking the cloud sends when its administrator must approve (076 BookingService, approval
    /// status 7): recorded as create does, waiting for the park's consent (status 0) that park.booking.agree/reject give.
    /// </summary>
    public class ParkBookingCreateValidHandler : ParkBookingCreateHandler
    {
        protected override int Status
        {
            get { return 0; }
        }
    }

    /// <summary>park.booking.cancel: releases the booking (orderNo) while it is still waiting or valid.</summary>
    public class ParkBookingCancelHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string orderNo = (string)packet.Data["orderNo"];
            if (!new BookingOrderBusiness().ReleasePackBookingOder(orderNo))
                throw new CenterException(404, "预约不存在或已结束:" + orderNo);
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>
    /// park.booking.agree, park.booking.reject: the booking orderNo waiting for the park's consent (status 0) is booked (1,
    /// the status 005 holds a booked berth by: ExistBookingPlateNo, the time-out job) or fails (5, 预约失败); an order not
    /// waiting answers 404.
    /// </summary>
    public class ParkBookingAgreeHandler : IHandler
    {
        protected virtual int Status
        {
            get { return 1; }
        }

        public JsonPacket Handle(JsonPacket packet)
        {
            string orderNo = (string)packet.Data["orderNo"];
            var business = new BookingOrderBusiness();
            BookingOrderModel order = business.GetBookingOderByOrderNo(orderNo);
            if (order == null || order.Status != 0)
                throw new CenterException(404, "预约不存在或已结束:" + orderNo);
            order.Status = Status;
            business.UpdateBookingOrder(order);
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>park.booking.reject: see ParkBookingAgreeHandler.</summary>
    public class ParkBookingRejectHandler : ParkBookingAgreeHandler
    {
        protected override int Status
        {
            get { return 5; }
        }
    }

    /// <summary>
    /// park.controllers (every lane), park.in.controllers (entries, InOutFlag 1), park.out.controllers (exits, 2): each
    /// as controllerNo, fullName and deviceID.
    /// </summary>
    public class ParkControllersHandler : IHandler
    {
        protected virtual int InOutFlag
        {
            get { return 0; }
        }

        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray(new ControllerBusiness().GetAllChannels()
                .Where(c => InOutFlag == 0 || c.InOutFlag == InOutFlag)
                .Select(c => new JObject { ["controllerNo"] = c.ControllerNo, ["fullName"] = c.FullName, ["deviceID"] = c.DeviceID }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list };
        }
    }

    public class ParkInControllersHandler : ParkControllersHandler
    {
        protected override int InOutFlag
        {
            get { return 1; }
        }
    }

    public class ParkOutControllersHandler : ParkControllersHandler
    {
        protected override int InOutFlag
        {
            get { return 2; }
        }
    }
}
