/*
 * Wraps a parking and access back end's JSON API as static methods, one per endpoint. Most methods
 * join a fixed "api.aspx/..." path onto serverUrl, pack their arguments into a JObject and pass it
 * to Request. Request wraps the JObject in a ReqJsonPacket, signs it with pk, serializes it
 * compactly and returns the reply as a ResJsonPacket. Request sends over HTTP unless protocol is 1
 * and the shared static ServerCommunicatorReqeust delegate has been assigned, in which case the
 * delegate carries the JSON. GetResponse and the two access notice methods build and send their
 * own packets over HTTP, and GetSystemLog chains paged Request calls and writes the result to
 * disk.
 */
namespace ALROREN.Monitor.CaCenter
{
    using ALROREN.AM.Entity;
    using ALROREN.AM.Unity;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Holds no instance state. The only shared state is the static delegate and the static server
    /// address, so whatever a caller assigns to them applies to every later call from any thread.
    /// </summary>
    public class CaCenterUtil
    {
        /// <summary>
        /// Optional transport hook read by Request when protocol is 1. While it stays null,
        /// protocol 1 requests go over HTTP just like protocol 0. Its returned JObject is parsed
        /// exactly like an HTTP reply.
        /// </summary>
        public static ServerCommunicatorReqeustEvent ServerCommunicatorReqeust = null;
        private static string serverAddress;

        /// <summary>
        /// The booking window is sent as two strings formatted by DateUtil.Format. Nothing here
        /// checks that startTime comes before endTime, so the server alone judges the order.
        /// </summary>
        public static ResJsonPacket AddBookingOrder(string serverUrl, string pk, string licensePlate, DateTime startTime, DateTime endTime, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.create");
            JObject data = new JObject {
                ["licensePlate"] = licensePlate,
                ["startTime"] = DateUtil.Format(startTime),
                ["endTime"] = DateUtil.Format(endTime)
            };
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        /// <summary>
        /// Pairs with DeleteCoupon4Order: both send the same orderNo and barcode keys to sibling
        /// endpoints.
        /// </summary>
        public static ResJsonPacket AddCoupon4Order(string serverUrl, string pk, string orderNo, string barcode, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.add4order");
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo, ["barcode"] = barcode }, protocol, parkId, null);
        }

        /// <summary>
        /// usefulDate and invaliDate go in as raw DateTime values, so Json.NET writes them in its
        /// own date format when Request serializes the packet. Other methods in this class send
        /// DateUtil.Format strings instead.
        /// </summary>
        public static ResJsonPacket AddGuestOrder(string serverUrl, string pk, int credentialType, string credential, string guestName, int guestGender, int identityType, string identityNo, string guestMobile, string companyName, string licensePlate, string applyCausation, DateTime usefulDate, DateTime invaliDate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.guest.order.add");
            return Request(requestUrl, pk, new JObject { 
                ["credentialType"] = credentialType,
                ["credential"] = credential,
                ["guestName"] = guestName,
                ["guestGender"] = guestGender,
                ["guestMobile"] = guestMobile,
                ["identityType"] = identityType,
                ["identityNo"] = identityNo,
                ["usefulDate"] = usefulDate,
                ["invaliDate"] = invaliDate
            }, protocol, parkId, null);
        }

        /// <summary>
        /// Pairs with ResetShake, which sends the same mobile but puts the id under newShakeId
        /// instead of shakeId.
        /// </summary>
        public static ResJsonPacket AddShake(string serverUrl, string pk, string mobile, string shakeId, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.add");
            return Request(requestUrl, pk, new JObject { ["mobile"] = mobile, ["shakeId"] = shakeId }, protocol, parkId, null);
        }

        public static ResJsonPacket AddShoppingBill4Order(string serverUrl, string pk, string orderNo, string barcode, string counter, decimal money, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.shoppingBill.add4order");
            // money is sent as text with the F2 format, so 12.5 becomes "12.50". F2 adds no
            // thousands separator, unlike the N2 used by CommitParkChargeInfo, though the decimal
            // mark still follows the current culture.
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo, ["barcode"] = barcode, ["counter"] = counter, ["money"] = money.ToString("F2") }, protocol, parkId, null);
        }

        public static ResJsonPacket AlipayWapPay(string serverUrl, string pk, string orderNo, int payRequestSource, string callbackUrl = null, string notifyUrl = null, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/alipay.wappay");
            // callbackUrl and notifyUrl default to null and are still added, so the payload
            // carries those keys with JSON null rather than leaving them out.
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo, ["payRequestSource"] = payRequestSource, ["callbackUrl"] = callbackUrl, ["notifyUrl"] = notifyUrl }, protocol, parkId, null);
        }

        public static ResJsonPacket BusinessDiscount(string serverUrl, string pk, string businessID, int tollDevID, int credentialType, string credential, string discountIDs, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.discount");
            // tollDevID and credentialType are converted to strings, so 5 goes out as "5", while
            // CalcParkChargeInfo sends credentialType as a JSON number. discountIDs passes through
            // as one string, in whatever format the caller built.
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID, ["tollDevID"] = tollDevID.ToString(), ["credentialType"] = credentialType.ToString(), ["credential"] = credential, ["discountIDs"] = discountIDs }, protocol, parkId, null);
        }

        public static ResJsonPacket BusinessLogin(string serverUrl, string pk, string businessID, string businessPassword, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.login");
            // The parameter businessPassword is sent under the key "password".
            // ChangeBusinessPassword uses oldPassword and newPassword on a sibling endpoint.
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID, ["password"] = businessPassword }, protocol, parkId, null);
        }

        public static ResJsonPacket CalcParkChargeInfo(string serverUrl, string pk, int credentialType, string credential, string wsNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/calc");
            // calcendtime is the same fixed constant on every call; only credential, its type and
            // wsNo vary. The keys are lowercase (credentialtype, calcendtime), matching
            // CommitParkChargeInfo.
            JObject data = new JObject {
                ["credentialtype"] = credentialType,
                ["credential"] = credential,
                ["calcendtime"] = "1970-01-01 00:00:00",
                ["wsNo"] = wsNo
            };
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        public static ResJsonPacket CancelBookingOrder(string serverUrl, string pk, string orderNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.cancel");
            // Only the order number is sent. CancelBookingOrder and AddBookingOrder share the
            // park.booking endpoint family.
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo }, protocol, parkId, null);
        }

        public static ResJsonPacket CancelCard(string serverUrl, string pk, string credentialType, string credential, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.card.cancel");
            // credentialType is a string here and the keys are capitalised (CredentialType,
            // Credential), unlike the lowercase credentialtype of CancelParkOrder. Key spelling
            // therefore has to be kept per endpoint.
            return Request(requestUrl, pk, new JObject { ["CredentialType"] = credentialType, ["Credential"] = credential }, protocol, parkId, null);
        }

        /// <summary>
        /// LockCar, ConfirmLockCar, CancelLockCar and ConfirmUnlockCar differ only in their
        /// endpoint path; each sends licensePlate alone.
        /// </summary>
        public static ResJsonPacket CancelLockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.cancel");
            return Request(requestUrl, pk, new JObject { ["licensePlate"] = licensePlate }, protocol, parkId, null);
        }

        public static ResJsonPacket CancelParkOrder(string serverUrl, string pk, int credentialType, string credential, string orderNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.cancel");
            // All three keys are lowercase, including "orderno", while most other order calls use
            // "orderNo".
            return Request(requestUrl, pk, new JObject { ["credentialtype"] = credentialType, ["credential"] = credential, ["orderno"] = orderNo }, protocol, parkId, null);
        }

        public static ResJsonPacket ChangeBusinessPassword(string serverUrl, string pk, string businessID, string oldPassword, string newPassword, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.password.change");
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID, ["oldPassword"] = oldPassword, ["newPassword"] = newPassword }, protocol, parkId, null);
        }

        /// <summary>
        /// thirdPayTime defaults to null through new DateTime?(), which is what lets its key be
        /// left out below.
        /// </summary>
        public static ResJsonPacket CommitMonthCardCharge(string serverUrl, string pk, int credentialtype, string credential, int number, int paytype, bool isGroupCharge = false, int groupID = 0, string orderNo = "", string thirdPayId = "", DateTime? thirdPayTime = new DateTime?(), int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.charge");
            // isGroupCharge and groupID are sent as strings, so true goes out as "True" and 0 as
            // "0", while credentialtype, number and paytype stay JSON numbers.
            JObject data = new JObject {
                ["credentialtype"] = credentialtype,
                ["credential"] = credential,
                ["number"] = number,
                ["paytype"] = paytype,
                ["isGroupCharge"] = isGroupCharge.ToString(),
                ["groupID"] = groupID.ToString()
            };
            // Optional values are added only when present. An empty or null orderNo or thirdPayId,
            // and a null thirdPayTime, leave their keys out entirely instead of sending empty
            // values.
            if (!string.IsNullOrEmpty(orderNo))
            {
                data["orderNo"] = orderNo;
            }
            if (!string.IsNullOrEmpty(thirdPayId))
            {
                data["thirdPayId"] = thirdPayId;
            }
            if (thirdPayTime.HasValue)
            {
                data["thirdPayTime"] = DateUtil.Format(thirdPayTime.Value);
            }
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        /// <summary>
        /// Builds the payload step by step so that each optional argument appears only when it
        /// carries a value. The credential pair, both amounts and payType are always sent.
        /// </summary>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential, DateTime? calcendtime, string numno, string carno, DateTime? entertime, decimal aeceivable, decimal amount, int payType, string orderNo, int calcId, string thirdPayId, DateTime? thirdPayTime, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/commit");
            JObject data = new JObject {
                ["credentialtype"] = credentialType,
                ["credential"] = credential
            };
            // A null calcendtime or entertime leaves the key out; a value is formatted through
            // DateUtil.Format like the other dates here.
            if (calcendtime.HasValue)
            {
                data["calcendtime"] = DateUtil.Format(calcendtime.Value);
            }
            if (!string.IsNullOrEmpty(numno))
            {
                data["numno"] = numno;
            }
            if (!string.IsNullOrEmpty(carno))
            {
                data["carno"] = carno;
            }
            if (entertime.HasValue)
            {
                data["entertime"] = DateUtil.Format(entertime.Value);
            }
            // The aeceivable argument travels under the key parkcost. Both amounts use N2, which
            // adds group separators, so 1234.5 goes out as "1,234.50" under an en-US culture.
            data["parkcost"] = aeceivable.ToString("N2");
            data["amount"] = amount.ToString("N2");
            data["payType"] = payType;
            if (!string.IsNullOrEmpty(orderNo))
            {
                data["orderNo"] = orderNo;
            }
            // calcId is sent only when positive, and then as a string: 42 goes out as "42", while
            // 0 or a negative value leaves the key out.
            if (calcId > 0)
            {
                data["calcId"] = calcId.ToString();
            }
            if (!string.IsNullOrEmpty(thirdPayId))
            {
                data["thirdPayId"] = thirdPayId;
            }
            if (thirdPayTime.HasValue)
            {
                data["thirdPayTime"] = DateUtil.Format(thirdPayTime.Value);
            }
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        public static ResJsonPacket ConfirmLockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.confirm");
            return Request(requestUrl, pk, new JObject { ["licensePlate"] = licensePlate }, protocol, parkId, null);
        }

        public static ResJsonPacket ConfirmUnlockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.unlockcar.confirm");
            return Request(requestUrl, pk, new JObject { ["licensePlate"] = licensePlate }, protocol, parkId, null);
        }

        /// <summary>
        /// Unlike CommitMonthCardCharge, isGroupCharge goes in as a JSON boolean while groupID is
        /// still a string. Every key is sent, so a null wsNo or remark arrives as JSON null. The
        /// receivable keeps its own key name aeceivable here, not parkcost.
        /// </summary>
        public static ResJsonPacket CreateMonthlyCardOrder(string serverUrl, string pk, int credentialType, string credential, decimal aeceivable, decimal amount, DateTime preExpireDate, DateTime currExpireDate, int payType, bool isGroupCharge, int groupID, string wsNo, string remark, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.order.create");
            return Request(requestUrl, pk, new JObject { 
                ["credentialType"] = credentialType,
                ["credential"] = credential,
                ["aeceivable"] = aeceivable.ToString("N2"),
                ["amount"] = amount.ToString("N2"),
                ["preExpireDate"] = DateUtil.Format(preExpireDate),
                ["currExpireDate"] = DateUtil.Format(currExpireDate),
                ["payType"] = payType,
                ["isGroupCharge"] = isGroupCharge,
                ["groupID"] = groupID.ToString(),
                ["wsNo"] = wsNo,
                ["remark"] = remark
            }, protocol, parkId, null);
        }

        public static ResJsonPacket DeleteCoupon4Order(string serverUrl, string pk, string orderNo, string barcode, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.del4order");
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo, ["barcode"] = barcode }, protocol, parkId, null);
        }

        /// <summary>
        /// Removes by orderNo, barcode and counter; unlike AddShoppingBill4Order, no money value is
        /// sent.
        /// </summary>
        public static ResJsonPacket DeleteShoppingBill4Order(string serverUrl, string pk, string orderNo, string barcode, string counter, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.shoppingBill.del4order");
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo, ["barcode"] = barcode, ["counter"] = counter }, protocol, parkId, null);
        }

        /// <summary>
        /// Every filter defaults to an empty string and is always sent, so unset filters arrive as
        /// "" rather than being absent; status defaults to "3". GetParkCards sends the identical
        /// payload to the park.cards endpoint.
        /// </summary>
        public static ResJsonPacket GetAcssCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "", string funcType = "", string cardMaterial = "", string status = "3", int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.cards.get");
            return Request(requestUrl, pk, new JObject { ["CardNo"] = cardNo, ["CardID"] = cardID, ["NumNo"] = numNo, ["UserNo"] = userNo, ["UserName"] = userName, ["FuncType"] = funcType, ["CardMaterial"] = cardMaterial, ["Status"] = status }, protocol, parkId, null);
        }

        /// <summary>
        /// This and the other parameterless getters pass null as data. The packet then carries no
        /// Data payload, and only the endpoint path, From and BranchNo set the requests apart.
        /// </summary>
        public static ResJsonPacket GetAllBerthMapInfos(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.map.list");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetAllBerths(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parkLots.get");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetAllFindCarFlags(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.points");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetAllNavMaps(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        /// <summary>
        /// Identical to GetAllNavMaps except for the endpoint path.
        /// </summary>
        public static ResJsonPacket GetAllNavMapsExcludeImg(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list.excludeImg");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetBerthTotal(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/getstates");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetBookingConfig(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.bookingconfig.get");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetBusinessList(string serverUrl, string pk, string businessID, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.list.get");
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID }, protocol, parkId, null);
        }

        /// <summary>
        /// credentialType 0 selects lookup by licence plate. Any other value, not just 1, selects
        /// lookup by parking lot number. credential is sent under the key that matches the chosen
        /// endpoint.
        /// </summary>
        public static ResJsonPacket GetCarPositionInfo(string serverUrl, string pk, string credential, int credentialType, int protocol = 0, int parkId = 0)
        {
            string requestUrl = null;
            JObject data = new JObject();
            if (credentialType == 0)
            {
                requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByLP");
                data["licensePlate"] = credential;
                // Returning early here keeps the plate branch from falling through to the
                // lot-number URL below.
                return Request(requestUrl, pk, data, protocol, parkId, null);
            }
            requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByNo");
            data["parkLotNo"] = credential;
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        public static ResJsonPacket GetControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.controllers");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetDiscounts(string serverUrl, string pk, string businessID, int tollDevID, int tollID, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.discounts.get");
            // Both numeric ids are sent as strings, so tollID 7 goes out as "7".
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID, ["tollDevID"] = tollDevID.ToString(), ["tollID"] = tollID.ToString() }, protocol, parkId, null);
        }

        public static ResJsonPacket GetDiscountSet(string serverUrl, string pk, string businessID, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.discountset.get");
            // This endpoint expects the capitalised key BusinessID, while GetDiscounts and
            // GetBusinessList send businessID.
            return Request(requestUrl, pk, new JObject { ["BusinessID"] = businessID }, protocol, parkId, null);
        }

        public static ResJsonPacket GetDoorBluetoothList(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.doorBluetooth.list");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        /// <summary>
        /// This method and GetFindCarRoutingByBerth call pls.guide.path with the same source and
        /// target shape. Only the meaning of target differs: a licence plate here, a berth number
        /// there. Nothing in the payload marks which kind of target was sent.
        /// </summary>
        public static ResJsonPacket GetFindCarRouting(string serverUrl, string pk, string findCarID, string licensePlate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            return Request(requestUrl, pk, new JObject { ["source"] = findCarID, ["target"] = licensePlate }, protocol, parkId, null);
        }

        public static ResJsonPacket GetFindCarRoutingByBerth(string serverUrl, string pk, string findCarID, string berthNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            return Request(requestUrl, pk, new JObject { ["source"] = findCarID, ["target"] = berthNo }, protocol, parkId, null);
        }

        public static ResJsonPacket GetInControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            // GetInControllerList and GetOutControllerList differ from GetControllerList only in
            // their endpoint path.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.controllers");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetMonthCardChargeInfo(string serverUrl, string pk, int credentialtype, string credential, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.info");
            // Uses the same lowercase credential keys as CommitMonthCardCharge, so a card looked
            // up here can be charged with the same pair.
            return Request(requestUrl, pk, new JObject { ["credentialtype"] = credentialtype, ["credential"] = credential }, protocol, parkId, null);
        }

        public static ResJsonPacket GetMonthtariff(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.monthtariffs.get");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetNavMapInfo(string serverUrl, string pk, string mapNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.info");
            // The parameter mapNo is sent under the lowercase key "mapno".
            return Request(requestUrl, pk, new JObject { ["mapno"] = mapNo }, protocol, parkId, null);
        }

        public static ResJsonPacket GetOutControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.out.controllers");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket GetParkCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "", string funcType = "", string cardMaterial = "", string status = "3", int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.cards.get");
            return Request(requestUrl, pk, new JObject { ["CardNo"] = cardNo, ["CardID"] = cardID, ["NumNo"] = numNo, ["UserNo"] = userNo, ["UserName"] = userName, ["FuncType"] = funcType, ["CardMaterial"] = cardMaterial, ["Status"] = status }, protocol, parkId, null);
        }

        public static ResJsonPacket GetParkInInfo(string serverUrl, string pk, string credentialtype, string credential, string starttime, string endtime, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.info");
            // All four values, the time range included, are strings passed through unchanged, so
            // the caller must format starttime and endtime.
            return Request(requestUrl, pk, new JObject { ["credentialtype"] = credentialtype, ["credential"] = credential, ["starttime"] = starttime, ["endtime"] = endtime }, protocol, parkId, null);
        }

        public static ResJsonPacket GetParkOrder(string serverUrl, string pk, string orderNo, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.get");
            return Request(requestUrl, pk, new JObject { ["orderNo"] = orderNo }, protocol, parkId, null);
        }

        public static ResJsonPacket GetParkOrderList(string serverUrl, string pk, DateTime chargeTimeStart, DateTime chargeTimeEnd, int payStatus, string orderNo = null, int credentialType = 1, string credential = null, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.list");
            // Times are formatted inline as yyyy-MM-dd HH:mm:ss rather than through
            // DateUtil.Format. orderNo and credential default to null and are sent as JSON null;
            // credentialType defaults to 1.
            return Request(requestUrl, pk, new JObject { ["OrderNo"] = orderNo, ["CredentialType"] = credentialType, ["Credential"] = credential, ["ChargeTimeStart"] = chargeTimeStart.ToString("yyyy-MM-dd HH:mm:ss"), ["ChargeTimeEnd"] = chargeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss") }, protocol, parkId, null);
        }

        /// <summary>
        /// Sends the same filter payload as GetParkOrderList plus payType. Paging travels
        /// separately in the queryFormat object: rowIndex and pageSize become rowindex and pagesize
        /// there.
        /// </summary>
        public static ResJsonPacket GetParkOrderListByQueryFormat(string serverUrl, string pk, DateTime chargeTimeStart, DateTime chargeTimeEnd, int payStatus, int payType, int rowIndex, int pageSize, string orderNo = null, int credentialType = 1, string credential = null, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.list");
            JObject data = new JObject {
                ["OrderNo"] = orderNo,
                ["CredentialType"] = credentialType,
                ["Credential"] = credential,
                ["ChargeTimeStart"] = chargeTimeStart.ToString("yyyy-MM-dd HH:mm:ss"),
                ["ChargeTimeEnd"] = chargeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss"),
                ["payType"] = payType
            };
            return Request(requestUrl, pk, data, protocol, parkId, new JObject { ["rowindex"] = rowIndex, ["pagesize"] = pageSize });
        }

        /// <summary>
        /// Variant that places dataField through JsonPacketWrapper.SetData instead of assigning a
        /// JObject, and takes branchNo as ready text. It always sends over HTTP, whatever
        /// ServerCommunicatorReqeust holds. It also stamps a local-time Timestamp and a random
        /// Nonce before signing, neither of which Request sets.
        /// </summary>
        public static ResJsonPacket GetResponse<TData>(string requestUrl, string pk, string branchNo, TData dataField, JObject queryFormat = null) where TData : class
        {
            ReqJsonPacket req = new ReqJsonPacket {
                From = "UT",
                BranchNo = branchNo,
                Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                QueryFormat = queryFormat
            };
            byte[] nonceBytes = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(nonceBytes);
            }
            // Four random bytes are read as a uint, so nonces rarely repeat.
            req.Nonce = BitConverter.ToUInt32(nonceBytes, 0).ToString();
            JsonPacketWrapper.SetData<TData>(req, dataField);
            // Signs runs after Data, Timestamp and Nonce are set and before ToJObject, so the
            // serialized JSON reflects the packet as it stood after signing.
            req.Signs(pk);
            string json = req.ToJObject().ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            // The whole JSON, Data payload included, is written to the debug log together with the
            // URL.
            Logger.Debug($"发送数据:{json},requestUrl:{requestUrl}");
            JObject reply = null;
            // Passes Send the same 0x2710 argument that Request and the access notice methods use.
            reply = new DefaultHttpCommunicate(requestUrl).Send(json, 0x2710);
            return ResJsonPacket.Create(reply);
        }

        /// <summary>
        /// Downloads a log file in pages. maxSize is the page size, packet.Total the number of
        /// pages, and each page's PageData is a hex text chunk appended in order. On success the
        /// decoded bytes are written under the application's log folder, and Data["FileName"] is
        /// replaced by the full local path.
        /// </summary>
        public static ResJsonPacket GetSystemLog(string serverUrl, string pk, string logType, string workstationNo, string logDirectory, string logDate, int maxSize, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.systemlog.get");
            JObject data = new JObject {
                ["LogType"] = logType,
                ["WorkstationNo"] = workstationNo,
                ["LogDirectory"] = logDirectory,
                ["LogDate"] = logDate
            };
            JObject queryFormat = new JObject {
                ["rowindex"] = 0,
                ["pagesize"] = maxSize
            };
            //// 第一次请求
            ResJsonPacket packet = Request(requestUrl, pk, data, protocol, parkId, queryFormat);
            // If the first request fails, its packet is returned unchanged and no file is written.
            if (packet.Status)
            {
                StringBuilder builder = new StringBuilder(packet.Data["PageData"].ToString());
                //// 后续分块请求
                if (packet.Total > 1)
                {
                    // Pages 1 to Total-1 are fetched after page 0. For Total 3 that means rowindex
                    // 1 and 2, reusing the same data and queryFormat objects, which are changed in
                    // place on each pass.
                    for (int i = 1; i < packet.Total; i++)
                    {
                        // 拼接文件名字段
                        data["FileName"] = packet.Data["FileName"];
                        queryFormat["rowindex"] = i;
                        //// 进行下次请求
                        var nextPacket = Request(requestUrl, pk, data, protocol, parkId, queryFormat);
                        if (nextPacket.Status)
                        {
                            builder.Append(nextPacket.Data["PageData"].ToString());
                        }
                        else
                        {
                            // One failed page aborts the whole download: the failing packet is
                            // returned and the chunks gathered so far are dropped.
                            return nextPacket;
                        }
                    }
                }
                // 十六进制字符串转2进制格式，写文件
                try
                {
                    // Decoding happens only after the last page arrives, on the joined text, so a
                    // hex pair split across two pages is still decoded as one byte.
                    byte[] bytes = ExternalBitConverter.GetBytesFromHexStr(builder.ToString());
                    string fileName = packet.Data["FileName"].ToString();
                    // The server-supplied file name is resolved against the log folder and must
                    // still fall inside it. A name such as ..\x.log that resolves outside fails
                    // the check below and throws; the catch turns that into a failed packet.
                    string logFolder = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"));
                    // logRoot ends in a separator, so a sibling folder whose name merely starts
                    // with log, such as logs, does not pass the prefix check.
                    string logRoot = logFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    string filePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(logFolder, fileName));
                    if (!filePath.StartsWith(logRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new InvalidOperationException("日志文件名无效: " + fileName);
                    }
                    // FileMode.Create overwrites any existing file of that name. The log folder
                    // itself is not created here, so a missing folder raises an exception that
                    // ends in the catch.
                    System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Flush();
                    fs.Close();
                    //// 替换掉文件名字段为全路径
                    packet.Data["FileName"] = filePath;
                }
                catch (Exception e)
                {
                    // Any failure while decoding or writing sets Status to false and replaces
                    // Message, while Data still holds the server's original FileName.
                    packet.Status = false;
                    packet.Message = "日志文件保存在本地时出错: " + e.Message;
                }
            }
            return packet;
        }

        public static ResJsonPacket GetTollDevices(string serverUrl, string pk, string businessID, string tollDevID, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.tollDevices.get");
            // tollDevID is a string here, though GetDiscounts and BusinessDiscount take it as an
            // int and convert it.
            return Request(requestUrl, pk, new JObject { ["businessID"] = businessID, ["tollDevID"] = tollDevID }, protocol, parkId, null);
        }

        public static ResJsonPacket GetWorkStationInfos(string serverUrl, string pk, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.workstation.get");
            return Request(requestUrl, pk, null, protocol, parkId, null);
        }

        public static ResJsonPacket IssueCard(string serverUrl, string pk, string numNo, string funcType, string startDate, string expiryDate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.card.add");
            JObject data = new JObject {
                ["NumNo"] = numNo,
                ["FuncType"] = funcType
            };
            // The validity dates go in a nested Park object rather than at the top level of Data,
            // and are passed through as strings without formatting.
            data["Park"] = new JObject { ["StartDate"] = startDate, ["ExpiryDate"] = expiryDate };
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        public static ResJsonPacket LockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar");
            return Request(requestUrl, pk, new JObject { ["licensePlate"] = licensePlate }, protocol, parkId, null);
        }

        public static ResJsonPacket NoticeInPark(string serverUrl, string pk, int deviceID, int credentialType, string credential, string openId, int scanTool, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.notice");
            // deviceID and credentialType stay JSON numbers while scanTool is converted to text,
            // so 2 goes out as "2".
            return Request(requestUrl, pk, new JObject { ["deviceID"] = deviceID, ["credentialType"] = credentialType, ["credential"] = credential, ["openId"] = openId, ["scanTool"] = scanTool.ToString() }, protocol, parkId, null);
        }

        public static ResJsonPacket NoticeOutPark(string serverUrl, string pk, int deviceID, int credentialType, string credential, string openId, int scanTool, bool checkWaitingCar, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.out.notice");
            // Same payload as NoticeInPark plus checkWaitingCar, which is sent as "True" or
            // "False".
            return Request(requestUrl, pk, new JObject { ["deviceID"] = deviceID, ["credentialType"] = credentialType, ["credential"] = credential, ["openId"] = openId, ["scanTool"] = scanTool.ToString(), ["checkWaitingCar"] = checkWaitingCar.ToString() }, protocol, parkId, null);
        }

        public static ResJsonPacket NoticeSelfFindCarResult(string serverUrl, string pk, int deviceId, string openId, int scanTool, string licensePlate, bool existRndOnCat, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.selfFindCar.notice");
            // This endpoint uses the key deviceId with a lowercase d, unlike the deviceID of the
            // in and out notices. existRndOnCat goes out as "True" or "False".
            return Request(requestUrl, pk, new JObject { ["deviceId"] = deviceId, ["openId"] = openId, ["scanTool"] = scanTool.ToString(), ["licensePlate"] = licensePlate, ["existRndOnCat"] = existRndOnCat.ToString() }, protocol, parkId, null);
        }

        public static ResJsonPacket OnlinePayBookingFee(string serverUrl, string pk, string bookingOrderNo, int payType, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.onlinepay");
            // The parameter bookingOrderNo is sent under the generic key orderNo.
            return Request(requestUrl, pk, new JObject { ["orderNo"] = bookingOrderNo, ["payType"] = payType }, protocol, parkId, null);
        }

        /// <summary>
        /// Central sender for most methods in this class. BranchNo is parkId as text, so the
        /// default 0 gives "0". The packet is signed with pk, serialized without indentation, and
        /// routed by protocol; any value other than 1 uses HTTP.
        /// </summary>
        public static ResJsonPacket Request(string requestUrl, string pk, JObject data, int protocol = 0, int parkId = 0, JObject queryFormat = null)
        {
            ReqJsonPacket packet = new ReqJsonPacket {
                From = "UT",
                BranchNo = parkId.ToString(),
                QueryFormat = queryFormat,
                Data = data
            };
            packet.Signs(pk);
            string json = packet.ToJObject().ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            JObject reply = null;
            // Both conditions must hold. Protocol 1 with no delegate assigned falls back to HTTP,
            // and an assigned delegate is ignored for protocol 0.
            if (protocol == 1 && ServerCommunicatorReqeust != null)
            {
                reply = ServerCommunicatorReqeust(parkId, requestUrl, json);
            }
            else
            {
                reply = new DefaultHttpCommunicate(requestUrl).Send(json, 0x2710);
            }
            // Whichever path produced reply, it is turned into a ResJsonPacket the same way, so
            // callers cannot tell which transport was used.
            return ResJsonPacket.Create(reply);
        }

        public static ResJsonPacket ResetBerthStatus(string serverUrl, string pk, string licensePlate, DateTime updateDate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.reset");
            // Sends only the plate and the date. UpdateBerthStatus sends the same two values plus
            // parkLotNo and status.
            return Request(requestUrl, pk, new JObject { ["licensePlate"] = licensePlate, ["updateDate"] = DateUtil.Format(updateDate) }, protocol, parkId, null);
        }

        public static ResJsonPacket ResetShake(string serverUrl, string pk, string mobile, string newShakeId, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.reset");
            return Request(requestUrl, pk, new JObject { ["mobile"] = mobile, ["newShakeId"] = newShakeId }, protocol, parkId, null);
        }

        /// <summary>
        /// Takes a complete requestUrl rather than serverUrl plus a path. It uses AreaId as
        /// BranchNo and repeats it inside Data as areaId. It always posts over HTTP, bypassing the
        /// protocol switch in Request.
        /// </summary>
        public static ResJsonPacket SendAcssInDataNotice(string requestUrl, string pk, AcssIODataReq acssReq, JObject queryFormat = null)
        {
            JObject data = new JObject {
                ["cardInId"] = acssReq.IORecordId,
                ["cardNo"] = acssReq.CardID,
                ["inDate"] = acssReq.IODate,
                ["sourceType"] = 1,
                ["username"] = acssReq.UserName,
                ["mobile"] = acssReq.Mobile,
                ["gatename"] = acssReq.GateName,
                ["areaId"] = acssReq.AreaId
            };
            ReqJsonPacket packet = new ReqJsonPacket {
                From = "UT",
                BranchNo = acssReq.AreaId.ToString(),
                QueryFormat = queryFormat,
                Data = data
            };
            packet.Signs(pk);
            string json = packet.ToJObject().ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            JObject reply = null;
            reply = new DefaultHttpCommunicate(requestUrl).Send(json, 0x2710);
            return ResJsonPacket.Create(reply);
        }

        /// <summary>
        /// Mirrors SendAcssInDataNotice, except that IODate goes under outDate; the record id is
        /// still sent under the key cardInId.
        /// </summary>
        public static ResJsonPacket SendAcssOutDataNotice(string requestUrl, string pk, AcssIODataReq acssReq, JObject queryFormat = null)
        {
            JObject data = new JObject {
                ["cardInId"] = acssReq.IORecordId,
                ["cardNo"] = acssReq.CardID,
                ["outDate"] = acssReq.IODate,
                ["sourceType"] = 1,
                ["username"] = acssReq.UserName,
                ["mobile"] = acssReq.Mobile,
                ["gatename"] = acssReq.GateName,
                ["areaId"] = acssReq.AreaId
            };
            ReqJsonPacket packet = new ReqJsonPacket {
                From = "UT",
                BranchNo = acssReq.AreaId.ToString(),
                QueryFormat = queryFormat,
                Data = data
            };
            packet.Signs(pk);
            string json = packet.ToJObject().ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]);
            JObject reply = null;
            reply = new DefaultHttpCommunicate(requestUrl).Send(json, 0x2710);
            return ResJsonPacket.Create(reply);
        }

        public static ResJsonPacket UpdateBerthStatus(string serverUrl, string pk, string parkLotNo, int status, string licensePlate, DateTime updateDate, int protocol = 0, int parkId = 0)
        {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.update");
            // status is sent as a JSON number and updateDate as a DateUtil.Format string, so both
            // match the formats ResetBerthStatus uses for the same endpoint family.
            JObject data = new JObject {
                ["parkLotNo"] = parkLotNo,
                ["status"] = status,
                ["licensePlate"] = licensePlate,
                ["updateDate"] = DateUtil.Format(updateDate)
            };
            return Request(requestUrl, pk, data, protocol, parkId, null);
        }

        /// <summary>
        /// Static, so a value set once is shared by the whole process.
        /// </summary>
        public static string ServerAddress
        {
            get => 
                serverAddress;
            set => 
                serverAddress = value;
        }

        /// <summary>
        /// Signature of the transport hook. It receives the park id, the full URL and the
        /// serialized request text, and must return the parsed reply, which Request passes straight
        /// to ResJsonPacket.Create.
        /// </summary>
        public delegate JObject ServerCommunicatorReqeustEvent(int parkId, string requestUrl, string reqData);
    }
}
