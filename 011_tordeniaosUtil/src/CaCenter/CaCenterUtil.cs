/*
 * Builds and sends signed JSON commands to a central server's api.aspx endpoints for parking,
 * access control, booking, merchant, invoice and related data. The command methods join serverUrl
 * with an api.aspx/<command> path, put their arguments into a JObject (some only when non-empty or
 * positive) and pass it to Request with the key pk, a transport choice and a park id. Request
 * wraps the body and any paging object in a ReqJsonPacket and calls Signs with pk. It then sends
 * the packet through the ServerCommunicatorReqeust delegate when protocol is 1, or over HTTP
 * otherwise, and returns the reply as a ResJsonPacket. GetSystemLog alone makes several calls,
 * fetching a log in pages and writing it through SaveLogFile.
 */
using System;
using System.IO;
using System.Web;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter {
    /// <summary>
    /// The class has no per-instance state. Every member is static, so the properties and the
    /// delegate below are shared by every caller in the process, and a value set by one caller is
    /// seen by all.
    /// </summary>
    public class CaCenterUtil {
        #region 泊链平台服务通信中心地址及私钥
        /// <summary>
        /// 泊链平台服务通信中心地址
        /// </summary>
        private static string serverAddress;
        /// <summary>
        /// Plain static accessor over serverAddress with no checks. Whatever is assigned, including
        /// null or an empty string, is stored as is and is visible process-wide.
        /// </summary>
        public static string ServerAddress {
            get { return serverAddress; }
            set { serverAddress = value; }
        }
        /// <summary>
        /// 泊链平台私钥
        /// </summary>
        private static string privateKey;
        /// <summary>
        /// Plain static accessor over privateKey. The command methods below get their key through
        /// their own pk argument, which Request hands to Signs.
        /// </summary>
        public static string PrivateKey {
            get { return privateKey; }
            set { privateKey = value; }
        }

        /// <summary>
        /// Shape of the other transport used by Request when protocol is 1. It receives the park
        /// id, the full command URL, the JSON text that has already been signed and serialized, and
        /// a timeout in milliseconds. It must return the reply as a JObject, which Request turns
        /// into a ResJsonPacket. The default of 10000 here applies only when the delegate is
        /// invoked directly, because Request always passes its own timeout.
        /// </summary>
        public delegate JObject ServerCommunicatorReqeustEvent(int parkId, string requestUrl, string reqData, int timeout=10000);
        /// <summary>
        /// While this is null, every request goes over HTTP, even when a caller asks for protocol
        /// 1. Assign a handler before such calls to route them through it. As a public static
        /// field, assigning it is a plain write with no synchronization.
        /// </summary>
        public static ServerCommunicatorReqeustEvent ServerCommunicatorReqeust=null;

        #endregion


        /// <summary>
        /// 取得停车账单信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetParkOrder(string serverUrl, string pk, string orderNo, int protocol=0, int parkId=0) {
            // The segment after api.aspx names the server command, and the same pattern repeats in
            // the methods below. The order number is the only body field and is sent under a
            // lowercase key, even when it is null.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.get");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取得停车账单信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">账单号，如果为null则不作为查询条件</param>
        /// <param name="credentialType">车牌类型;，如果为null则不作为查询条件;(0, "车牌号"), (1, "卡号"), (2, "放行码"), 已弃用不用</param>
        /// <param name="credential">车牌号码或卡号，如果为null则不作为查询条件</param>
        /// <param name="chargeTimeStart">计费开始时间，用于查找buildtime在这个时间内的账单</param>
        /// <param name="chargeTimeEnd">计费结束时间，用于查找buildtime在这个时间内的账单</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetParkOrderList(string serverUrl, string pk,  DateTime chargeTimeStart, DateTime chargeTimeEnd, int payStatus,string orderNo=null, int credentialType=1,string credential = null, int protocol = 0, int parkId = 0)
        {
            // Uses the same park.order.list command as the paged variant below but sends no paging
            // object, so the size of the reply is left to the server. The keys here are
            // PascalCase, unlike orderNo in GetParkOrder, so keep each spelling as written.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.list");
            JObject json_data = new JObject();
            // orderNo and credential are assigned even when null, so the request carries these
            // keys with JSON null values instead of leaving them out.
            json_data["OrderNo"] = orderNo;
            // credentialType defaults to 1 and is always written as a JSON number.
            json_data["CredentialType"] = credentialType;
            json_data["Credential"] = credential;
            // Both bounds use a 24-hour pattern with seconds, so an afternoon start at half past
            // two is sent as 14:30:00 after its date part.
            json_data["ChargeTimeStart"] = chargeTimeStart.ToString("yyyy-MM-dd HH:mm:ss");
            json_data["ChargeTimeEnd"] = chargeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 取得停车账单信息(传入分页参数)
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">账单号，如果为null则不作为查询条件</param>
        /// <param name="credentialType">车牌类型;，如果为null则不作为查询条件;(0, "车牌号"), (1, "卡号"), (2, "放行码"), 已弃用不用</param>
        /// <param name="credential">车牌号码或卡号，如果为null则不作为查询条件</param>
        /// <param name="chargeTimeStart">计费开始时间，用于查找buildtime在这个时间内的账单</param>
        /// <param name="chargeTimeEnd">计费结束时间，用于查找buildtime在这个时间内的账单</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetParkOrderListByQueryFormat(string serverUrl, string pk,  DateTime chargeTimeStart, DateTime chargeTimeEnd
            , int payStatus, int payType,int rowIndex, int pageSize ,string orderNo = null, int credentialType = 1,string credential = null, int protocol = 0, int parkId = 0)
        {
            // Same body as GetParkOrderList plus payType. It always adds a paging object: rowIndex
            // and pageSize go to Request as queryFormat, which sets ReqJsonPacket.QueryFormat
            // instead of going inside Data.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.order.list");
            JObject json_data = new JObject();
            json_data["OrderNo"] = orderNo;
            json_data["CredentialType"] = credentialType;
            json_data["Credential"] = credential;
            json_data["ChargeTimeStart"] = chargeTimeStart.ToString("yyyy-MM-dd HH:mm:ss");
            json_data["ChargeTimeEnd"] = chargeTimeEnd.ToString("yyyy-MM-dd HH:mm:ss");
            json_data["payType"] = payType;
            // The keys rowindex and pagesize are lowercase. GetPubCards, GetCoupons, GetDiscounts
            // and GetSystemLog build the same two-key object.
            JObject queryFormat = new JObject();
            queryFormat["rowindex"] = rowIndex;
            queryFormat["pagesize"] = pageSize;
            return Request(requestUrl, pk, json_data, protocol, parkId, queryFormat);
        }

        #region 支付宝相关
        /// <summary>
        /// 请求支付宝WAP付款
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="callbackUrl"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket AlipayWapPay(string serverUrl, string pk, string orderNo, int payRequestSource, string callbackUrl=null, string notifyUrl = null, int protocol = 0, int parkId = 0)
        {
            // callbackUrl and notifyUrl default to null and are still written, so the body always
            // has all four keys. GetUnifiedReceivablesQrcode, by contrast, leaves empty URLs out.
            string requesturl = HttpHelper.CombinePath(serverUrl, "api.aspx/alipay.wappay");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["payRequestSource"] = payRequestSource;
            json_data["callbackUrl"] = callbackUrl;
            json_data["notifyUrl"] = notifyUrl;
            return Request(requesturl, pk, json_data,protocol,parkId);
        }
        #endregion


        #region 统一收银相关

        #region 获取统一收银二维码
        /// <summary>
        /// 获取微信/支付宝二维码图片
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="userId"></param>
        /// <param name="callbackUrl"></param>
        /// <param name="notifyUrl"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns>
        /// {
        //    "Status": true,
        //    "Msg": "",
        //    "Data": {
        //      "AlipayUrl": "...",
        //      "WechatPayUrl": "..."
        //    }
        //  }
        /// </returns>
        public static ResJsonPacket GetUnifiedReceivablesQrcode(string serverUrl, string pk, string orderNo, string userId, string callbackUrl = null, string notifyUrl = null, int protocol = 0, int parkId = 0) {
            // userId is sent under the key wsNo, not userId, so the parameter name and the wire
            // name differ.
            string requesturl = HttpHelper.CombinePath(serverUrl, "api.aspx/cat.unifiedReceivablesQrcode.get");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["wsNo"] = userId;
            // Only non-empty URLs are added. Null and an empty string both leave the key absent
            // from the body.
            if (!string.IsNullOrEmpty(callbackUrl)) {
                json_data["callbackUrl"] = callbackUrl;
            }
            if (!string.IsNullOrEmpty(notifyUrl)) {
                json_data["notifyUrl"] = notifyUrl;
            }
            return Request(requesturl, pk, json_data, protocol, parkId);
        }
        #endregion
        #endregion

        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="numNo"></param>
        /// <param name="funcType"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket IssueCard(string serverUrl, string pk, string numNo, string funcType, string startDate, string expiryDate,int protocol=0,int parkId=0) {
            // The validity window goes into a nested Park object rather than the top level. The
            // body is NumNo, FuncType, and Park holding StartDate and ExpiryDate. The dates are
            // the caller's strings, passed through with no formatting or checking here.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.card.add");
            JObject json_data = new JObject();
            json_data["NumNo"] = numNo;
            json_data["FuncType"] = funcType;

            JObject parkJson = new JObject();
            parkJson["StartDate"] = startDate;
            parkJson["ExpiryDate"] = expiryDate;

            json_data["Park"] = parkJson;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取消卡
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credential"></param>
        /// <param name="credentialType"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CancelCard(string serverUrl, string pk, string credentialType, string credential,int protocol=0,int parkId=0) {
            // credentialType is a string here, while CancelParkOrder and most other methods take
            // it as an int. It is written as a JSON string holding whatever text the caller
            // passed.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.card.cancel");
            JObject json_data = new JObject();
            json_data["CredentialType"] = credentialType;
            json_data["Credential"] = credential;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取消停车账单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType">车牌类型(0, "车牌号"), (1, "卡号"), (2, "放行码")<see cref="TordeNia.os.Util.CarCredentialType"/></param>
        /// <param name="credential">车牌或卡号</param>
        /// <param name="orderNo">停车账单Id</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CancelParkOrder(string serverUrl, string pk, int credentialType, string credential, string orderNo,int protocol=0,int parkId=0) {
            // All three keys are lowercase, and credentialType is written as a JSON number.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.cancel");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialType;
            json_data["credential"] = credential;
            json_data["orderno"] = orderNo;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 添加优惠券
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">停车账单Id</param>
        /// <param name="barcode">优惠券条码</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket AddCoupon4Order(string serverUrl, string pk, string orderNo, string barcode,int protocol=0,int parkId=0) {
            // Pairs with DeleteCoupon4Order. Both send the same orderNo and barcode keys, and only
            // the command path differs.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.add4order");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["barcode"] = barcode;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 删除优惠券
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">停车账单Id</param>
        /// <param name="barcode">优惠券条码</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket DeleteCoupon4Order(string serverUrl, string pk, string orderNo, string barcode,int protocol=0,int parkId=0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.del4order");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["barcode"] = barcode;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 添加购物小票
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">停车账单Id</param>
        /// <param name="barcode">优惠券条码</param>
        /// <param name="counter">经营点编码</param>
        /// <param name="money">票据金额</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket AddShoppingBill4Order(string serverUrl, string pk, string orderNo, 
            string barcode, string counter, decimal money,int protocol=0,int parkId=0,int recordType=0,int operId=0) {
            // recordType and operId default to 0 and are always sent as numbers.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.shoppingBill.add4order");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["barcode"] = barcode;
            json_data["counter"] = counter;
            // F2 gives two decimals with no group separators, so 1234.5 is sent as "1234.50". The
            // order methods further on use N2 instead.
            json_data["money"] = money.ToString("F2");
            json_data["recordType"] = recordType;
            json_data["operId"] = operId;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
        /// <summary>
        /// 删除停车账单关联的购物小票
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo">停车账单Id</param>
        /// <param name="barcode">小票条码</param>
        /// <param name="counter">经营点号</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket DeleteShoppingBill4Order(string serverUrl, string pk, string orderNo, string barcode, string counter,int protocol=0,int parkId=0) {
            // The receipt is identified by orderNo, barcode and counter together. Removal sends no
            // money field.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.shoppingBill.del4order");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["barcode"] = barcode;
            json_data["counter"] = counter;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
        /// <summary>
        /// 计算停车费
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="wsNo"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CalcParkChargeInfo(string serverUrl, string pk, int credentialType, string credential, string wsNo,int protocol=0,int parkId=0,int ctrlAddr=0) {
            // The other fields come from the arguments. ctrlAddr defaults to 0 but is still sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/calc");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialType;
            json_data["credential"] = credential;
            // calcendtime is always this fixed literal, and the method has no parameter to change
            // it.
            json_data["calcendtime"] = "1970-01-01 00:00:00";
            json_data["wsNo"] = wsNo;
            json_data["ctrlAddr"] = ctrlAddr;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取得月卡计费信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialtype"></param>
        /// <param name="credential"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetMonthCardChargeInfo(string serverUrl, string pk, int credentialtype, string credential,int protocol=0,int parkId=0,int isGetInParkInfo=0) {
            // credentialtype is lowercase here and sent as a number. isGetInParkInfo is an int
            // flag that defaults to 0 and is always sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.info");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialtype;
            json_data["credential"] = credential;
            json_data["isGetInParkInfo"] = isGetInParkInfo;//是否获取入场信息
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取得储值卡计费信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialtype"></param>
        /// <param name="credential"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetStoreCardChargeInfo(string serverUrl, string pk, int credentialtype, string credential,int protocol=0,int parkId=0) {
            // Sends the same two credential keys as GetMonthCardChargeInfo, but to the store-card
            // command.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.get.scard.charge");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialtype;
            json_data["credential"] = credential;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 取得月卡收费标准
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket GetMonthtariff(string serverUrl, string pk, int protocol=0, int parkId=0) {
            // Passes null data, so Request leaves the packet's Data unset and the command carries
            // no body fields.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.monthtariffs.get");
            return Request(requestUrl, pk, null,protocol,parkId);
        }

        public static ResJsonPacket GetMonthlyCardOnlinePayList(string serverUrl, string pk,string name="",string mobile="",string licensePlate="",
            int protocol = 0, int parkId = 0) {
            // The three filters default to empty strings and are always sent. A filter the caller
            // leaves out therefore reaches the server as "" rather than being absent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.monthlycardonlinepay.get");
            JObject json_data = new JObject();
            json_data["name"] = name;
            json_data["mobile"] = mobile;
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 生成月卡订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="aeceivable">应续月费</param>
        /// <param name="amount">实续月费</param>
        /// <param name="preExpireDate">续费前到期时间</param>
        /// <param name="currExpireDate">续费后到期时间</param>
        /// <param name="payType"></param>
        /// <param name="payMonth">所续月数</param>
        /// <returns></returns>
        public static ResJsonPacket CreateMonthlyCardOrder(string serverUrl, string pk, int credentialType, string credential, decimal aeceivable, decimal amount, DateTime preExpireDate, DateTime currExpireDate, int payType, bool isGroupCharge, int groupID, string wsNo, string remark, int protocol = 0, int parkId = 0, int payMonth = 0) {
            // The money fields below use N2, which inserts the current culture's group separator.
            // Under a culture that groups with commas, 1234.5 is sent as "1,234.50", while 12.5 is
            // just "12.50".
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.order.create");
            JObject json_data = new JObject();
            json_data["credentialType"] = credentialType;
            json_data["credential"] = credential;
            // CreateStoreCardOrder uses the same key, aeceivable, for the amount due, so both
            // methods send the same spelling.
            json_data["aeceivable"] = aeceivable.ToString("N2");
            json_data["amount"] = amount.ToString("N2");
            // Both expiry times go through DateUtil.Format, the helper most methods in this class
            // use for DateTime fields.
            json_data["preExpireDate"] = DateUtil.Format(preExpireDate);
            json_data["currExpireDate"] = DateUtil.Format(currExpireDate);
            json_data["payType"] = payType;
            // isGroupCharge goes in as a JSON boolean and groupID as a string.
            // CommitMonthCardCharge sends isGroupCharge as the text "True" or "False" instead.
            json_data["isGroupCharge"] = isGroupCharge;
            json_data["groupID"] = groupID.ToString();
            json_data["wsNo"] = wsNo;
            json_data["remark"] = remark;
            // payMonth defaults to 0 and is sent even then.
            json_data["payMonth"] = payMonth;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 生成储值卡订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="aeceivable">应充值金额</param>
        /// <param name="amount">实际充值金额</param>
        /// <param name="payType">支付类型<see cref="CarCenter.STATUS_PAY_TYPE"/></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CreateStoreCardOrder(string serverUrl, string pk, int credentialType, string credential, decimal aeceivable, decimal amount, int payType, string wsNo, int protocol = 0, int parkId = 0, int payMonth = 0) {
            // Mirrors CreateMonthlyCardOrder without the expiry dates, group fields or remark.
            // payMonth still defaults to 0 and is always sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.scard.order.create");
            JObject json_data = new JObject();
            json_data["credentialType"] = credentialType;
            json_data["credential"] = credential;
            json_data["aeceivable"] = aeceivable.ToString("N2");
            json_data["amount"] = amount.ToString("N2");
            json_data["payType"] = payType;
            json_data["wsNo"] = wsNo;
            json_data["payMonth"] = payMonth;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 创建违停费订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="plate"></param>
        /// <param name="amount"></param>
        /// <param name="payType"></param>
        /// <param name="wsNo"></param>
        /// <param name="inTime"></param>
        /// <param name="outTime"></param>
        /// <param name="remark"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket CreateParkDodgingTollPayOrder(string serverUrl, string pk, string plate, decimal amount, int payType, string wsNo, DateTime inTime, DateTime outTime, string remark, int protocol = 0, int parkId = 0) {
            // inTime and outTime go through DateUtil.Format, while amount follows the same N2 rule
            // as the other order methods.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.parkdodgingtoll.order.create");
            JObject json_data = new JObject();
            json_data["plate"] = plate;
            json_data["amount"] = amount.ToString("N2");
            json_data["inTime"] = DateUtil.Format(inTime);
            json_data["outTime"] = DateUtil.Format(outTime);
            json_data["payType"] = payType;
            json_data["wsNo"] = wsNo;
            json_data["remark"] = remark;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }


        /// <summary>
        /// 提交停车收费
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="amount"></param>
        /// <param name="payType"></param>
        /// <returns></returns>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential,decimal amount, int payType, string orderNo,DateTime? thirdPayTime) {
            // Fills the full overload by position: no calculation end time, card number, car
            // number or entry time, and the amount due equals the amount paid. calcId is 0 and
            // thirdPayId is null, so both are left out, and onlyPartialFee is 0. protocol and
            // parkId are 0, so this form always sends over HTTP.
            return CommitParkChargeInfo(serverUrl, pk, credentialType, credential, null,null, null,null, amount, amount, payType, orderNo,0,null,thirdPayTime,0,0,0);
        }
        /// <summary>
        /// 提交收费信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="calcendtime"></param>
        /// <param name="numno"></param>
        /// <param name="entertime"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="payType">1:现金,4:支付宝,..</param>
        /// <param name="calcId">计费Id</param>
        /// <param name="thirdPayId">第三方支付凭证号</param>
        /// <param name="thirdPayTime">第三方支付时间</param>
        /// <param name="onlyPartialFee">是否只更新部分费用信息，默认值为0(更新全部)|1(只更新应收)</param> 
        /// <returns></returns>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential,
            DateTime? calcendtime, string numno,string carno,DateTime? entertime,
            decimal aeceivable, decimal amount, int payType, string orderNo,int calcId,string thirdPayId,DateTime? thirdPayTime,
            int onlyPartialFee,
            int protocol,int parkId) {
            // This overload alone builds the commit body. The two shorter forms and
            // CommitParkPayResultNotify all route here. The guarded fields below are added only
            // when set, so a caller leaves one out by passing null, an empty string or a number
            // that is not positive.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/commit");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialType;
            json_data["credential"] = credential;
            // Nullable times are formatted only when present. A null calcendtime leaves the key
            // out entirely rather than sending a placeholder.
            if (calcendtime.HasValue)
                json_data["calcendtime"] = DateUtil.Format(calcendtime.Value);//计费结束时间
            if (!string.IsNullOrEmpty(numno))
            {
                json_data["numno"] = numno;
            }
            if (!string.IsNullOrEmpty(carno))
            {
                json_data["carno"] = carno;
            }
            if (entertime.HasValue)
            {
                json_data["entertime"] = DateUtil.Format(entertime.Value);//入场时间
            }

            // Both money values are always sent with N2, so an aeceivable of 1000 becomes
            // "1,000.00" under comma-grouping cultures. The amount due goes under the key parkcost
            // here, not aeceivable.
            json_data["parkcost"] = aeceivable.ToString("N2");//应收
            json_data["amount"] = amount.ToString("N2");//实收
            json_data["payType"] = payType;//支付类型，1:现金，2:微信，4:支付宝..
            if (!string.IsNullOrEmpty(orderNo))
            {
                json_data["orderNo"] = orderNo;//账单号
            }
            // A calcId of 0 or less omits the key. A positive id is sent as text, for example 42
            // becomes "42".
            if (calcId > 0)
            {
                json_data["calcId"] = calcId.ToString();
            }
            //第三方支付凭证号
            if (!string.IsNullOrEmpty(thirdPayId))
            {
                json_data["thirdPayId"] = thirdPayId;
            }
            //第三方支付时间
            if (thirdPayTime.HasValue)
            {
                json_data["thirdPayTime"] = DateUtil.Format(thirdPayTime.Value);
            }
            //脱机续金额仅更新应收
            if (onlyPartialFee > 0)
            {
                // Any positive onlyPartialFee is sent as text. The value 0, which every caller in
                // this class except CommitParkPayResultNotify passes, omits the key.
                json_data["onlyPartialFee"] = onlyPartialFee.ToString();
            }
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
        /// <summary>
        /// 提交停车收费
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="calcendtime">计费结束时间</param>
        /// <param name="numno"></param>
        /// <param name="entertime"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="payType"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CommitParkChargeInfo(string serverUrl, string pk, int credentialType, string credential,
            DateTime? calcendtime, string numno,string carno,DateTime? entertime,
            decimal aeceivable, decimal amount, int payType, string orderNo,
            int calcId,string thirdPayId,DateTime? thirdPayTime,
            int protocol=0,int parkId=0
            ) {
            // A call with two ints after thirdPayTime binds them to protocol and parkId here, not
            // to onlyPartialFee. Only an 18-argument call reaches the full overload directly. This
            // form pins onlyPartialFee to 0.
            return CommitParkChargeInfo(serverUrl, pk, credentialType, credential, calcendtime, numno,
                carno, entertime, aeceivable,amount, payType, orderNo, calcId, thirdPayId,thirdPayTime, 0, protocol, parkId);
        }
        /// <summary>
        /// 停车场支付平台回调商家
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="calcendtime"></param>
        /// <param name="numno"></param>
        /// <param name="carno"></param>
        /// <param name="entertime"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="payType"></param>
        /// <param name="orderNo"></param>
        /// <param name="calcId"></param>
        /// <param name="thirdPayId"></param>
        /// <param name="thirdPayTime"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CommitParkPayResultNotify(string serverUrl, string pk, int credentialType, string credential,
            DateTime? calcendtime, string numno, string carno, DateTime? entertime, 
            decimal aeceivable, decimal amount, int payType, string orderNo,
            int calcId, string thirdPayId, DateTime? thirdPayTime,
            int protocol = 0, int parkId = 0, int onlyPartialFee=1
            ) {
            // Differs from the overload above only in onlyPartialFee, which defaults to 1 here.
            // Unless a caller passes 0, the commit carries onlyPartialFee "1".
            return CommitParkChargeInfo(serverUrl, pk, credentialType, credential, calcendtime, numno,
                carno, entertime, aeceivable, amount, payType, orderNo, calcId, thirdPayId, thirdPayTime, onlyPartialFee, 
                protocol, parkId);
        }
        /// <summary>
        /// 提交月卡续费
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialtype"></param>
        /// <param name="credential"></param>
        /// <param name="number">所续月数</param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CommitMonthCardCharge(string serverUrl, string pk, int credentialtype, string credential, int number, int paytype, bool isGroupCharge=false,int groupID=0,string orderNo="",string thirdPayId="",DateTime? thirdPayTime = default(DateTime?),int protocol=0,int parkId=0, DateTime? expiryDate = null) {
            // number (the count of months) and paytype are sent as JSON numbers under lowercase
            // keys. orderNo, thirdPayId and thirdPayTime are optional and are left out when empty
            // or null.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.mcard.charge");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialtype;
            json_data["credential"] = credential;
            json_data["number"] = number;
            json_data["paytype"] = paytype;
            // bool.ToString gives "True" or "False" with a capital letter. A groupID of 0 is still
            // sent, as "0".
            json_data["isGroupCharge"] = isGroupCharge.ToString();
            json_data["groupID"] = groupID.ToString();
            if (expiryDate.HasValue) {
                // Only the date part of expiryDate is kept. Any time of day is dropped before
                // formatting, so an afternoon value and midnight of the same day send the same
                // text.
                json_data["expirydate"] = expiryDate.Value.Date.ToString("yyyy-MM-dd");//2019-01-05
            }
            if (!string.IsNullOrEmpty(orderNo)) {
                json_data["orderNo"] = orderNo;
            }
            if (!string.IsNullOrEmpty(thirdPayId))
            {
                json_data["thirdPayId"] = thirdPayId;
            }
            if (thirdPayTime.HasValue)
            {
                json_data["thirdPayTime"] = DateUtil.Format(thirdPayTime.Value);
            }
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 提交储值卡续费，现目支持现金与支付宝
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialtype"></param>
        /// <param name="credential"></param>
        /// <param name="paytype">充值方式(1:现金，2:微信，4:支付宝)</param>
        /// <param name="parkId">停车场Id</param>
        /// <returns></returns>
        public static ResJsonPacket CommitStoreCardCharge(string serverUrl, string pk, int credentialtype, string credential, decimal payAmount, int paytype, string orderNo = "",int protocol=0,int parkId=0) {
            // payamount is assigned as a decimal, so it goes out as a JSON number rather than an
            // N2 string as in the order methods. orderNo defaults to "" and is sent even then.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.scard.charge");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialtype;
            json_data["credential"] = credential;
            json_data["payamount"] = payAmount;
            json_data["paytype"] = paytype;
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
       
        #region 闸控通知
        //闸控通知扫描车牌进场
        public static ResJsonPacket NoticeInPark(string serverUrl, string pk,
            int deviceID, int credentialType, string credential, string openId, int scanTool,
            int protocol = 0, int parkId = 0) {
            // deviceID and credentialType are JSON numbers, while scanTool is converted to text,
            // so a scanTool of 1 is sent as "1".
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.notice");
            JObject json_data = new JObject();
            json_data["deviceID"] = deviceID;
            json_data["credentialType"] = credentialType;
            json_data["credential"] = credential;
            json_data["openId"] = openId;
            json_data["scanTool"] = scanTool.ToString();//扫描工具标识 0 手机，1扫描器
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket NoticeOutPark(string serverUrl, string pk,
            int deviceID, int credentialType, string credential,string openId,int scanTool, bool checkWaitingCar,
            int protocol = 0, int parkId = 0) {
            // Same body as NoticeInPark plus checkWaitingCar, which bool.ToString turns into
            // "True" or "False".
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.out.notice");
            JObject json_data = new JObject();
            json_data["deviceID"] = deviceID;
            json_data["credentialType"] = credentialType;
            json_data["credential"] = credential;
            json_data["openId"] = openId;
            json_data["scanTool"] = scanTool.ToString();//扫描工具标识 0 手机，1扫描器
            json_data["checkWaitingCar"] = checkWaitingCar.ToString();
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 泊链2016冲刺版
        #region 车场设备相关
        /// <summary>
        /// 获取当前停车场所有闸控设备列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket GetControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // The three controller queries differ only in their command path (all controllers,
            // entrances, exits), and none of them sends Data.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.controllers");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        /// <summary>
        /// 获取当前停车场所有闸控入口设备列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket GetInControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.controllers");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        /// <summary>
        /// 获取当前停车场所有闸控出口设备列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket GetOutControllerList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.out.controllers");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion

        #region 蓝牙门禁设备相关
        /// <summary>
        /// 获取停车场所有蓝牙门禁设备列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket GetDoorBluetoothList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Takes no filters and sends no paging object, so the list is asked for in one
            // request.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.doorBluetooth.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion


        #region 访客
        /// <summary>
        /// 免费开通访客申请
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="guestName"></param>
        /// <param name="guestGender"></param>
        /// <param name="identityType"></param>
        /// <param name="identityNo"></param>
        /// <param name="guestMobile"></param>
        /// <param name="companyName"></param>
        /// <param name="licensePlate"></param>
        /// <param name="applyCausation"></param>
        /// <param name="usefulDate"></param>
        /// <param name="invaliDate"></param>
        /// <param name="facePhoto"></param>
        /// <param name="identityPhoto"></param>
        /// <param name="guestedCompany"></param>
        /// <param name="guestedCell"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket AddGuestOrder(string serverUrl, string pk, int credentialType, string credential,
            string guestName, int guestGender, int identityType, string identityNo, string guestMobile,
            string companyName, string licensePlate, string applyCausation, DateTime usefulDate,
            DateTime invaliDate, string facePhoto, string identityPhoto, int guestedCompany,
            int guestedCell,
            int protocol = 0, int parkId = 0) {
            // Required fields are always written. The optional text fields are added only when
            // non-empty, and the two ids only when positive, so 0 means no visited company or
            // cell.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.guest.order.add");
            JObject json_data = new JObject();
            json_data["credentialType"] = credentialType;
            json_data["credential"] = credential;
            json_data["guestName"] = guestName;
            json_data["guestGender"] = guestGender;
            json_data["guestMobile"] = guestMobile;
            json_data["identityType"] = identityType;
            json_data["identityNo"] = identityNo;
            // usefulDate and invaliDate are assigned as DateTime values. The JSON library
            // therefore writes them in its default ISO 8601 form, not through DateUtil.Format as
            // most other methods here do.
            json_data["usefulDate"] = usefulDate;
            json_data["invaliDate"] = invaliDate;
            if (!string.IsNullOrEmpty(companyName))
                json_data["companyName"] = companyName;
            if (!string.IsNullOrEmpty(licensePlate))
                json_data["licensePlate"] = licensePlate;
            if (!string.IsNullOrEmpty(applyCausation))
                json_data["applyCausation"] = applyCausation;
            if (!string.IsNullOrEmpty(facePhoto))
                json_data["facePhoto"] = facePhoto;
            if (!string.IsNullOrEmpty(identityPhoto))
                json_data["identityPhoto"] = identityPhoto;
            if (guestedCompany > 0)
                json_data["guestedCompany"] = guestedCompany.ToString();
            if (guestedCell > 0)
                json_data["guestedCell"] = guestedCell.ToString();

            // needApprove is fixed to "0" on every call, and there is no parameter to change it.
            json_data["needApprove"] = "0";
            // Apart from GetSystemLog, this is the only command that passes a timeout,
            // Config.AddGuestOrderTimeout, through the named argument. The others use Request's
            // default of 10000 ms.
            return Request(requestUrl, pk, json_data, protocol, parkId, timeout: Config.AddGuestOrderTimeout);
        }

        /// <summary>
        /// 校验访客是否允许进出
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="identityType"></param>
        /// <param name="identityNo"></param>
        /// <param name="mobile"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket ValidateGuestInfo(string serverUrl, string pk, int identityType, string identityNo, string mobile, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.guest.validate");
            JObject json_data = new JObject();
            // identityType is sent as text here, while AddGuestOrder sends the same key as a
            // number.
            json_data["identityType"] = identityType.ToString();
            json_data["identityNo"] = identityNo;
            json_data["mobile"] = mobile;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 人脸校验
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="facePhoto"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket ValidateFace(string serverUrl, string pk, string facePhoto, int protocol = 0, int parkId = 0) {
            // facePhoto is passed through unchanged, so any encoding of the image is up to the
            // caller.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.face.validate");
            JObject json_data = new JObject();
            json_data["facePhoto"] = facePhoto;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        #endregion


        #region 摇车位
        /// <summary>
        /// 添加摇摇车位
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="mobile"></param>
        /// <param name="shakeId"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket AddShake(string serverUrl, string pk,
            string mobile,  string shakeId,
            int protocol = 0, int parkId = 0) {
            // Sends mobile with shakeId. ResetShake below sends the same mobile with newShakeId
            // under a different key.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.add");
            JObject json_data = new JObject();
            json_data["mobile"] = mobile;
            json_data["shakeId"] = shakeId;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket ResetShake(string serverUrl, string pk,
            string mobile, string newShakeId,
            int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.shake.reset");
            JObject json_data = new JObject();
            json_data["mobile"] = mobile;
            json_data["newShakeId"] = newShakeId;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 寻车导航
        #region 导航指引图(u3d)
        /// <summary>
        /// 获取所有导航指引图,暂时不返回img属性画面预览图
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetAllNavMapsExcludeImg(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Uses a separate excludeImg command from GetAllNavMaps, and neither method sends
            // Data.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list.excludeImg");
            return Request(requestUrl, pk, null, protocol, parkId);
        }

        /// <summary>
        /// 获取所有导航指引图
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetAllNavMaps(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        /// <summary>
        /// 获取导航指引图详情
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="mapNo"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetNavMapInfo(string serverUrl, string pk, string mapNo, int protocol = 0, int parkId = 0) {
            // mapNo is sent under the lowercase key mapno.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.navMap.info");
            JObject json_data = new JObject();
            json_data["mapno"] = mapNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 寻车寻车
        /// <summary>
        /// 获取所有寻车寻车点
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetAllFindCarFlags(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data, so the whole list of points is asked for at once.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.points");
            return Request(requestUrl, pk, null, protocol, parkId);
        }

        public static ResJsonPacket GetFindCarRouting(string serverUrl, string pk, string findCarID, string licensePlate, int protocol = 0, int parkId = 0) {
            // Uses the same pls.guide.path command as GetFindCarRoutingByBerth. The two differ
            // only in what goes into target: a licence plate here, a berth number there.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            JObject json_data = new JObject();
            json_data["source"] = findCarID;
            json_data["target"] = licensePlate;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 查找区域节点路径
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="srcNo"></param>
        /// <param name="groupName"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetFindGroupRouting(string serverUrl, string pk, string srcNo, string groupName, int protocol = 0, int parkId = 0) {
            // Shares the source and target keys with the car routes but calls the group path
            // command, with a group name as target.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.group.path");
            JObject json_data = new JObject();
            json_data["source"] = srcNo;
            json_data["target"] = groupName;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket GetFindCarRoutingByBerth(string serverUrl, string pk, string findCarID, string berthNo, int protocol = 0, int parkId = 0) {
            // Same body shape as GetFindCarRouting, with berthNo as target.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.guide.path");
            JObject json_data = new JObject();
            json_data["source"] = findCarID;
            json_data["target"] = berthNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #endregion

        #region 车位相关
        /// <summary>
        /// 获取所有车位图
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetAllBerthMapInfos(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data and takes no paging object.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.map.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }

        /// <summary>
        /// 获取所有车位信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetAllBerths(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Uses the same pls.parkLots.get command as GetBerths. When GetBerths gets no filters,
            // the two send identical requests.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parkLots.get");
            return Request(requestUrl, pk, null, protocol, parkId);
        }

        /// <summary>
        /// 获取车位信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="no">车位编号</param>
        /// <param name="name">车位名称</param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetBerths(string serverUrl, string pk, string no, string name, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parkLots.get");
            // json_data starts null and is created only when the first non-empty filter is seen.
            // With both filters empty, Request gets null and the packet has no Data. For example,
            // no = null and name = "B1" gives a body of just {"name":"B1"}.
            JObject json_data = null;
            if (!string.IsNullOrEmpty(no)) {
                if (json_data == null)
                    json_data = new JObject();
                json_data["no"] = no;
            }
            if (!string.IsNullOrEmpty(name)) {
                if (json_data == null)
                    json_data = new JObject();
                json_data["name"] = name;
            }
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 获取区域节点
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="areaNo"></param>
        /// <param name="groupNo"></param>
        /// <param name="groupName"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetBerthGroups(string serverUrl, string pk, string areaNo, string groupNo, string groupName, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklotgroup.get");
            // Uses the same lazy creation as GetBerths, over three filters. Passing only groupNo
            // sends just that key, and passing none sends no Data.
            JObject json_data = null;
            if (!string.IsNullOrEmpty(areaNo)) {
                if (json_data == null)
                    json_data = new JObject();
                json_data["areaNo"] = areaNo;
            }
            if (!string.IsNullOrEmpty(groupNo)) {
                if (json_data == null)
                    json_data = new JObject();
                json_data["groupNo"] = groupNo;
            }
            if (!string.IsNullOrEmpty(groupName)) {
                if (json_data == null)
                    json_data = new JObject();
                json_data["groupName"] = groupName;
            }
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 修改车位状态
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkLotNo"></param>
        /// <param name="status"></param>
        /// <param name="licensePlate"></param>
        /// <param name="updateDate"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket UpdateBerthStatus(string serverUrl, string pk, string parkLotNo, int status, string licensePlate, DateTime updateDate, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.update");
            // status is a number and updateDate goes through DateUtil.Format. licensePlate is
            // always sent, even when null.
            JObject json_data = new JObject();
            json_data["parkLotNo"] = parkLotNo;
            json_data["status"] = status;
            json_data["licensePlate"] = licensePlate;
            json_data["updateDate"] = DateUtil.Format(updateDate);
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket ResetBerthStatus(string serverUrl, string pk, string licensePlate, 
            DateTime updateDate, int protocol = 0, int parkId = 0) {
            // Identifies the berth by licence plate alone, with no lot number, plus the time of
            // the update.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.parklot.status.reset");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            json_data["updateDate"] = DateUtil.Format(updateDate);
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 车位总开关查询
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetBerthTotal(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // The command getstates sits directly under api.aspx, without the dotted prefix the
            // other commands use. No Data is sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/getstates");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion
        #region 车位预约支付相关
        /// <summary>
        /// 读取停车场预约相关配置
        /// </summary>
        public static ResJsonPacket GetBookingConfig(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data. The booking configuration comes back in the reply alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.bookingconfig.get");
            return Request(requestUrl, pk, null, protocol, parkId);
        }

        /// <summary>
        /// 读取某段时间段内手机预约车位情况
        /// </summary>
        public static ResJsonPacket GetBerthOfDays(string serverUrl, string pk, DateTime startDate, int days, int protocol = 0, int parkId = 0) {
            // startDate is sent under the key startTime through DateUtil.Format, and days as a
            // number. The span is given as a start plus a count of days, not as an end date.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.berthofdays.get");
            JObject json_data = new JObject();
            json_data["startTime"] = DateUtil.Format(startDate);
            json_data["days"] = days;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 提交预约下单请求
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="timeInterval">预约区间</param>
        public static ResJsonPacket AddBookingOrder(string serverUrl, string pk, string licensePlate, DateTime startTime, DateTime endTime
            , string timeInterval, string visitReason, int protocol = 0, int parkId = 0) {
            // Delegates to the full overload with validity, needLock and returnBookingController
            // false, and with the controller, person, identity, photo and openId fields null.
            // approvalResult is 1. The request therefore holds the plate, the time window,
            // timeInterval, approvalResult "1", and visitReason when it is non-empty.
            return AddBookingOrder(serverUrl, pk, licensePlate, startTime, endTime, timeInterval, false, null, null, null, null,
  null, null, null, null, false, 1, visitReason, false, protocol, parkId);
        }

        public static ResJsonPacket AddBookingOrder(string serverUrl, string pk, string licensePlate, DateTime startTime, DateTime endTime
            , string timeInterval, bool validity, string controllerNo, string personName, string personTel, string identityType,
            string identityNo, string photo, string photoType, string openId, bool needLock, int approvalResult, string visitReason, bool returnBookingController, int protocol = 0, int parkId = 0) {
            // The plate, the time window and timeInterval are always sent. The flags go as "1"
            // only when true and are otherwise left out, never sent as "0".
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.create");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            json_data["startTime"] = DateUtil.Format(startTime);
            json_data["endTime"] = DateUtil.Format(endTime);
            json_data["timeInterval"] = timeInterval;
            if (validity){
                json_data["validity"] = "1";
            }
            if (!string.IsNullOrEmpty(controllerNo)){
                json_data["controllerNo"] = controllerNo;
            }
            if (!string.IsNullOrEmpty(personName)){
                json_data["personName"] = personName;
            }
            if (!string.IsNullOrEmpty(personTel)){
                json_data["personTel"] = personTel;
            }
            if (!string.IsNullOrEmpty(identityType)){
                json_data["identityType"] = identityType;
            }
            if (!string.IsNullOrEmpty(identityNo)){
                json_data["identityNo"] = identityNo;
            }
            if (!string.IsNullOrEmpty(photo)){
                json_data["photo"] = photo;
            }
            if (!string.IsNullOrEmpty(photoType)){
                json_data["photoType"] = photoType;
            }
            if (!string.IsNullOrEmpty(openId)){
                json_data["openId"] = openId;
            }
            if (needLock){
                json_data["needLock"] = "1";
            }
            if (!string.IsNullOrEmpty(visitReason)) {
                json_data["visitReason"] = visitReason;
            }
            // approvalResult is always present, as text, whatever the other flags are.
            json_data["approvalResult"] = approvalResult.ToString();
            if (returnBookingController) {
                json_data["returnBookingController"] = "1";
            }
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 提交预约下单请求
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="timeInterval">预约区间</param>
        public static ResJsonPacket AddBookingOrderValid(string serverUrl, string pk, string licensePlate, DateTime startTime, DateTime endTime
            , string timeInterval, bool validity, string controllerNo, string personName, string personTel, string identityType,
            string identityNo, string photo, string photoType, string openId, bool needLock, int approvalResult, bool returnBookingController, int protocol = 0, int parkId = 0) {
            // Follows the same body rules as the full AddBookingOrder, except that it has no
            // visitReason. It calls createvalid instead of create.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.createvalid");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            json_data["startTime"] = DateUtil.Format(startTime);
            json_data["endTime"] = DateUtil.Format(endTime);
            json_data["timeInterval"] = timeInterval;
            if (validity) {
                json_data["validity"] = "1";
            }
            if (!string.IsNullOrEmpty(controllerNo)) {
                json_data["controllerNo"] = controllerNo;
            }
            if (!string.IsNullOrEmpty(personName)) {
                json_data["personName"] = personName;
            }
            if (!string.IsNullOrEmpty(personTel)) {
                json_data["personTel"] = personTel;
            }
            if (!string.IsNullOrEmpty(identityType)) {
                json_data["identityType"] = identityType;
            }
            if (!string.IsNullOrEmpty(identityNo)) {
                json_data["identityNo"] = identityNo;
            }
            if (!string.IsNullOrEmpty(photo)) {
                json_data["photo"] = photo;
            }
            if (!string.IsNullOrEmpty(photoType)) {
                json_data["photoType"] = photoType;
            }
            if (!string.IsNullOrEmpty(openId)) {
                json_data["openId"] = openId;
            }
            if (needLock) {
                json_data["needLock"] = "1";
            }
            json_data["approvalResult"] = approvalResult.ToString();
            if (returnBookingController) {
                json_data["returnBookingController"] = "1";
            }
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 取消预约订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket CancelBookingOrder(string serverUrl, string pk, string orderNo, int protocol=0, int parkId=0) {
            // The cancel, approve, agree and reject booking commands all send only orderNo and
            // differ by path alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.cancel");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 审批预约待审批订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket ApproveBookingOrder(string serverUrl, string pk, string orderNo, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.approve");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 确认预约订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket AgreeBookingOrder(string serverUrl, string pk, string orderNo, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.agree");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 拒绝预约订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket RejectBookingOrder(string serverUrl, string pk, string orderNo, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.reject");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 为预约订单支付
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="bookingOrderNo"></param>
        /// <param name="payType"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket OnlinePayBookingFee(string serverUrl, string pk, string bookingOrderNo, int payType, int protocol = 0, int parkId = 0) {
            // bookingOrderNo goes under the general key orderNo, next to payType as a number.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.booking.onlinepay");
            JObject json_data = new JObject();
            json_data["orderNo"] = bookingOrderNo;
            json_data["payType"] = payType;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #region APP相关
        /// <summary>
        /// 获取车辆位于的车位信息
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credential"></param>
        /// <param name="credentialType">车牌类型:0:（现在仅支持按车牌查找）<see cref="TordeNia.os.Util.CarCredentialType"/></param>
        /// <returns></returns>
        public static ResJsonPacket GetCarPositionInfo(string serverUrl, string pk, string credential, int credentialType,int protocol=0,int parkId=0) {
            // The command is chosen from credentialType. The value 0 searches by licence plate
            // with getByLP. Every other value, including 1 or 2, searches with getByNo and sends
            // credential as parkLotName.
            string requestUrl = null;
            JObject json_data = new JObject();
            if (credentialType == 0) {
                requestUrl= HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByLP");
                json_data["licensePlate"] = credential;
            } else {
                requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.car.pos.getByNo");
                json_data["parkLotName"] = credential;
            }

            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 锁车申请
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public static ResJsonPacket LockCar(string serverUrl, string pk, string licensePlate,int protocol=0,int parkId=0) {
            // The four lock commands (request, confirm, cancel, and unlock confirm) each send only
            // licensePlate, and the path chooses the action.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
        /// <summary>
        /// 确认锁车申请
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public static ResJsonPacket ConfirmLockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.confirm");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 取消锁车申请
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public static ResJsonPacket CancelLockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.lockcar.cancel");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 确认解锁申请
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public static ResJsonPacket ConfirmUnlockCar(string serverUrl, string pk, string licensePlate, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.unlockcar.confirm");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #endregion

        #region 卡管理
        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="cardNo"></param>
        /// <param name="cardID"></param>
        /// <param name="numNo"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="funcType"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="status"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId"></param>
        /// <param name="includeQrcode">是否包含二维码内容</param>
        /// <returns></returns>
        public static ResJsonPacket GetParkCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "",
            string funcType = "", string cardMaterial = "", string status = "3", int protocol = 0, int parkId = 0,bool includeQrcode=false) {
            // Every filter defaults to "" and is sent even when empty, except Status, which
            // defaults to "3". IncludeQrcode is written as the lowercase text "true" or "false",
            // not bool.ToString's capitalised form.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.cards.get");
            JObject json_data = new JObject();
            json_data["CardNo"] = cardNo;
            json_data["CardID"] = cardID;
            json_data["NumNo"] = numNo;
            json_data["UserNo"] = userNo;
            json_data["UserName"] = userName;
            json_data["FuncType"] = funcType;
            json_data["CardMaterial"] = cardMaterial;
            json_data["Status"] = status;
            json_data["IncludeQrcode"] = includeQrcode ? "true" : "false";
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 获取门禁卡列表，新版卡管理界面用
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="cardNo"></param>
        /// <param name="cardID"></param>
        /// <param name="numNo"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="funcType"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="status"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId"></param>
        /// <param name="includeQrcode">是否包含二维码内容</param>
        /// <returns></returns>
        public static ResJsonPacket GetAcssCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "",
          string funcType = "", string cardMaterial = "", string status = "3", int protocol = 0, int parkId = 0, bool includeQrcode = false) {
            // Same body as GetParkCards. Only the command prefix differs: acss instead of park.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.cards.get");
            JObject json_data = new JObject();
            json_data["CardNo"] = cardNo;
            json_data["CardID"] = cardID;
            json_data["NumNo"] = numNo;
            json_data["UserNo"] = userNo;
            json_data["UserName"] = userName;
            json_data["FuncType"] = funcType;
            json_data["CardMaterial"] = cardMaterial;
            json_data["Status"] = status;
            json_data["IncludeQrcode"] = includeQrcode ? "true" : "false";
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 获取闸控卡列表，新版卡管理界面用
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="cardNo"></param>
        /// <param name="cardID"></param>
        /// <param name="numNo"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="funcType"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="status"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId"></param>
        /// <param name="includeQrcode">是否包含二维码内容</param>
        /// <returns></returns>
        public static ResJsonPacket GetGateCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "",
          string funcType = "", string cardMaterial = "", string status = "3", int protocol = 0, int parkId = 0, bool includeQrcode = false) {
            // Same body again, sent to gate.cards.get.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/gate.cards.get");
            JObject json_data = new JObject();
            json_data["CardNo"] = cardNo;
            json_data["CardID"] = cardID;
            json_data["NumNo"] = numNo;
            json_data["UserNo"] = userNo;
            json_data["UserName"] = userName;
            json_data["FuncType"] = funcType;
            json_data["CardMaterial"] = cardMaterial;
            json_data["Status"] = status;
            json_data["IncludeQrcode"] = includeQrcode ? "true" : "false";
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 停车场后台v1.5 1610 管理模式新增调用接口查询单独的发卡登记记录列表，
        /// 用onlyIssueCard字段区分是发卡登记还是联合发卡
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="cardNo"></param>
        /// <param name="cardID"></param>
        /// <param name="numNo"></param>
        /// <param name="userNo"></param>
        /// <param name="userName"></param>
        /// <param name="cardMaterial"></param>
        /// <param name="status"></param>
        /// <param name="protocol">通讯协议方式 0:http/https 1:通过平台连接, 默认为http/https</param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetPubCards(string serverUrl, string pk, string cardNo = "", string cardID = "", string numNo = "", string userNo = "", string userName = "",
           string cardMaterial = "", string status = "3", DateTime? issueDateStart=null, 
         DateTime? issueDateEnd=null, string mobile = "", long rowIndex=0, long pageSize=0, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.cards.get");
            // Unlike the three card queries above, each filter is added only when non-empty or
            // set. The default Status "3" is therefore sent unless the caller passes an empty
            // string or null.
            JObject json_data = new JObject();
            if (!string.IsNullOrEmpty(cardNo)) {
                json_data["CardNo"] = cardNo;
            }
            if (!string.IsNullOrEmpty(cardID)) {
                json_data["CardID"] = cardID;
            }
            if (!string.IsNullOrEmpty(numNo)) {
                json_data["NumNo"] = numNo;
            }
            if (!string.IsNullOrEmpty(userNo)) {
                json_data["UserNo"] = userNo;
            }
            if (!string.IsNullOrEmpty(userName)) {
                json_data["UserName"] = userName;
            }
            if (!string.IsNullOrEmpty(cardMaterial)) {
                json_data["CardMaterial"] = cardMaterial;
            }
            if (!string.IsNullOrEmpty(status)) {
                json_data["Status"] = status;
            }
            if (!string.IsNullOrEmpty(mobile)) {
                json_data["Mobile"] = mobile;
            }
            // The issue-date bounds go through DateUtil.Format and only when present, so either
            // end of the range may be left open.
            if (issueDateStart.HasValue) {
                json_data["IssueDateStart"] = DateUtil.Format(issueDateStart.Value);
            }
            if (issueDateEnd.HasValue) {
                json_data["IssueDateEnd"] = DateUtil.Format(issueDateEnd.Value);
            }
            
            JObject queryFormat = null;
            // Paging is optional here. A pageSize of 0 or less sends no paging object and rowIndex
            // is ignored. With rowIndex 20 and pageSize 10, the packet carries rowindex 20 and
            // pagesize 10.
            if (pageSize > 0) {
                queryFormat = new JObject();
                queryFormat["rowindex"] = rowIndex;
                queryFormat["pagesize"] = pageSize;
            }
            return Request(requestUrl, pk, json_data, protocol, parkId,queryFormat);
        }
        #endregion

        #region 商家
        /// <summary>
        /// 商家门户登录
        /// </summary>
        /// <param name="businessID"></param>
        /// <param name="businessPassword"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket BusinessLogin(string serverUrl, string pk, string businessID, string businessPassword, int protocol = 0, int parkId = 0) {
            // The password goes into the body as given, under the key password, and the packet is
            // then signed with pk like every other request.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.login");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            json_data["password"] = businessPassword;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 修改商家密码
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket ChangeBusinessPassword(string serverUrl, string pk,
            string businessID, string oldPassword, string newPassword,
            int protocol = 0, int parkId = 0) {
            // Sends the old and the new password together in one request, under separate keys.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.password.change");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            json_data["oldPassword"] = oldPassword;
            json_data["newPassword"] = newPassword;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 获取商家列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetBusinessList(string serverUrl, string pk, string businessID, int protocol = 0, int parkId = 0) {
            // businessID is always sent, even when null.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.list.get");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 取得商家下的收费Id列表及下的优惠集(用于商家优惠设置)
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetTollDevices(string serverUrl, string pk, string businessID, string tollDevID, int protocol = 0, int parkId = 0) {
            // tollDevID is a string here, while BusinessDiscount and GetDiscounts take an int and
            // convert it to text.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.tollDevices.get");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            json_data["tollDevID"] = tollDevID;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 取得商家收费Id的优惠集(用于优惠操作)
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetDiscountSet(string serverUrl, string pk, string businessID, int protocol = 0, int parkId = 0) {
            // The key is BusinessID with a capital B, unlike the camelCase businessID the other
            // merchant commands send.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.discountset.get");
            JObject json_data = new JObject();
            json_data["BusinessID"] = businessID;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 商家车辆优惠
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="tollDevID"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <param name="freeTimeStart"></param>
        /// <param name="freeTimeEnd"></param>
        /// <param name="recordType">优惠行为的记录类型<see cref="CarCenter.PARKFEE_DISCOUNTCOMMIT_TYPE"/>  ，当前为商家优惠[车辆优惠]</param>
        /// <returns></returns>
        public static ResJsonPacket BusinessDiscount(string serverUrl, string pk,
            string businessID, int tollDevID, int credentialType, string credential, 
            string discountIDs, int protocol = 0, int parkId = 0, string freeTimeStart = null, string freeTimeEnd = null,
            int recordType = 0 ,int operId = 0) {
            // tollDevID and credentialType are converted to text, while recordType and operId stay
            // numbers. freeTimeStart and freeTimeEnd are sent as null when the caller leaves them
            // out. discountIDs is passed through as one string, so any separator between ids is
            // the caller's choice.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.discount");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            json_data["tollDevID"] = tollDevID.ToString();
            json_data["credentialType"] = credentialType.ToString();
            json_data["credential"] = credential;
            json_data["discountIDs"] = discountIDs;
            json_data["freeTimeStart"] = freeTimeStart;
            json_data["freeTimeEnd"] = freeTimeEnd;
            json_data["recordType"] = recordType;
            json_data["operId"] = operId;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 获取某一停车场某一备案号对所有减免的查询结果
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="tollDevID"></param>
        /// <param name="tollID"></param>
        /// <param name="plate"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <param name="dbQueryFormat"></param>
        /// <returns></returns>
        public static ResJsonPacket GetDiscounts(string serverUrl, string pk,
            string businessID, int tollDevID, int tollID, string plate,
            string startTime, string endTime, int protocol = 0, int parkId = 0, DBQueryFormat dbQueryFormat = null) {
            // When a DBQueryFormat is given, its RowIndex becomes rowindex and its MaxRowCount
            // becomes pagesize. Without one, no paging object is sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.discounts.get");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID;
            json_data["tollDevID"] = tollDevID.ToString();
            json_data["tollID"] = tollID.ToString();
            json_data["licensePlate"] = plate; ;
            json_data["start"] = startTime;
            json_data["end"] = endTime;
            JObject queryFormat = null;
            if (dbQueryFormat != null) {
                queryFormat = new JObject();
                queryFormat["rowindex"] = dbQueryFormat.RowIndex;
                queryFormat["pagesize"] = dbQueryFormat.MaxRowCount;
            }
            return Request(requestUrl, pk, json_data, protocol, parkId,queryFormat);
        }
        /// <summary>
        /// 查看优惠统计
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessId"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket DiscountViewTotal(string serverUrl, string pk,
            string businessId, DateTime start, DateTime end, int protocol = 0, int parkId = 0) {
            // start and end are formatted inline with the 24-hour pattern, not through
            // DateUtil.Format, and are sent under startTime and endTime.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.business.discountTotal");
            JObject json_data = new JObject();
            json_data["businessID"] = businessId;
            json_data["startTime"] = start.ToString("yyyy-MM-dd HH:mm:ss");
            json_data["endTime"] = end.ToString("yyyy-MM-dd HH:mm:ss");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 通知接口
        public static ResJsonPacket NoticeSelfFindCarResult(string serverUrl, string pk, int deviceId, string openId, int scanTool, string licensePlate, bool existRndOnCat, int protocol = 0, int parkId = 0) {
            // deviceId is a number and scanTool is text. existRndOnCat becomes "True" or "False"
            // through bool.ToString.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.selfFindCar.notice");
            JObject json_data = new JObject();
            json_data["deviceId"] = deviceId;
            json_data["openId"] = openId;
            json_data["scanTool"] = scanTool.ToString();
            json_data["licensePlate"] = licensePlate;
            json_data["existRndOnCat"] = existRndOnCat.ToString();
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 通知
        public static ResJsonPacket GetParkInInfo(string serverUrl, string pk, string credentialtype, string credential, string starttime, string endtime, int protocol = 0, int parkId = 0) {
            // All four values are strings passed through unchanged, including the time bounds,
            // which are not formatted here.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.info");
            JObject json_data = new JObject();
            json_data["credentialtype"] = credentialtype;
            json_data["credential"] = credential;
            json_data["starttime"] = starttime;
            json_data["endtime"] = endtime;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 免密支付车辆
        public static ResJsonPacket UpdateNopswPayCar(string serverUrl, string pk,
            string plateNumber, int payStatus, int signStatus,
            string plateColor = "", int protocol = 0, int parkId = 0,int payMethod=1) {
            // The plate is sent under the key plateNo. payStatus and signStatus are text, while
            // payMethod, default 1, stays a number. plateColor defaults to "" and is always sent.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.nopswpaycar.update");
            JObject json_data = new JObject();
            json_data["plateNo"] = plateNumber;
            json_data["payStatus"] = payStatus.ToString();
            json_data["signStatus"] = signStatus.ToString();
            json_data["payMethod"] = payMethod;
            json_data["plateColor"] = plateColor;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket GetNopswPayCar(string serverUrl, string pk, string plateNumber, int protocol = 0, int parkId = 0) {
            // Looks the car up by plateNo alone, using the same key as UpdateNopswPayCar.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.nopswpaycarbyplateno.get");
            JObject json_data = new JObject();
            json_data["plateNo"] = plateNumber;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 登录相关
        public static ResJsonPacket GetWorkStationInfos(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data. The workstation list comes back in the reply alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.workstation.get");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion

        #region 云端取得日志
        public static ResJsonPacket GetSystemLog(string serverUrl, string pk, string logType, string workstationNo, string logDirectory, string logDate, int maxSize, int protocol = 0, int parkId = 0, int timeout=20000) {
            // Downloads one log file in pages and rebuilds it locally. maxSize becomes pagesize
            // for every page. The caller's timeout, 20000 ms by default, applies to each request
            // instead of Request's 10000.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.systemlog.get");
            JObject json_data = new JObject();
            json_data["LogType"] = logType;
            json_data["WorkstationNo"] = workstationNo;
            json_data["LogDirectory"] = logDirectory;
            json_data["LogDate"] = logDate;

            // The same queryFormat object is reused. Only its rowindex changes between pages, so
            // pagesize stays maxSize throughout.
            JObject queryFormat = new JObject();
            queryFormat["rowindex"] = 0;
            queryFormat["pagesize"] = maxSize;

            string filePath = null;
            // If the first page fails, its packet is returned as is and nothing is written to
            // disk.
            ResJsonPacket lastResult= Request(requestUrl, pk, json_data, protocol, parkId, queryFormat,timeout);
            if (!lastResult.Status)
                return lastResult;
            // The first page replaces a file with that name left in the log directory from an
            // earlier run; every later page is appended to it.
            filePath = SaveLogFile(lastResult.Data["FileName"].ToString(),lastResult.Data["PageData"].ToString(),false);
            // Total is read as the page count. With a Total of 3, the loop asks for rowindex 1 and
            // 2 after page 0 above, and the file ends up holding the three pages in order. A Total
            // of 1 or less skips the loop.
            if (lastResult.Total > 1) {
                for (int i= 1; i<lastResult.Total; i++) {
                    // From the second page on, the FileName from the first reply is echoed back in
                    // the body, so later pages refer to the same file. Request builds and signs a
                    // new packet on each call, so this added key is signed with the rest.
                    json_data["FileName"] = lastResult.Data["FileName"];
                    queryFormat["rowindex"] = i;
                    // A failed page stops the download and returns that page's packet. Pages
                    // already written stay in the local file.
                    ResJsonPacket tmpResult= Request(requestUrl, pk, json_data, protocol, parkId,queryFormat,timeout);
                    if (tmpResult.Status)
                        filePath = SaveLogFile(lastResult.Data["FileName"].ToString(), tmpResult.Data["PageData"].ToString());
                    else
                        return tmpResult;
                }
            }
            // On success, the first reply is returned with its FileName replaced by the full local
            // path from SaveLogFile, so callers read the saved file from there.
            lastResult.Data["FileName"] = filePath;
            return lastResult;
        }
        #endregion

        #region 优惠劵
        /// <summary>
        /// 发行商家优惠券
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="businessID"></param>
        /// <param name="discountID"></param>
        /// <param name="header"></param>
        /// <param name="remark"></param>
        /// <param name="discountName"></param>
        /// <param name="expireDate"></param>
        /// <param name="issueNum"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <param name="usageCount"></param>
        /// <returns></returns>
        public static ResJsonPacket IssueCoupon(string serverUrl, string pk, int businessID, int discountID,
            string header,string remark, string discountName, DateTime expireDate, int issueNum,
            int protocol = 0, int parkId = 0,int usageCount=1) {
            // businessID, discountID and issueNum are sent as text and expireDate through
            // DateUtil.Format. usageCount, default 1, stays a number.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.issue");
            JObject json_data = new JObject();
            json_data["businessID"] = businessID.ToString();
            json_data["discountID"] = discountID.ToString();
            json_data["header"] = header;
            json_data["remark"] = remark;
            json_data["discountName"] = discountName;
            json_data["expireDate"] = DateUtil.Format(expireDate);
            json_data["issueNum"] = issueNum.ToString();
            json_data["usageCount"] = usageCount;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 获取优惠券列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="barcode"></param>
        /// <param name="businessID"></param>
        /// <param name="discountID"></param>
        /// <param name="rowIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetCoupons(string serverUrl, string pk, string barcode, int businessID, int discountID,
           long rowIndex, int pageSize, int protocol = 0, int parkId = 0) {
            // barcode is always sent, even when null. Paging is always included, unlike
            // GetPubCards, where it is optional.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.get");
            JObject json_data = new JObject();
            json_data["barcode"] = barcode;
            if (businessID > 0)//为0则表示不以此字段作为过滤条件
                json_data["businessID"] = businessID.ToString();
            if (discountID > 0)//为0则表示不以此字段作为过滤条件
                json_data["discountID"] = discountID.ToString();

            JObject queryFormat = new JObject();
            queryFormat["rowindex"] = rowIndex;
            queryFormat["pagesize"] = pageSize;
            return Request(requestUrl, pk, json_data, protocol, parkId, queryFormat);
        }

        /// <summary>
        /// 给车辆增加优惠券
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="credentialType"></param>
        /// <param name="credential"></param>
        /// <param name="barcode"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket AddCoupon4Car(string serverUrl, string pk, int credentialType, string credential, string barcode, string wsNo,
          int protocol = 0, int parkId = 0, int recordType=0,int operId=0) {
            // wsNo is the only optional field and is left out when empty. credentialType is text,
            // while recordType and operId are numbers.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.coupon.add4car");
            JObject json_data = new JObject();
            json_data["credentialType"] = credentialType.ToString();
            json_data["credential"] = credential;
            json_data["barcode"] = barcode;
            json_data["recordType"] = recordType;
            json_data["operId"] = operId;
            if (!string.IsNullOrEmpty(wsNo)) {
                json_data["wsNo"] = wsNo;
            }
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #region 通知界面扫描二维码
        /// <summary>
        /// 通知界面扫码器扫描，1:直接将缴金额voice_announcement/wait_pay_by_recordId,
        /// 2:弹出停车账单,3:车主缴费
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="qrcodeType"></param>
        /// <param name="noticeDeviceId"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket NoticeQrcodeScan(string serverUrl, string pk, int qrcodeType, string noticeDeviceId, int protocol = 0, int parkId = 0) {
            // qrcodeType is converted to text, and noticeDeviceId is passed through as given.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.qrcode.scan.notice");
            JObject json_data = new JObject();
            json_data["qrcodeType"] = qrcodeType.ToString();
            json_data["noticeDeviceId"] = noticeDeviceId;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 停车参数
        public static ResJsonPacket GetParkParams(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data. The parking parameters come back in the reply alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.params.get");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion

        #region 电子发票
        /// <summary>
        /// 电子发票开具的开票信息通知接口
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket NotifyEinvoiceOpenResult(string serverUrl
            , string gfmc
            , string gfnsrsbh
            , string gfdzdh
            , string gfyhmczh
            , string email
            , string mobile
            , string remark
            , string createTime
            , string orderNo
            , string licensePlate
            , string amount
            , string einvoiceCode
            , string einvoiceNumber
            , string url
            , string platformType
            , string account
            , string xfnsrsbh
            , string xfmc
            , string einvoiceType
            , string taxType
            , string taxDiskType
            , string pk,
            int protocol=0,int parkId=0) {
            // Every argument is a string written unchanged under a key of the same name, including
            // amount and createTime, so formatting is the caller's job. pk comes after the invoice
            // fields in this signature, not second as in the other methods, so positional callers
            // must place it there.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.einvoice.open.notice");
            JObject json_data = new JObject();
            json_data["gfmc"] = gfmc;
            json_data["gfnsrsbh"] = gfnsrsbh;
            json_data["gfdzdh"] = gfdzdh;
            json_data["gfyhmczh"] = gfyhmczh;
            json_data["email"] = email;
            json_data["mobile"] = mobile;
            json_data["remark"] = remark;
            json_data["createTime"] = createTime;
            json_data["orderNo"] = orderNo;
            json_data["licensePlate"] = licensePlate;
            json_data["amount"] = amount;
            json_data["einvoiceCode"] = einvoiceCode;
            json_data["einvoiceNumber"] = einvoiceNumber;
            json_data["url"] = url;
            json_data["platformType"] = platformType;
            json_data["account"] = account;
            json_data["xfnsrsbh"] = xfnsrsbh;
            json_data["xfmc"] = xfmc;
            json_data["einvoiceType"] = einvoiceType;
            json_data["taxType"] = taxType;
            json_data["taxDiskType"] = taxDiskType;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        /// <summary>
        /// 通知云平台替开红冲已开具成功，PC端要从这里获取到车主蓝票id后调用PC端红冲API再去开红冲发票
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="orderNo"></param>
        /// <param name="eInvoiceID"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket NotifyEinvoiceOpenResult(string serverUrl,string orderNo,int eInvoiceID , string pk
            ,int protocol = 0,int parkId = 0) {
            // Shares its name with the method above but calls the red.notice command. Overload
            // resolution picks it by its shorter list with an int eInvoiceID, which is sent as a
            // number.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.einvoice.red.notice");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["eInvoiceID"] = eInvoiceID;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #region 请求
        public static ResJsonPacket Request(string requestUrl, string pk, JObject data, int protocol = 0, int parkId=0
            ,JObject queryFormat=null, int timeout=10000) {
            // Builds one packet per call. From and BranchNo are read from configuration each time,
            // the optional paging object is attached, and the body is attached only when it has at
            // least one key. The packet is then signed with pk and sent as compact JSON over one
            // of two transports.
            ReqJsonPacket pack = new ReqJsonPacket();
            pack.From = Config.Get("center.from");
            pack.BranchNo = Config.Get("center.branchNo");
            pack.QueryFormat = queryFormat;
            // A null JObject and an empty one are treated alike. Both leave pack.Data as the new
            // packet had it, so commands without filters send no Data.
            if (data != null) {
                if (data.Count > 0)
                    pack.Data = data;
            }
            // Signs runs after From, BranchNo, QueryFormat and Data are set, so it sees the packet
            // in its final form. Any field set after this line would be set after signing.
            pack.Signs(pk);

            // Formatting.None produces compact JSON with no indentation or line breaks, and this
            // exact text is what either transport sends.
            string resultJSon = pack.ToJObject().ToString(Formatting.None);
            JObject resultData = null;
            // Each call logs the transport choice and the park id at debug level through the root
            // logger.
            Logger.GetRoot().Debug($"protocol:{protocol},parkId:{parkId}");
            // protocol 1 uses the delegate only when one has been assigned. With no delegate, and
            // for any other protocol value such as 0 or 2, the request goes over HTTP to
            // requestUrl. parkId matters only on the delegate path, because the HTTP branch does
            // not use it.
            if (protocol == 1 && ServerCommunicatorReqeust != null) {
                resultData = ServerCommunicatorReqeust(parkId, requestUrl, resultJSon, timeout);
            }
            else {
                // A new DefaultHttpCommunicate is created per call for the target URL and sends
                // the JSON with the same timeout.
                DefaultHttpCommunicate communicator = new DefaultHttpCommunicate(requestUrl);
                resultData = communicator.Send(resultJSon,timeout);
            }

            // Both paths meet here. Whatever JObject the transport returned is handed to
            // ResJsonPacket.Create to build the result.
            return ResJsonPacket.Create(resultData);
        }

        /// <summary>
        /// 保存日志文件到本地
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static string SaveLogFile(string filename,string data,bool append=true) {
            try {
                // PageData arrives as hex text and is decoded to raw bytes before writing, so the
                // file holds the bytes, not the hex.
                byte[] bytes=ExternalBitConverter.GetBytesFromHexStr(data);
                // The target folder is fixed to a log subfolder of the application base directory,
                // resolved to a full path.
                string logDir=Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"));
                // The prefix ends with a separator, so a sibling folder whose name merely starts
                // with log, such as logs2, does not pass the check below.
                string logDirPrefix=logDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // filename comes from the server reply. After combining and normalising, a name
                // like "..\x.log" resolves to the base directory itself, and a rooted name
                // replaces logDir entirely. Either way the result fails the prefix test.
                string filePath=Path.GetFullPath(Path.Combine(logDir, filename));
                // The comparison ignores case. The ArgumentException thrown here is caught below
                // and wrapped, so callers see the outer Exception with this one as its inner
                // exception.
                if (!filePath.StartsWith(logDirPrefix, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("日志文件名无效。", "filename");
                // OpenWrite does not truncate an existing file, so the position is moved to the
                // end first and each appending call adds to what is already there; Create empties it.
                FileStream fs=append ? File.OpenWrite(filePath) : File.Create(filePath);
                fs.Position = fs.Length;
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
                fs.Close();
                return filePath;
            }
            catch(Exception ex) {
                // Any failure, whether from hex decoding, the path check, a missing log folder or
                // file I/O, surfaces as this one exception type, with the cause kept as
                // InnerException.
                throw new Exception("日志文件保存在本地时出错。",ex);
            }
        }
        #endregion

        #region 停车场统计报表
        /// <summary>
        /// 获取日结报表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static ResJsonPacket GetParkChargeReport(string serverUrl, string pk, DateTime date, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.charge.report");
            JObject json_data = new JObject();
            // Only the date part is sent, as yyyy-MM-dd under currentdate, so the time of day in
            // date is dropped.
            json_data["currentdate"] = date.ToString("yyyy-MM-dd");
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }
        /// <summary>
        /// 获取营收简报
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static ResJsonPacket GetParkDayBriefReport(string serverUrl, string pk, DateTime begin, DateTime end, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.daybrief.report");
            JObject json_data = new JObject();
            // begin and end are both reduced to date-only strings, so a range inside a single day
            // sends the same value twice.
            json_data["begindate"] = begin.ToString("yyyy-MM-dd");
            json_data["enddate"] = end.ToString("yyyy-MM-dd");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion
        #region 车位红包
        public static ResJsonPacket GetParkRedenvelopeInfo(string serverUrl, string pk,string orderNo,string billNo, int protocol = 0, int parkId = 0) {
            // orderNo and billNo are both always sent, even when null.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.redenvelope.info");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["billNo"] = billNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket UpdateParkRedenvelopeStatus(string serverUrl, string pk, string orderNo,int status,string openId,
            DateTime createDate,DateTime receiveDate,int protocol=0,int parkId=0) {
            // A receiveDate equal to DateTime.MinValue, the default for DateTime, leaves
            // receivedate out. Any other value is formatted with the 24-hour pattern, as
            // createdate is.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.redenvelope.status");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["status"] = status;
            json_data["openId"] = openId;
            json_data["createdate"] = createDate.ToString("yyyy-MM-dd HH:mm:ss");
            if (receiveDate != DateTime.MinValue)
                json_data["receivedate"] = receiveDate.ToString("yyyy-MM-dd HH:mm:ss");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        public static ResJsonPacket GetParkRedenvelopeUnreceive(string serverUrl,string pk,int protocol=0,int parkId=0) {
            // Sends no Data. The list of envelopes not yet received comes back in the reply alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.redenvelope.unreceive");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion

        public static ResJsonPacket GetUserInfo(string serverUrl, string pk, int credentialType, string credential,int protocol=0,int parkId=0) {
            // CredentialType is converted to text, and both keys are PascalCase.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.user.info.get");
            JObject json_data = new JObject();
            json_data["CredentialType"] = credentialType.ToString();
            json_data["Credential"] = credential;
            return Request(requestUrl, pk, json_data,protocol,parkId);
        }

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetDeptList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data, as GetCompanyList below also does.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.dept.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        /// <summary>
        /// 获取公司列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetCompanyList(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.company.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        /// <summary>
        /// 获取某建筑楼下面的住户列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="buildId"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetCellList(string serverUrl, string pk, string buildId, int protocol = 0, int parkId = 0) {
            // Here the body is built before the URL. The order makes no difference, because
            // neither step depends on the other.
            JObject json_data = new JObject();
            json_data["BuildID"] = buildId;

            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.hrcell.list");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 人脸-下载操作的回调
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket FaceDownloadCallback(string serverUrl, string pk, string controllerNo, bool isCompleted, int total, int doneCount,
            string message, string displayMessage, string doloadStr, int protocol = 0, int parkId = 0) {
            // isCompleted goes in as a JSON boolean, and total and doneCount as numbers, so a run
            // with 120 of 300 items done sends total 300 and doneCount 120. The three message
            // strings are passed through unchanged.
            JObject json_data = new JObject();
            json_data["controllerNo"] = controllerNo;
            json_data["isCompleted"] = isCompleted;
            json_data["total"] = total;
            json_data["doneCount"] = doneCount;
            json_data["message"] = message;
            json_data["displayMessage"] = displayMessage;
            json_data["doloadStr"] = doloadStr;
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.face.resultcallback");
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 云平台停车场推送充电支付订单接口
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="plateNo"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="charingTime"></param>
        /// <param name="stationId"></param>
        /// <param name="stationNo"></param>
        /// <param name="stationName"></param>
        /// <param name="power"></param>
        /// <param name="elecMoney"></param>
        /// <param name="serviceMoney"></param>
        /// <param name="parkOverTime"></param>
        /// <param name="carNums"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket PushQualatiaElcOrder(string serverUrl, string pk, string orderNo, string plateNo, string startTime,
            string endTime, long charingTime, string stationId, string stationNo, string stationName, float power, float elecMoney,
            float serviceMoney, string parkOverTime, string carNums,
            int protocol=0, int parkId = 0) {
            // parkId is written into the body and also passed to Request, where it selects the
            // park on the delegate path. The times are strings passed through unchanged, and
            // charingTime is a long.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.elccharging.push");
            JObject json_data = new JObject();
            json_data["parkId"] = parkId;
            json_data["orderNo"] = orderNo;
            json_data["plateNo"] = plateNo;
            json_data["startTime"] = startTime;
            json_data["endTime"] = endTime;
            json_data["charingTime"] = charingTime;
            json_data["stationId"] = stationId;
            json_data["stationNo"] = stationNo;
            json_data["stationName"] = stationName;
            // power, elecMoney and serviceMoney are floats, so they go out as JSON numbers with
            // float precision, not as N2 money strings.
            json_data["power"] = (float)power;
            json_data["elecMoney"] = (float)elecMoney;
            json_data["serviceMoney"] = (float)serviceMoney;
            json_data["parkOverTime"] = parkOverTime;
            json_data["carNums"] = carNums;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 获取车位指引图
        /// 说明:内部包含缩略图，二进制base64格式，直接用控件加载。但是有时需要压缩文件导致内存消耗很大，
        /// 需要的时候再手动调用图片压缩方法
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetPlsManualImg(string serverUrl, string pk, string parkLotNo, int protocol = 0, int parkId = 0) {
            // Asks for one lot's guide image by parkLotNo. The reply may be large, and it must
            // arrive within the default 10000 ms timeout.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pls.manual.img.get");

            JObject json_data = new JObject();
            json_data["parkLotNo"] = parkLotNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket OpenGate(string serverUrl, string pk, int deviceId, int protocol = 0, int parkId = 0) {
            // deviceId is converted to text under the key deviceID, while NoticeInPark sends the
            // same key as a number.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.gate.open");
            JObject json_data = new JObject();
            json_data["deviceID"] = deviceId.ToString();
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 请求对讲
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket RequestIntercom(string serverUrl, string pk, string controllerNo,string roomId, int protocol = 0, int parkId = 0) {
            // controllerNo and roomId are both passed through as strings. StopIntercom below needs
            // only controllerNo.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.intercom.request");
            JObject json_data = new JObject();
            json_data["controllerNo"] = controllerNo;
            json_data["roomId"] = roomId;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 停止对讲
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="parkId"></param>
        public static ResJsonPacket StopIntercom(string serverUrl, string pk, string controllerNo, int protocol = 0, int parkId = 0) {
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.intercom.stop");
            JObject json_data = new JObject();
            json_data["controllerNo"] = controllerNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        #region 闸机人脸控制
        /// <summary>
        /// 调用此方法检查人脸设备的信息是否是最新的（版本号，图片），如果是最新则返回为null，有变化的话返回图片url，需要下载并保存到设备本地，调用人脸客户端接口进行更新
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        public static ResJsonPacket GetFaceDeviceInfos(string serverUrl, string pk, int protocol = 0, int parkId = 0) {
            // Sends no Data. Any changes come back in the reply alone.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.face.device.list");
            return Request(requestUrl, pk, null, protocol, parkId);
        }
        #endregion

        /// <summary>
        /// 更新脱费支付状态
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="orderNo"></param>
        /// <param name="parkId"></param>
        /// <param name="payTime"></param>
        /// <param name="payType"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        public static ResJsonPacket UpdateParkDodgingTollStatus(string serverUrl, string pk, string orderNo, int parkId, DateTime payTime, int payType, int protocol = 0) {
            // parkId has no default here and comes before payTime, with protocol moved to the end.
            // payTime is assigned as a DateTime, so the JSON library's default ISO 8601 form is
            // sent, not DateUtil.Format's.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.dodgingtoll.update");
            JObject json_data = new JObject();
            json_data["orderNo"] = orderNo;
            json_data["payTime"] = payTime;
            json_data["payType"] = payType;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 获取门列表
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="controllerno"></param>
        /// <param name="doorno"></param>
        /// <param name="doorname"></param>
        /// <param name="roomid"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket GetDoorList(string serverUrl, string pk,
            string controllerno,int doorno,string doorname,int roomid,int protocol=0,int parkId=0) {
            // Each filter is optional: controllerno and doorname are left out when empty, and
            // doorno and roomid when they are 0 or less. A call with null, 0, null, 0 therefore
            // builds an empty JObject, which Request then drops.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.doorSet.list");
            JObject json_data = new JObject();
            if(!string.IsNullOrEmpty(controllerno))
                json_data["controllerno"] = controllerno;
            if (doorno>0)
                json_data["doorno"] = doorno.ToString();
            if(!string.IsNullOrEmpty(doorname))
                json_data["doorname"] = doorname;
            if (roomid>0)
                json_data["roomid"] = roomid.ToString();
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        public static ResJsonPacket OpenDoorDirectly(string serverUrl, string pk, string controllerno, int doorno, string passerNo
            , string plateNo,int protocol=0, int parkId = 0) {
            // controllerno and doorno are always sent, with doorno as text. passerNo and plateNo
            // are added only when non-empty.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/acss.door.open.directly");
            JObject json_data = new JObject();
            json_data["controllerno"] = controllerno;
            json_data["doorno"] = doorno.ToString();
            if (!string.IsNullOrEmpty(passerNo))
            json_data["passerNo"] = passerNo;
            if (!string.IsNullOrEmpty(plateNo))
            json_data["plateNo"] = plateNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }

        /// <summary>
        /// 进入套接服务验证
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="vid"></param>
        /// <param name="pid"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket EncapedTagEpc(string serverUrl, string pk, string vid,string pid, int protocol=0,int parkId=0) {
            // vid and pid are passed through as strings under keys of the same names.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.encapedTagEpc");
            JObject json_data = new JObject();
            json_data["vid"] = vid;
            json_data["pid"] = pid;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #region 停车场微信端, 缴月卡订单
        /// <summary>
        /// 提交微信月卡订单
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="pk"></param>
        /// <param name="name"></param>
        /// <param name="tariffID"></param>
        /// <param name="mobile"></param>
        /// <param name="licensePlate"></param>
        /// <param name="tariffName"></param>
        /// <param name="protocol"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResJsonPacket MonthlyCardOnlinePay(string serverUrl, string pk, string name,int tariffID, string mobile, string licensePlate, string tariffName, int protocol = 0, int parkId = 0) {
            // tariffID stays a number, while the other four fields are strings.
            // GetMonthlyCardOnlinePayList queries the related get command.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.monthlycardonlinepay.create");
            JObject json_data = new JObject();
            json_data["name"] = name;
            json_data["tariffID"] = tariffID;
            json_data["mobile"] = mobile;
            json_data["licensePlate"] = licensePlate;
            json_data["tariffName"] = tariffName;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 车辆临离重显二维码
        public static ResJsonPacket QrcodeReshow(string serverUrl,string pk,string plateNo,int protocol=0,int parkId=0) {
            // Sends the plate under the key plateNo and nothing else.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.qrcode.reshow");
            JObject json_data = new JObject();
            json_data["plateNo"] = plateNo;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 通过车牌获取车辆区域
        public static ResJsonPacket GetParkArea(string serverUrl,string pk,string licensePlate,int protocol=0,int parkId=0) {
            // Sends the plate under licensePlate, the key most plate-based commands here use.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/park.in.area");
            JObject json_data = new JObject();
            json_data["licensePlate"] = licensePlate;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 更新线上账号Token
        public static ResJsonPacket UpdateToken(string serverUrl,string pk,string token, int protocol=0,int parkId=0) {
            // The token is sent in the body and is then signed along with it like any other field.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.token.update");
            JObject json_data = new JObject();
            json_data["token"] = token;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        #region 人脸删除
        // added for 017's ClientCommunicatorDalrobex (a departed person's face taken out of the face library and the devices):
        // the command and field names are not in the tree (pub.face.delete with uuid and type, after pub.face.validate)
        public static ResJsonPacket FaceDelete(string serverUrl, string pk, string uuid, int type, int protocol = 0, int parkId = 0) {
            // uuid is text and type is a number. protocol and parkId are passed through to Request
            // as in the other single-command methods.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.face.delete");
            JObject json_data = new JObject();
            json_data["uuid"] = uuid;
            json_data["type"] = type;
            return Request(requestUrl, pk, json_data, protocol, parkId);
        }
        #endregion

        /// <summary>
        /// 发卡(带通行设置): the form ClientCommunicatorLandedor calls. The pass settings go with the card under
        /// their parameter names (no wire name for them stands in the tree).
        /// </summary>
        public static ResJsonPacket IssueCard(string serverUrl, string pk, string numNo, string funcType, string startDate, string expiryDate,
            int magneticPassType, int passType, int passPrivilege, string passHex) {
            // Builds the same NumNo, FuncType and Park body as the shorter IssueCard and adds the
            // four pass settings inside Park: the three ints as numbers and passHex as given.
            string requestUrl = HttpHelper.CombinePath(serverUrl, "api.aspx/pub.card.add");
            JObject json_data = new JObject();
            json_data["NumNo"] = numNo;
            json_data["FuncType"] = funcType;

            JObject parkJson = new JObject();
            parkJson["StartDate"] = startDate;
            parkJson["ExpiryDate"] = expiryDate;
            parkJson["MagneticPassType"] = magneticPassType;
            parkJson["PassType"] = passType;
            parkJson["PassPrivilege"] = passPrivilege;
            parkJson["PassHex"] = passHex;

            json_data["Park"] = parkJson;
            // protocol and parkId are not passed, so Request's defaults of 0 apply. This form
            // therefore always goes over HTTP, never through the delegate.
            return Request(requestUrl, pk, json_data);
        }
    }
}
