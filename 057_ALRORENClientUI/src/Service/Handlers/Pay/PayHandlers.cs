// Written for the build: the handlers of the payment urls the park clients post to api.aspx (011 and 116 CaCenterUtil:
// alipay.wappay, cat.unifiedReceivablesQrcode.get, cat.parkPayQrcode.get, cat.selfFindCarQrcode.get). The Alipay WAP
// order goes to the Alipay WAP gateway with the "c" section's alipay settings (its notify controller reads that gateway's
// notify_data); the QR codes are the links the cloud park service (CAToneParkWebService, as the Cat* jobs call it)
// answers in ErrMsg.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.Configurations;
using ALROREN.Center.WSProxy;
using Aop.Api;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.Park.Order;
using ResResult = ALROREN.Center.WSModel.ResResult;

namespace ALROREN.Service.Handlers.Pay
{
    /// <summary>alipay.wappay: the Alipay WAP pay page of a waiting order, its url in data.payPage.</summary>
    public class AlipayWapPayHandler : IHandler
    {
        const string Gateway = "http://wappaygw.alipay.com/service/rest.htm?";

        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string orderNo = (string)data["orderNo"];
            OrderModel order = new OrderBusiness().GetOrder(orderNo);
            if (order == null || order.Status != OrderStatus.WaitingPay)
                throw new CenterException(530, "订单不存在或已在别处取消");

            var alipay = ((CenterSection)ConfigurationManager.GetSection("c")).Alipay;
            string notifyUrl = string.IsNullOrEmpty((string)data["notifyUrl"]) ? alipay.NotifyUrl : (string)data["notifyUrl"];
            string callbackUrl = string.IsNullOrEmpty((string)data["callbackUrl"]) ? alipay.ReturnUrl : (string)data["callbackUrl"];
            string privateKey = File.Exists(alipay.PrivateKeyFile) ? File.ReadAllText(alipay.PrivateKeyFile) : null;
            var submit = new AlipaySubmit(alipay.Partner, null, privateKey, "utf-8", "0001");

            var create = Parameters(alipay.Partner, "alipay.wap.trade.create.direct", "<direct_trade_create_req><notify_url>" + notifyUrl
                + "</notify_url><call_back_url>" + callbackUrl + "</call_back_url><out_trade_no>" + orderNo.Trim()
                + "</out_trade_no><subject>" + order.LicensePlate + "停车费</subject><total_fee>" + order.Amount.ToString("F2")
                + "</total_fee><pay_expire>5</pay_expire></direct_trade_create_req>");
            create.Add("req_id", DateTime.Now.ToString("yyyyMMddHHmmss"));
            var token = submit.ParseResponse(HttpUtility.UrlDecode(submit.BuildRequest(Gateway, create), Encoding.UTF8));
            string requestToken;
            if (!token.TryGetValue("request_token", out requestToken))
            {
                string error;
                token.TryGetValue("res_error", out error);
                throw new CenterException(500, "支付宝下单失败:" + error);
            }

            var execute = Parameters(alipay.Partner, "alipay.wap.auth.authAndExecute",
                "<auth_and_execute_req><request_token>" + requestToken + "</request_token></auth_and_execute_req>");
            var res = new JObject();
            res["orderNo"] = orderNo;
            res["payPage"] = submit.BuildRequest(Gateway, execute, "get", "确认");
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }

        static Dictionary<string, string> Parameters(string partner, string service, string reqData)
        {
            return new Dictionary<string, string>
            {
                { "partner", partner }, { "_input_charset", "utf-8" }, { "sec_id", "0001" }, { "service", service },
                { "format", "xml" }, { "v", "2.0" }, { "req_data", reqData },
            };
        }
    }

    /// <summary>The QR code urls: the link the cloud answers in ErrMsg, as data.qrcode (and Message).</summary>
    public static class CatQrcode
    {
        public static int AreaId
        {
            get { return int.Parse(ConfigurationManager.AppSettings["CatAreaID"]); }
        }

        public static ResJsonPacket Reply(ResResult res, string orderNo = null)
        {
            if (res.ErrCode != 0)
                throw new CenterException(res.ErrCode, res.ErrMsg);
            var data = new JObject();
            data["qrcode"] = res.ErrMsg;
            if (orderNo != null)
                data["orderNo"] = orderNo;
            return new ResJsonPacket { Code = 200, Status = true, Message = res.ErrMsg, Data = data };
        }
    }

    /// <summary>cat.unifiedReceivablesQrcode.get: the cloud's unified (WeChat/Alipay) pay code of a waiting order.</summary>
    public class CatUnifiedReceivablesQrcodeGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string orderNo = (string)packet.Data["orderNo"];
            OrderModel order = new OrderBusiness().GetOrder(orderNo);
            if (order == null || order.Status != OrderStatus.WaitingPay)
                throw new CenterException(530, "订单不存在或已在别处取消");
            var model = new ALROREN.Center.WSModel.OrderModel
            {
                AreaID = CatQrcode.AreaId,
                OrderNo = order.OrderNo,
                Amount = order.Amount,
                Receivable = order.Receivable,
                LicensePlate = order.LicensePlate,
                CardInId = order.CardInId,
                InDate = order.InDate,
                OutDate = order.OutDate,
                WorkStationNo = (string)packet.Data["wsNo"],
            };
            return CatQrcode.Reply(WSProxyFactory.GetCAToneParkWebService().GetUnifiedReceivablesQrcode(model), orderNo);
        }
    }

    /// <summary>cat.parkPayQrcode.get: the park's pay code (the kiosk's start page shows it).</summary>
    public class CatParkPayQrcodeGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            return CatQrcode.Reply(WSProxyFactory.GetCAToneParkWebService().GetParkPayQrcode(CatQrcode.AreaId));
        }
    }

    /// <summary>cat.selfFindCarQrcode.get: the self find-car code of the kiosk named by deviceId.</summary>
    public class CatSelfFindCarQrcodeGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            int deviceId = int.Parse((string)packet.Data["deviceId"]);
            return CatQrcode.Reply(WSProxyFactory.GetCAToneParkWebService().GetSelfFindCarQrcode(CatQrcode.AreaId, deviceId));
        }
    }
}
