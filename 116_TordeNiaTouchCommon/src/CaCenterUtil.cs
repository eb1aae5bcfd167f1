/*
 * Wraps the central service's "api.aspx/..." endpoints as static methods that return
 * ResJsonPacket. Each wrapper joins serverUrl with a fixed endpoint name through
 * HttpHelper.CombinePath. It copies its arguments into a JObject under the keys that endpoint
 * expects, or passes null when there are none, and calls Request. Request wraps the payload in a
 * ReqJsonPacket carrying From and BranchNo from Config, calls Signs(pk), logs the payload and
 * posts it through a new DefaultHttpCommunicate, then logs and converts the reply. The static log
 * is the only shared state, and Request catches nothing, so timeouts and parse errors reach the
 * caller.
 */
namespace TordeNia.Touch.Common
{
    using TordeNia.Common.Log;
    using TordeNia.Common;
    using TordeNia.Touch.Services;
    using System;
    using System.Linq;
    using System.Net.Http;
    using Newtonsoft.Json.Linq;
    using System.Net.Http.Headers;
    using ThoughtWorks.QRCode.Codec;
    using Newtonsoft.Json;
    public partial class CaCenterUtil
    {
        /// <summary>
        /// Created once for the type and used only through the private Log helper below, which both
        /// ChargeExist and Request call.
        /// </summary>
        private static ILog log = new ServiceFactory().CreateLog();


        /// <summary>
        /// The payload is just {"orderNo": orderNo}; UnifiedParkOrder builds exactly the same
        /// request to the same endpoint.
        /// </summary>
        public static ResJsonPacket GetParkOrder(string serverUrl, string pk, string orderNo)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.get");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            return Request(path, pk, data);
        }

        /// <summary>
        /// callbackUrl and notifyUrl default to null, but their keys are still written, so the
        /// server receives JSON null rather than a missing key. payRequestSource goes out as a JSON
        /// number.
        /// </summary>
        public static ResJsonPacket AlipayWapPay(string serverUrl, string pk, string orderNo, int payRequestSource, string callbackUrl = null, string notifyUrl = null)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/alipay.wappay");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["payRequestSource"] = payRequestSource;
            data["callbackUrl"] = callbackUrl;
            data["notifyUrl"] = notifyUrl;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Uses lower-case "credentialtype", while NoticeInPark and AddGuestOrder send
        /// "credentialType"; key casing differs between wrappers, so keep each spelling exactly as
        /// it is when editing.
        /// </summary>
        public static ResJsonPacket CancelParkOrder(string serverUrl, string pk, int credentialType, string credential)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.cancel");
            JObject data = new JObject();
            data["credentialtype"] = credentialType;
            data["credential"] = credential;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Same payload shape as DeleteCoupon4Order; only the endpoint differs (add4order versus
        /// del4order).
        /// </summary>
        public static ResJsonPacket AddCoupon4Order(string serverUrl, string pk, string orderNo, string barcode)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.add4order");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["barcode"] = barcode;
            return Request(path, pk, data);
        }

        public static ResJsonPacket DeleteCoupon4Order(string serverUrl, string pk, string orderNo, string barcode)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.del4order");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["barcode"] = barcode;
            return Request(path, pk, data);
        }

        /// <summary>
        /// calcendtime arrives as a pre-formatted string rather than a DateTime, and payType here
        /// is always the string "2", whereas CommitParkChargeInfo sends payType as an int.
        /// </summary>
        public static ResJsonPacket CalcParkChargeInfo(string serverUrl, string pk, int credentialType, string credential,string wsNo,string _calcendtime)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/calc");
            JObject data = new JObject();
            data["credentialtype"] = credentialType;
            data["credential"] = credential;
            // Only the exact empty string is replaced: "" becomes "1970-01-01 00:00:00". Null
            // passes through and is sent as JSON null, and any other text is sent unchanged
            // without validation.
            data["calcendtime"] = _calcendtime == "" ? "1970-01-01 00:00:00" : _calcendtime;
            data["wsNo"] = wsNo;
            data["payType"] = "2";
            return Request(path, pk, data);
        }


        /// <summary>
        /// 手动走车图片获取
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkLot"></param>
        /// <returns></returns>
        public static ResJsonPacket ManualImgGet(string serverUrl,string pk,string parkLot)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.manual.img.get");
            JObject data = new JObject();
            data["parkLotNo"] = parkLot;
            return Request(path, pk, data);
        }


        /// <summary>
        /// The three DateTime arguments are written by DateUtil.Format as "yyyy-MM-dd HH:mm:ss.fff"
        /// strings. The receivable amount is sent under the key "parkcost", not under its parameter
        /// name.
        /// </summary>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential, DateTime calcendtime, string numno, string carno, DateTime entertime, decimal aeceivable, decimal amount, int payType, string orderNo, string thirdPayId, DateTime thirdPayTime, string onlyPartialFee, string calcId = "0")
        {
            
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/commit");
            JObject data = new JObject();
            data["credentialtype"] = credentialType;
            data["credential"] = credential;
            data["calcendtime"] = DateUtil.Format(calcendtime);
            data["numno"] = numno;
            data["carno"] = carno;
            data["entertime"] = DateUtil.Format(entertime);
            // "N2" formats with the current culture and inserts group separators, so 1234.5m
            // becomes "1,234.50" under an English culture. GetEinvoiceQrcode instead uses the
            // invariant culture without fixed decimals.
            data["parkcost"] = aeceivable.ToString("N2");
            data["amount"] = amount.ToString("N2");
            data["payType"] = payType;
            data["orderNo"] = orderNo;
            data["thirdPayId"] = thirdPayId;
            data["onlyPartialFee"] = onlyPartialFee;
            data["thirdPayTime"] = DateUtil.Format(thirdPayTime);
            // calcId defaults to "0", and with that value the "calcId" key is left out entirely.
            // Any other value, including null or "", is written into the payload.
            if (calcId != "0")//park.charge.cancel接口取消缴费时没有返回计费ID
            {
                data["calcId"] = calcId;
            }
            return Request(path, pk, data);
        }


        /// <summary>
        /// deviceID goes out as a number, alongside the camel-cased "credentialType" and
        /// "credential" keys.
        /// </summary>
        public static ResJsonPacket NoticeInPark(string serverUrl, string pk, int deviceID, int credentialType, string credential)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.notice");
            JObject data = new JObject();
            data["deviceID"] = deviceID;
            data["credentialType"] = credentialType;
            data["credential"] = credential;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Parameterless endpoints like this one pass null as the payload, so Request signs a
        /// packet whose Data is null and logs the text "null".
        /// </summary>
        public static ResJsonPacket GetControllerList(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.controllers");
            return Request(path, pk, null);
        }

        /// <summary>
        /// 获取入口控制器数据
        /// </summary>
        public static ResJsonPacket GetInControllerList(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.controllers");
            return Request(path, pk, null);
        }

        /// <summary>
        /// 获取出口控制器数据
        /// </summary>
        public static ResJsonPacket GetOutControllerList(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.out.controllers");
            return Request(path, pk, null);
        }

        public static ResJsonPacket GetDoorBluetoothList(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.doorBluetooth.list");
            return Request(path, pk, null);
        }

        public static ResJsonPacket AddGuestOrder(string serverUrl, string pk, int credentialType, string credential,
            string guestName, int guestGender, int identityType, string identityNo, string guestMobile,
            string companyName, string licensePlate, string applyCausation, DateTime usefulDate, DateTime invaliDate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.guest.order.add");
            JObject data = new JObject();
            data["credentialType"] = credentialType;
            data["credential"] = credential;
            data["guestName"] = guestName;
            data["guestGender"] = guestGender;
            data["guestMobile"] = guestMobile;
            data["identityType"] = identityType;
            data["identityNo"] = identityNo;
            // These DateTime values become date tokens, not DateUtil.Format strings. Json.NET
            // therefore serializes them in its default ISO 8601 form with a "T" separator, not as
            // "yyyy-MM-dd HH:mm:ss.fff" text.
            data["usefulDate"] = usefulDate;
            data["invaliDate"] = invaliDate;
            return Request(path, pk, data);
        }

        public static ResJsonPacket AddShake(string serverUrl, string pk,string mobile, string shakeId)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.add");
            JObject data = new JObject();
            data["mobile"] = mobile;
            data["shakeId"] = shakeId;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Sends the replacement id under "newShakeId", whereas AddShake uses "shakeId".
        /// </summary>
        public static ResJsonPacket ResetShake(string serverUrl, string pk, string mobile, string newShakeId)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.reset");
            JObject data = new JObject();
            data["mobile"] = mobile;
            data["newShakeId"] = newShakeId;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Requests the same listing as GetAllNavMaps but against the ".excludeImg" endpoint; both
        /// send a null payload.
        /// </summary>
        public static ResJsonPacket GetAllNavMapsExcludeImg(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list.excludeImg");
            return Request(path, pk, null);
        }

        public static ResJsonPacket GetAllNavMaps(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list");
            return Request(path, pk, null);
        }

        public static ResJsonPacket GetNavMapInfo(string serverUrl, string pk, string mapNo)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.info");
            JObject data = new JObject();
            data["mapno"] = mapNo;
            return Request(path, pk, data);
        }

        public static ResJsonPacket GetAllFindCarFlags(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.points");
            return Request(path, pk, null);
        }

        /// <summary>
        /// Both this method and GetFindCarRoutingByBerth post to pls.guide.path with "source" set
        /// to findCarID. Only the value in "target" differs: a license plate here, a berth number
        /// there. The request itself carries no marker of which kind of target it holds.
        /// </summary>
        public static ResJsonPacket GetFindCarRouting(string serverUrl, string pk, string findCarID, string licensePlate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            JObject data = new JObject();
            data["source"] = findCarID;
            data["target"] = licensePlate;
            return Request(path, pk, data);
        }

        public static ResJsonPacket GetFindCarRoutingByBerth(string serverUrl, string pk, string findCarID, string berthNo)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            JObject data = new JObject();
            data["source"] = findCarID;
            data["target"] = berthNo;
            return Request(path, pk, data);
        }

        public static ResJsonPacket GetAllBerthMapInfos(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.map.list");
            return Request(path, pk, null);
        }

        public static ResJsonPacket GetAllBerths(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parkLots.get");
            return Request(path, pk, null);
        }

        /// <summary>
        /// updateDate is formatted by DateUtil.Format, and status goes out as a JSON number.
        /// </summary>
        public static ResJsonPacket UpdateBerthStatus(string serverUrl, string pk, string parkLotNo,int status,string licensePlate,DateTime updateDate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.update");
            JObject data = new JObject();
            data["parkLotNo"] = parkLotNo;
            data["status"] = status;
            data["licensePlate"] = licensePlate;
            data["updateDate"] = DateUtil.Format(updateDate);
            return Request(path, pk, data);
        }

        /// <summary>
        /// Unlike UpdateBerthStatus, no parkLotNo is sent; the license plate and the formatted time
        /// make up the whole payload.
        /// </summary>
        public static ResJsonPacket ResetBerthStatus(string serverUrl, string pk, string licensePlate, DateTime updateDate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.reset");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            data["updateDate"] = DateUtil.Format(updateDate);
            return Request(path, pk, data);
        }

        public static ResJsonPacket GetBerthTotal(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/getstates");
            return Request(path, pk, null);
        }

        public static ResJsonPacket GetBookingConfig(string serverUrl, string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.bookingconfig.get");
            return Request(path, pk, null);
        }

        public static ResJsonPacket AddBookingOrder(string serverUrl, string pk, string licensePlate, DateTime startTime, DateTime endTime)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.create");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            // Both bounds are sent as DateUtil.Format strings.
            data["startTime"] = DateUtil.Format(startTime);
            data["endTime"] = DateUtil.Format(endTime);
            return Request(path, pk, data);
        }

        public static ResJsonPacket CancelBookingOrder(string serverUrl, string pk, string orderNo)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.cancel");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            return Request(path, pk, data);
        }

        public static ResJsonPacket OnlinePayBookingFee(string serverUrl, string pk, string bookingOrderNo, int payType)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.onlinepay");
            JObject data = new JObject();
            // The booking order number travels under the generic "orderNo" key.
            data["orderNo"] = bookingOrderNo;
            data["payType"] = payType;
            return Request(path, pk, data);
        }

        /// <summary>
        /// Chooses both the endpoint and the payload key from credentialType: 0 means the
        /// credential is a license plate, and every other value treats it as a parking-lot number.
        /// </summary>
        public static ResJsonPacket GetCarPositionInfo(string serverUrl, string pk, string credential, int credentialType)
        {
            string path = null;
            JObject data = new JObject();
            // For example, credentialType 0 posts {"licensePlate": credential} to
            // pls.car.pos.getByLP. Values 1, 2 or -1 all post {"parkLotNo": credential} to
            // pls.car.pos.getByNo.
            if (credentialType == 0)
            {
                 path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByLP");
                data["licensePlate"] = credential;
            }
            else
            {
                path = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByNo");
                data["parkLotNo"] = credential;
            }
            return Request(path, pk, data);
        }

        /// <summary>
        /// LockCar, ConfirmLockCar, CancelLockCar and ConfirmUnlockCar each send only
        /// {"licensePlate": ...} and differ solely in endpoint. Nothing in this class tracks or
        /// enforces an order between these calls.
        /// </summary>
        public static ResJsonPacket LockCar(string serverUrl, string pk, string licensePlate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            return Request(path, pk, data);
        }

        public static ResJsonPacket ConfirmLockCar(string serverUrl, string pk, string licensePlate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.confirm");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            return Request(path, pk, data);
        }

        public static ResJsonPacket CancelLockCar(string serverUrl, string pk, string licensePlate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.cancel");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            return Request(path, pk, data);
        }

        public static ResJsonPacket ConfirmUnlockCar(string serverUrl, string pk, string licensePlate)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.unlockcar.confirm");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            return Request(path, pk, data);
        }

        /// <summary>
        /// wsNo and sourceFlag are passed through as the given strings, next to the order number.
        /// </summary>
        public static ResJsonPacket UnifiedReceivablesQrcode(string serverUrl, string pk, string orderNo, string wsNo, string sourceFlag)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/cat.unifiedReceivablesQrcode.get");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["wsNo"] = wsNo;
            data["sourceFlag"] = sourceFlag;
            return Request(path, pk, data);
        }

        public static ResJsonPacket UnifiedParkOrder(string serverUrl, string pk, string orderNo)
        {

            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.get");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            return Request(path, pk, data);
        }

        public static ResJsonPacket ChargeExist(string serverUrl, string pk, string licensePlate, string afterTime, string payType)
        {
            // This extra log line comes before the two lines Request writes for the same call.
            Log("接口api.aspx/park.charge.exist afterTime" + afterTime);
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.exist");
            JObject data = new JObject();
            data["licensePlate"] = licensePlate;
            // afterTime and payType are passed through unchanged as strings; no date formatting or
            // parsing happens here.
            data["afterTime"] = afterTime;
            data["payType"] = payType;
            return Request(path, pk, data);
        }

        /// <summary>
        /// The single send path used by every wrapper. requestUrl must already be the full endpoint
        /// URL, and data may be null.
        /// </summary>
        public static ResJsonPacket Request(string requestUrl, string pk, JObject data)
        {
            ReqJsonPacket reqPacket = new ReqJsonPacket();
            // From and BranchNo are read from Config on each call rather than held in this class.
            reqPacket.From = Config.Get("center.from");
            reqPacket.BranchNo =Config.Get("center.branchNo");
            reqPacket.Data = data;
            // Signs is called after From, BranchNo and Data are all assigned, so it sees the
            // packet's final contents. Keep any new field assignment above this call.
            reqPacket.Signs(pk);

            // Only the payload is logged, not the From, BranchNo or other packet fields.
            Log("发送数据--："+JsonConvert.SerializeObject(data));

            DefaultHttpCommunicate httpCommunicate = new DefaultHttpCommunicate(requestUrl);
            // Uses Send's default timeout of 10 seconds. A timeout, a failed POST or a non-JSON
            // reply throws out of Send, and nothing here catches it; the parsed reply goes to
            // ResJsonPacket.Create unchanged.
            JObject resData = httpCommunicate.Send(reqPacket.ToJObject());

            Log("接收数据---："+JsonConvert.SerializeObject(resData));
            return ResJsonPacket.Create(resData);
        }


        /// <summary>
        /// 会员类型查询
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="cardNo"></param>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public static ResJsonPacket GetMember(string serverUrl,string pk,string orderNo,string cardNo,string cardType)
        {
            // Posts to park.scorecard.add4order, with the card number and card type as strings
            // next to the order number.
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.scorecard.add4order");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["cardNo"] = cardNo;
            data["cardType"] = cardType;
            return Request(path, pk, data);
        }

        /// <summary>
        /// 会员使用
        /// </summary>
        /// <returns></returns>
        public static ResJsonPacket ChargeMember(string serverUrl, string pk,string orderNo,string credentialtype,string credential)
        {
            // Shares the park.charge.cancel endpoint with CancelParkOrder. It sends credentialtype
            // as a string rather than an int and adds a lower-case "orderno" key.
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.cancel");
            JObject data = new JObject();
            data["credentialtype"] = credentialtype;
            data["credential"] = credential;
            data["orderno"] = orderNo;
            return Request(path, pk, data);
        }

        public static ResJsonPacket parkPayQrcode(string serverUrl,string pk)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/cat.parkPayQrcode.get");
            return Request(path, pk, null);
        }

        /// <summary>
        /// ATMID is sent under the key "deviceId".
        /// </summary>
        public static ResJsonPacket SelfFindCarQrcode(string serverUrl,string pk,string ATMID)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/cat.selfFindCarQrcode.get");
            JObject data = new JObject();
            data["deviceId"] = ATMID;
            return Request(path, pk, data);
        }

        public static ResJsonPacket GetEinvoiceQrcode(string serverUrl,string pk,string orderNo,string licensePlate,decimal amount)
        {
            string path = HttpHelper.CombinePath(serverUrl, "api.aspx/cat.einvoice.open.qrcode");
            JObject data = new JObject();
            data["orderNo"] = orderNo;
            data["licensePlate"] = licensePlate;
            // The invariant culture keeps a dot as decimal separator with no grouping, and a
            // decimal keeps its scale. So 12.5m is sent as "12.5" and 12.50m as "12.50", unlike
            // the "N2" text CommitParkChargeInfo produces.
            data["amount"] = amount.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return Request(path, pk, data);
        }

        
       



        /// <summary>
        /// Puts a local timestamp in "yyyy-MM-dd HH:mm:ss.fff" form directly in front of the
        /// message, with no separator between them. It ends the line with "\r\n" before passing it
        /// to the shared log.
        /// </summary>
        private static void Log(string arg)
        {
            string log_str = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(log_str);
        }
    }
}
