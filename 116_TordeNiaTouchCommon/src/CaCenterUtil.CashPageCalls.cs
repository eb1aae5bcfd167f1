// Written for the build: the cloud calls the kiosk's cash page (118 SeparateCashPayment) makes and the kit held
// nowhere: exit-amount confirmation, the cash commit with its order fields, the bound-coupon query, the e-invoice
// push, the no-ticket report, the saved invoice QR picture and the free-leave minutes. Each posts a signed packet
// through Request as the kit's other calls do.
namespace TordeNia.Touch.Common
{
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using Newtonsoft.Json.Linq;
    using TordeNia.Common;
    using TordeNia.Touch.Models;
    using TordeNia.Touch.Services;

    public partial class CaCenterUtil
    {
        /// <summary>Tells the cloud what the car paid at exit and how much change was still owed.</summary>
        public static ResJsonPacket ConfirmParkExitInfo(string serverUrl, string pk, string orderNo, string amount, double notDispensed, string payType, string nonce)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.exit.confirm");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["amount"] = amount;
            data["notDispensed"] = notDispensed;
            data["payType"] = payType;
            data["nonce"] = nonce;
            return Request(path, pk, data);
        }

        /// <summary>The cash page's commit: the order as the kiosk recorded it, sent to the same commit call.</summary>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential, string orderNo, string cardNo,
            string numno, string chargeTime, decimal amount, string parkcost, string payType, DateTime payTime, string ischeck, DateTime calcendtime,
            string carno, string outdate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/commit");
            JObject data = new JObject();
            data["credentialtype"] = credentialType;
            data["credential"] = credential;
            data["orderNo"] = orderNo;
            data["cardNo"] = cardNo;
            data["numno"] = numno;
            data["chargeTime"] = chargeTime;
            data["amount"] = amount.ToString("N2");
            data["parkcost"] = parkcost;
            data["payType"] = payType;
            data["thirdPayTime"] = DateUtil.Format(payTime);
            data["ischeck"] = ischeck;
            data["calcendtime"] = DateUtil.Format(calcendtime);
            data["carno"] = carno;
            data["outdate"] = outdate;
            return Request(path, pk, data);
        }

        /// <summary>The coupon bound to the plate for this stay; its text comes back in Message.</summary>
        public static ResJsonPacket GetBindCard(string serverUrl, string pk, string licensePlate, DateTime calcendtime)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.bindcard.get");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            data["calcendtime"] = DateUtil.Format(calcendtime);
            return Request(path, pk, data);
        }

        /// <summary>Pushes the e-invoice (with its QR picture) to the invoice service; true when it took it.</summary>
        public static bool PostEinvoiceQrcode(string serverUrl, string pk, EInvoice invoice)
        {
            var res = Request(serverUrl, pk, JObject.FromObject(invoice));
            return res != null && res.Status;
        }

        /// <summary>Reports a stay that left without a ticket being cleared; answers the reply's code.</summary>
        public static int NotClearingQrcode(string serverUrl, string pk, DateTime outdate, string licensePlate, double amount, int flag, int errorCode,
            int deviceType, DateTime entertime)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.notclearing.add");
            JObject data = new JObject();
            data["outdate"] = DateUtil.Format(outdate);
            data["licensePlate"] = licensePlate;
            data["amount"] = amount;
            data["flag"] = flag;
            data["errorCode"] = errorCode;
            data["deviceType"] = deviceType;
            data["entertime"] = DateUtil.Format(entertime);
            var res = Request(path, pk, data);
            return res.Code;
        }

        /// <summary>Saves the invoice QR picture as bmp/einvoice/{orderNo}_{parkName}.jpg, where the page reads it back.</summary>
        public static void SaveImgToLocal(System.Windows.Forms.Control image, string orderNo, string parkName)
        {
            Directory.CreateDirectory("bmp/einvoice");
            image.BackgroundImage.Save("bmp/einvoice/" + orderNo + "_" + parkName + ".jpg", ImageFormat.Jpeg);
        }

        /// <summary>
        /// Minutes the car has to leave after paying: the kiosk's FreeLeaveMinutes setting (the figure the cloud's
        /// commit reply names on the other payment paths); the stay's numbers are not needed for it.
        /// </summary>
        public static string OutfreeTime(long numno, long inTime, int carType, long now)
        {
            return new ServiceFactory().CreateDataService().GetTouchAppSetting("FreeLeaveMinutes") ?? "";
        }
    }
}
