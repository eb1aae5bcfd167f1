/*
 * Client for a parking platform's HTTP services. Each public call builds a JSON body, signs it
 * with the shared password and posts it to a URL whose query string carries the app id, a fresh
 * nonce, the current time and a SHA-1 checksum. The typed ParkIn, ParkOut, Heartbeat, Resend and
 * Reserved calls go through GetResultOBJ, which deserializes the whole reply into a RetModel
 * subtype. The JObject-built calls go through GetResult, which keeps only the data token when code
 * is 0. Base addresses come from SHHQV2Config or ServiceUtil.HttpBaseAddress, and request and
 * reply failures are reported through result codes rather than thrown.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Net;
using Newtonsoft.Json;

namespace tordenia.os.Custom.SHHQV2
{
    public class SHHQV2Business : SHHQV2Service
    {
        /// <summary>
        /// First row for booking files, read from booking.file.startRow. It falls back to 3 when
        /// the key is empty or missing, and also when the value fails to parse, because the parse
        /// error is swallowed; for example "5" gives 5 and "abc" gives 3.
        /// </summary>
        public int StartRow
        {
            get
            {
                int startRow = 3;
                if(!string.IsNullOrEmpty(Config.Get("booking.file.startRow")))
                {
                    try
                    {
                        startRow = int.Parse(Config.Get("booking.file.startRow"));
                    }
                    catch (Exception)
                    {

                    }
                }
                
                return startRow;
            }
        }

        /// <summary>
        /// Signed URL under the second server address plus /service/parking; the typed ParkIn,
        /// ParkOut, Heartbeat, Resend and Reserved calls use it.
        /// </summary>
        private string GetPath(string pathName)
        {
            string path = HttpHelper.CombinePath(Custom.SHHQV2.SHHQV2Config.ServerAddress2, "/service/parking");
            return GetPath(path, pathName);
        } 

        /// <summary>
        /// Signed URL under the main server address plus /service/parkinglot; the JObject-based
        /// download, query, payment and registration calls use it.
        /// </summary>
        private string GetPath3(string pathName)
        {
            string path = HttpHelper.CombinePath(Custom.SHHQV2.SHHQV2Config.ServerAddress, "/service/parkinglot");
            return GetPath(path, pathName);
        }

        /// <summary>
        /// Builds the authenticated query string. A new 32-character hex nonce and the current
        /// timestamp are appended to the password and hashed with SHA-1, and the 20 hash bytes
        /// become 40 lowercase hex characters ("x2" pads each byte, so 0x0a gives "0a"). Only the
        /// checksum, never the password, appears in the URL, and each call yields a different nonce
        /// and checksum.
        /// </summary>
        private string GetPath(string mainUrl, string pathName)
        {
            string nonce = Guid.NewGuid().ToString("N");
            long curTime = DateUtil.GetTimestamp(DateTime.Now);
            string shaStr = SHHQV2Config.Password + nonce + curTime;
            byte[] buffer = Encoding.UTF8.GetBytes(shaStr);
            var data = SHA1.Create().ComputeHash(buffer);
            StringBuilder sb = new StringBuilder();
            foreach (var b in data)
            {
                sb.AppendFormat("{0:x2}", b);
            }
            string checkSum = sb.ToString();
            string path = HttpHelper.CombinePath(mainUrl, pathName);
            return string.Format("{0}?appId={1}&nonce={2}&curTime={3}&checkSum={4}", path, SHHQV2Config.AppId, nonce, curTime, checkSum);
        }

        /// <summary>
        /// Typed request path. It serializes parm (a null parm sends an empty body), signs that
        /// exact string, posts it with a fixed 5000 ms timeout and deserializes the reply into T.
        /// It sets code -1 when the reply body is empty or whitespace, and -5 with the exception
        /// text when anything throws, including a malformed reply. A reply that deserializes to
        /// null yields a fresh T.
        /// </summary>
        private T GetResultOBJ<T, V>(V parm, string url) where T : RetModel, new()
        {
            T r = new T();
            try
            {
                string data = "";

                if (parm != null)
                {
                    data = ObjectFactory.JsonSerialize<V>(parm);
                }
                string sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, data);

                // Frame 1 is the immediate caller, so the logs show names such as ParkIn; this
                // holds only while the public methods call this helper directly.
                StackTrace st = new StackTrace(true);
                var fun = st.GetFrame(1).GetMethod();

                Logger.GetRoot().Info("send ->" + fun.Name +" : "+ data);
                HttpWebResponse resp = CreatePostHttpResponse(url, sign, data, 5000);

                string str = HttpHelper.GetResponseString(resp);

                Logger.GetRoot().Info("recieve -> " + fun.Name + " : " + str);
                if (!String.IsNullOrWhiteSpace(str))
                {
                    r = ObjectFactory.JsonDeserialize<T>(str);
                }
                else
                {
                    r.code = -1;
                    r.message = string.Format("请求结果为空。");
                }
            }
            catch (Exception ex)
            {
                r.code = -5;
                r.message = string.Format("获取结果发生异常->{0}",ex); 
            }

            return r ?? new T();
        }

        /// <summary>
        /// Untyped request path in two phases. The first phase only sends: any exception becomes
        /// ResResult(1, message), and because rt is then non-null the parsing phase is skipped. The
        /// second phase parses the reply as JSON.
        /// </summary>
        private ResResult GetResult(string url, string sign, string data, string functionName, int timeout = 10000)
        {
            ResResult rt = null;
            HttpWebResponse resp = null;
            Logger.GetRoot().Info($"{functionName}url: {url}, data:\r\n{data}");
            try
            {
                resp = CreatePostHttpResponse(url, sign, data, timeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{functionName}时出现错误", ex);
                rt = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"{functionName}时出现错误", ex);
                rt = new ResResult(1, ex.Message);
            }

            try
            {
                if (rt == null)
                {
                    rt = new ResResult();
                    if (resp != null)
                    {
                        string str = HttpHelper.GetResponseString(resp);

                        Logger.GetRoot().Info("返回数据：\r\n" + str);

                        JObject jObj = JObject.Parse(str);
                        // The code is compared as text, so both {"code":0} and {"code":"0"} count
                        // as success, and only the data token is kept.
                        if (jObj != null && jObj["code"] != null && jObj["code"].ToString() == "0")
                        {
                            rt.Success = true;
                            rt.Data = jObj["data"];
                        }
                        else
                        {
                            // A missing code or message, a non-integer code, or a reply that is
                            // not JSON throws in this block. The catch below turns it into ErrCode
                            // 1 with the exception message.
                            rt.ErrCode = int.Parse(jObj["code"].ToString());
                            rt.ErrMsg = jObj["message"].ToString();
                            Logger.GetRoot().Error($"请求失败：{rt.ErrMsg}");
                        }
                    }
                    else
                    {
                        rt.ErrCode = 1;
                        rt.ErrMsg = "服务器未应答，请求失败";
                        Logger.GetRoot().Error(rt.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"无法解析{functionName}的结果", ex);
                rt = new ResResult(1, ex.Message);
            }
            return rt;
        }

        /// <summary>
        /// The signature travels in a "sign" header, not in the body or the URL, and the body is
        /// posted as application/json.
        /// </summary>
        private static HttpWebResponse CreatePostHttpResponse(string posturl, string sign, string postData, int timeout = 10000)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("sign", sign);
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, headers, null);
        }

        /*service_parking_v2.3.4*/
        private readonly string pathLeave = $"/data/parkplot/leave/{SHHQV2Config.ParkID}";
        /// <summary>
        /// Posts an arrival record to the arrive path. Sign() runs before GetResultOBJ serializes
        /// the body, so whatever it sets on param is part of the posted JSON. The path fields are
        /// instance initializers, so ParkID is read once when this object is constructed, and a
        /// later change to SHHQV2Config.ParkID does not reach existing instances.
        /// </summary>
        public RetModel ParkIn(ParkInParam param)
        {
            param.Sign(); 
            
            string data = ObjectFactory.JsonSerialize(param);
            string path = GetPath(pathArrive);
            RetModel res = GetResultOBJ<RetModel, ParkInParam>(param, path);

            return res;
        }
        /*service_parking_v2.3.4*/
        private readonly string pathArrive = $"/data/parkplot/arrive/{SHHQV2Config.ParkID}";
        /// <summary>
        /// Leave counterpart of ParkIn: it signs in the same order and posts to the leave path
        /// built from ParkID.
        /// </summary>
        public RetModel ParkOut(ParkOutParam param)
        {
            param.Sign(); 
            
            string data = ObjectFactory.JsonSerialize(param);
            string path = GetPath(pathLeave);
            RetModel res = GetResultOBJ<RetModel, ParkOutParam>(param, path);
            return res;
        }

        /*service_parking_v2.3.4*/
        private readonly string pathHeartbeat = $"/manage/parkplot/heartbeat/{SHHQV2Config.ParkID}";
        /// <summary>
        /// Sends a heartbeat to the manage path and deserializes the reply into RetModelHeartbeat
        /// rather than the plain RetModel.
        /// </summary>
        public RetModelHeartbeat Heartbeat(HeartbeatParam param)
        {
            param.Sign();
            string data = ObjectFactory.JsonSerialize(param);
            string path = GetPath(pathHeartbeat);
            RetModelHeartbeat res = GetResultOBJ<RetModelHeartbeat, HeartbeatParam>(param, path);
            return res;
        }

        /*service_parking_v2.3.4*/
        private readonly string pathResend = $"/data/resend/{SHHQV2Config.ParkID}";
        /// <summary>
        /// Uses the same sign-then-post order, under /data/resend/{ParkID}.
        /// </summary>
        public RetModel Resend(ResendParam param)
        {
            param.Sign(); 
            string data = ObjectFactory.JsonSerialize(param);
            string path = GetPath(pathResend);
            RetModel res = GetResultOBJ<RetModel, ResendParam>(param, path);
            return res;
        }
        /*service_parking_v2.3.4*/
        private readonly string pathReserved = $"/query/reserved/{SHHQV2Config.ParkID}";
        /// <summary>
        /// Takes no parameters: passing null makes GetResultOBJ post an empty body and sign the
        /// empty string.
        /// </summary>
        public RetModelReserved Reserved()
        {
            string path = GetPath(pathReserved);
            RetModelReserved res = GetResultOBJ<RetModelReserved, object>(null, path);
            return res;
        }

        /*service_payment*/
        private readonly string pathPayresult = $"/data/payresult/{SHHQV2Config.ParkID}";

        /*在线停车预约下载*/
        public ResResult DownloadParkingBook(string parkId, DateTime reserveDate)
        {
            // The checks run in order and return on the first failure, so an empty parkId is
            // reported even when the date is also empty. No request is made in either case.
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (DateUtil.IsEmpty(reserveDate))
            {
                return new ResResult(1, "预约入场日期为空");
            }

            var url = GetPath3($"/download/reserves/{parkId}");
            JObject jObj = new JObject();
            // The reservation date is sent as a millisecond timestamp.
            jObj["reserveDate"] = DateUtil.GetTimestampMs(reserveDate);
            // The signature is computed over this exact compact string, and the same string is
            // posted. Any change to the body after signing would break the match.
            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "在线停车预约下载", SHHQV2Config.DownloadParkingBookTimeout);
        }

        /*停车减免查询*/
        public ResResult GetDiscounts(string parkId, string plateId)
        {
            // Looks up reductions for a single plate; the body holds only plateId and has no
            // dataTime field.
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (string.IsNullOrEmpty(plateId))
            {
                return new ResResult(1, "车牌号码为空");
            }

            var url = GetPath3($"/download/reduces/{parkId}");
            JObject jObj = new JObject();
            jObj["plateId"] = plateId;
            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "停车缴费减免", SHHQV2Config.GetDiscountsTimeout);
        }
        /// <summary>
        /// Wraps GetDiscounts and converts its ResResult with ToJObject2 into compact JSON text.
        /// Validation errors therefore also come back as JSON rather than as exceptions.
        /// </summary>
        public string GetDiscounts4j(string parkId, string plateId)
        {
            ResResult r = GetDiscounts(parkId, plateId);

            var r2 = r.ToJObject2();

            return r2.ToString(Newtonsoft.Json.Formatting.None);
        }


        /*停车缴费信息上传（无感支付）*/
        public ResResult PayNopsw(string parkId, string businessId, string orderId, string plateId, int vehicleType, long arrivedTime, int totalMoney, int reduceMoney, int reduceTime, string reduceCode, int dueMoney, long validityQuoteTime)
        {
            // Only the four id strings are checked. Amounts, times, vehicleType and reduceCode go
            // through as given, and a null reduceCode is written as a JSON null.
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (string.IsNullOrEmpty(businessId))
            {
                return new ResResult(1, "停车业务编号为空");
            }
            else if (string.IsNullOrEmpty(orderId))
            {
                return new ResResult(1, "支付订单号为空");
            }
            else if (string.IsNullOrEmpty(plateId))
            {
                return new ResResult(1, "车牌号码为空");
            }

            var url = GetPath3($"/submit/payment/{parkId}");

            JObject jObj = new JObject(); 
            jObj["businessId"] = businessId;
            jObj["orderId"] = orderId;
            jObj["plateId"] = plateId;
            jObj["vehicleType"] = vehicleType;
            jObj["arrivedTime"] = arrivedTime;
            jObj["totalMoney"] = totalMoney;
            jObj["reduceMoney"] = reduceMoney;
            jObj["reduceTime"] = reduceTime;
            jObj["reduceCode"] = reduceCode;
            jObj["dueMoney"] = dueMoney;
            jObj["validityQuoteTime"] = validityQuoteTime;
            // dataTime is stamped in milliseconds at send time, separate from the caller-supplied
            // arrivedTime and validityQuoteTime.
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "停车缴费信息上传（无感支付）", SHHQV2Config.PayNopswTimeout);
        }
        /// <summary>
        /// Same as PayNopsw, with the result flattened to a compact JSON string through ToJObject2.
        /// </summary>
        public string PayNopsw4j(string parkId, string businessId, string orderId, string plateId, int vehicleType, long arrivedTime, int totalMoney, int reduceMoney, int reduceTime, string reduceCode, int dueMoney, long validityQuoteTime)
        {
            ResResult r = PayNopsw(parkId, businessId, orderId, plateId, vehicleType, arrivedTime, totalMoney, reduceMoney, reduceTime, reduceCode, dueMoney, validityQuoteTime);

            var r2 = r.ToJObject2();

            return r2.ToString(Newtonsoft.Json.Formatting.None);
        }

        /*平台支付结果查询*/
        public ResResult QueryPayResult(string parkId, string businessId, string orderId)
        {
            // Queries one payment by business id and order id; all three ids are required before
            // any request is made.
            if(string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (string.IsNullOrEmpty(businessId))
            {
                return new ResResult(1, "停车业务编号为空");
            }
            else if (string.IsNullOrEmpty(orderId))
            {
                return new ResResult(1, "支付订单号为空");
            }

            var url = GetPath3($"/query/payresult/{parkId}");
            JObject jObj = new JObject();
            jObj["businessId"] = businessId;
            jObj["orderId"] = orderId;
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "平台支付结果查询", SHHQV2Config.QueryPayResultTimeout);
        }
        /// <summary>
        /// Downloads payment results for payDate, sent as a millisecond timestamp, together with
        /// the send-time dataTime. The URL comes from GetPath3, so it sits under the parkinglot
        /// base.
        /// </summary>
        public ResResult DownloadPayResults(string parkId, DateTime payDate)
        {
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (DateUtil.IsEmpty(payDate))
            {
                return new ResResult(1, "下载账单日期为空");
            }

            var url = GetPath3($"/download/payresults/{parkId}");
            JObject jObj = new JObject();
            jObj["payDate"] = DateUtil.GetTimestampMs(payDate);
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "停车缴费对账单下载", SHHQV2Config.DownloadPayResultsTimeout);
        }

        /// <summary>
        /// Same shape as DownloadPayResults, under /download/billinfos, with the date sent as
        /// billDate.
        /// </summary>
        public ResResult DownloadParkingBills(string parkId, DateTime billDate)
        {
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (DateUtil.IsEmpty(billDate))
            {
                return new ResResult(1, "票据日期为空");
            }

            var url = GetPath3($"/download/billinfos/{parkId}");
            JObject jObj = new JObject();
            jObj["billDate"] = DateUtil.GetTimestampMs(billDate);
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "停车票据下载", SHHQV2Config.DownloadParkingBillsTimeout);
        }

        /*通知路径注册*/
        public ResResult RegisterPathUrl(string parkId, int urlType, string urlPath,int leftValidTime)
        {
            // Only parkId and urlPath are checked. urlType and leftValidTime are sent as given, so
            // zero or negative values reach the server unchanged.
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (string.IsNullOrEmpty(urlPath))
            {
                return new ResResult(1, "路径地址为空");
            }

            var url = GetPath3($"/notify/pathurl/{parkId}");
            JObject jObj = new JObject();
            jObj["urlType"] = urlType;
            jObj["url"] = urlPath;
            jObj["leftValidTime"] = leftValidTime;
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "通知路径注册", SHHQV2Config.RegisterPathUrlTimeout);
        }

        /*配置参数查询*/
        public ResResult QueryParams(string parkId)
        {
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }

            // The body carries nothing but dataTime, yet it is signed and posted the same way as
            // the other calls.
            var url = GetPath3($"/download/params/{parkId}");
            JObject jObj = new JObject();
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "配置参数查询", SHHQV2Config.QueryParamsTimeout);
        }

        /*停车缴费信息查询*/
        public ResResult CalcFee(string plateId)
        {
            // Unlike the parkinglot calls, this one goes to ServiceUtil.HttpBaseAddress under
            // api/custom/shhqv2, still with the appId/nonce/checksum query and the sign header.
            // parkingId comes from config, vehicleType is fixed at 1, and the call borrows
            // GetDiscountsTimeout.
            var url = GetPath(ServiceUtil.HttpBaseAddress, "api/custom/shhqv2/charge/calc");
            JObject jObj = new JObject();
            jObj["parkingId"] = SHHQV2Config.ParkID;
            jObj["plateId"] = plateId;
            jObj["vehicleType"] = 1;
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);
            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            var r = GetResult(url, sign, jData, "停车缴费信息查询", SHHQV2Config.GetDiscountsTimeout);

            // When a data token came back, it is copied into ErrMsg as compact JSON, so callers
            // reading only ErrMsg still get the payload. When Data is null, ErrMsg keeps whatever
            // error text GetResult set.
            if (r.Data != null)
                r.ErrMsg = r.Data.ToString(Formatting.None);

            return r;
        }

        /*平台成功支付记录通知*/
        public ResResult CommitFee(string businessId, string orderId, string plateId, int vehicleType, int payMoney, int payStatus, int payType, DateTime payTime)
        {
            // Reports a payment to the same base as CalcFee. payTime is converted to milliseconds
            // and dataTime is the send time. No argument is checked, so empty ids go out as empty
            // strings.
            var url = GetPath(ServiceUtil.HttpBaseAddress, "api/custom/shhqv2/charge/pay");
            JObject jObj = new JObject();
            jObj["parkingId"] = SHHQV2Config.ParkID;
            jObj["businessId"] = businessId;
            jObj["orderId"] = orderId;
            jObj["plateId"] = plateId;
            jObj["vehicleType"] = vehicleType;
            jObj["payMoney"] = payMoney;
            jObj["payStatus"] = payStatus;
            jObj["payType"] = payType;
            jObj["payTime"] = DateUtil.GetTimestampMs(payTime);
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);
            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            // Like CalcFee, OpenInvoice and SearchCar, this call uses GetDiscountsTimeout rather
            // than a timeout of its own.
            var r = GetResult(url, sign, jData, "平台成功支付记录通知", SHHQV2Config.GetDiscountsTimeout);

            if (r.Data != null)
                r.ErrMsg = r.Data.ToString(Formatting.None);

            return r;
        }

        /*发票开具请求*/
        public ResResult OpenInvoice(string plateId, int vehicleType)
        {
            // Invoice request for a plate and vehicle type. It follows the CalcFee pattern,
            // including copying the payload into ErrMsg.
            var url = GetPath(ServiceUtil.HttpBaseAddress, "api/custom/shhqv2/invoice/open");
            JObject jObj = new JObject();
            jObj["parkingId"] = SHHQV2Config.ParkID;
            jObj["plateId"] = plateId;
            jObj["vehicleType"] = vehicleType;
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);
            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            var r = GetResult(url, sign, jData, "发票开具请求", SHHQV2Config.GetDiscountsTimeout);

            if (r.Data != null)
                r.ErrMsg = r.Data.ToString(Formatting.None);

            return r;
        }

        /*场内寻车*/
        public ResResult SearchCar(string plateId)
        {
            // Vehicle lookup by plate with the same shape as CalcFee; a null plateId is sent as a
            // JSON null rather than rejected.
            var url = GetPath(ServiceUtil.HttpBaseAddress, "api/custom/shhqv2/car/search");
            JObject jObj = new JObject();
            jObj["parkingId"] = SHHQV2Config.ParkID;
            jObj["plateId"] = plateId;
            jObj["dataTime"] = DateUtil.CreateTimestampMs();

            string jData = jObj.ToString(Formatting.None);
            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            var r = GetResult(url, sign, jData, "场内寻车", SHHQV2Config.GetDiscountsTimeout);

            if (r.Data != null)
                r.ErrMsg = r.Data.ToString(Formatting.None);

            return r;
        }

        //停车错峰信息下载
        public ResResult DownloadStaggerInfos(string parkId,DateTime queryDate)
        {
            // Checks parkId, then queryDate. Unlike most parkinglot calls, the body has no
            // dataTime, only queryDate in milliseconds.
            if (string.IsNullOrEmpty(parkId))
            {
                return new ResResult(1, "场库编号为空");
            }
            else if (DateUtil.IsEmpty(queryDate))
            {
                return new ResResult(1, "查询时间为空");
            }
            var url = GetPath3($"/download/stagger/{parkId}");
            JObject jObj = new JObject();
            jObj["queryDate"] = DateUtil.GetTimestampMs(queryDate);
            string jData = jObj.ToString(Formatting.None);

            var sign = LORRADORUtil.GenerateSign(SHHQV2Config.Password, jData);

            return GetResult(url, sign, jData, "停车错峰信息下载", SHHQV2Config.DownloadStaggerInfosTimeout);
        }
    }
}
