/*
 * Calls an external parking service and hands the outcome back as JSON text or as response
 * objects. ProcParkingFee and CancelParkingFee send a request serialized with Newtonsoft through a
 * SOAP client created on each call. GetCardParktime, CheckCarRule and AddAfterPayOrder post to
 * addresses read from Config. Failures while sending or reading are caught, logged and turned into
 * a response object carrying an error code and message. The HTTP methods work in two steps: a null
 * result after the first try means the post succeeded, and only then is the response read and
 * parsed.
 */
using System;
using System.Linq;
using System.Net;
using TordeNia.Common.Data;
using TordeNia.Common.Extensions;
using tordenia.os.Util;
using ALROREN.Pub.TelneVia.InOut;
using Newtonsoft.Json;
using ALROREN.Center.WSProxy.TelneViaWebService;

namespace ALROREN.Pub.TelneVia
{
    public class TelneViaBusiness: TelneViaService
    {
        /// <summary>
        /// 停车缴费
        /// </summary>
        public string ProcParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr, string inputFlag,
            string glideNo, string siteNo, int dayTime, int nightTime, string daySum, string nightSum)
        {
            string result = null;
            // The client is constructed outside the try, so an exception from its construction
            // reaches the caller instead of becoming an error reply.
            parkingPortTypeClient client = new parkingPortTypeClient("parkingHttpSoap11Endpoint");
            ProcParkingFeeReq req = new ProcParkingFeeReq()
            {
                CommType = commType,
                PayNo = payNo,
                CarNo = carNo,
                CompanyNo = companyNo,
                InputStr = inputStr,
                InputFlag = inputFlag,
                GlideNo = glideNo,
                SiteNo = siteNo,
                DayTime = Convert.ToString(dayTime),
                NightTime = Convert.ToString(nightTime),
                DaySum = daySum,
                NightSum = nightSum
            };
            try
            {
                string parms = JsonConvert.SerializeObject(req);
                Logger.GetRoot().Debug("停车缴费请求数据：\r\n" + parms);
                // The service reply is returned exactly as received, without being parsed or
                // checked.
                string fee = client.ProcParkingFee(parms);
                Logger.GetRoot().Debug("停车缴费返回数据：\r\n" + fee);
                result = fee;
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("请求停车缴费失败", err);
                // On any failure inside the try the caller still gets JSON: a BaseRes with code 2
                // and the exception message, serialized with ObjectFactory rather than
                // JsonConvert.
                BaseRes msg = new BaseRes("2", err.Message);
                result = ObjectFactory.JsonSerialize<BaseRes>(msg);
            }
            return result;
        }

        /// <summary>
        /// 停车时间缴费冲正
        /// </summary>
        public string CancelParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr, string glideNo, string siteNo)
        {
            string result = null;
            parkingPortTypeClient client = new parkingPortTypeClient("parkingHttpSoap11Endpoint");
            CancelParkingFeeReq req = new CancelParkingFeeReq()
            {
                CommType = commType,
                PayNo = payNo,
                CarNo = carNo,
                CompanyNo = companyNo,
                InputStr = inputStr,
                GlideNo = glideNo,
                SiteNo = siteNo
            };
            try
            {
                string parms = JsonConvert.SerializeObject(req);
                Logger.GetRoot().Debug("停车时间缴费冲正请求数据：\r\n" + parms);
                // As in ProcParkingFee, the raw reply is returned on success, and a code 2 BaseRes
                // on failure.
                string reply = client.CancelParkingFee(parms);
                Logger.GetRoot().Debug("停车时间缴费冲正返回数据：\r\n" + reply);
                result = reply;
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("请求停车时间缴费冲正失败", err);
                BaseRes msg = new BaseRes("2", err.Message);
                result = ObjectFactory.JsonSerialize<BaseRes>(msg);
            }
            return result;
        }

        /// <summary>
        /// 获取停车卡的停车时间
        /// </summary>
        public string GetCardParktime(string from, string cardNo)
        {
            // Starts empty and is later replaced either by the response text or by a serialized
            // error object.
            string result = "";
            GetCardParktimeRes res = null;
            // The JSON body is assembled by hand, with the two arguments inserted as given.
            string pramaters = "{\"from\":\"" + from + "\",\"cardNo\":\"" + cardNo + "\"}";
            HttpWebResponse hwr = null;
            try
            {
                string url = Config.Get("telneVia.getCardParktime.address");
                string paraStr = string.Format("{0}", HttpHelper.GetHttpPostParamsForGetCardParktime());
                Logger.GetRoot().Debug("parms:\r\n" + paraStr);
                Logger.GetRoot().Debug("content:\r\n" + pramaters);
                // Uses its own timeout, GetCardParktimeDataTimeout, rather than the ParkTimeout
                // used by the other HTTP calls.
                hwr = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, pramaters, TelneViaConfig.GetCardParktimeDataTimeout, "application/x-www-form-urlencoded", null);

            }
            catch (WebException err)
            {
                Logger.GetRoot().Error("无法查询停车时间", err);
                // The error codes tell the stages apart: 1 for a WebException while posting, 2 for
                // any other posting failure, and 3 when the response cannot be read.
                res = new GetCardParktimeRes("1", err.Message);

            }
            catch (Exception err)
            {

                Logger.GetRoot().Error("无法查询停车时间", err);
                res = new GetCardParktimeRes("2", "无法查询停车时间");
            }

            try
            {
                // A null res here means the post succeeded, so only then is the response body
                // read.
                if (res == null)
                {
                    result = tordenia.os.Util.HttpHelper.GetResponseString(hwr);
                    Logger.GetRoot().Debug("查询停车时间返回数据：\r\n" + result);

                }

            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法解析查询停车时间的结果", err);
                res = new GetCardParktimeRes("3", "无法解析查询停车时间的结果");

            }
            // An error object takes precedence over the response text, so the return value is
            // either the raw body or a serialized GetCardParktimeRes.
            if (res != null)
            {
                result = ObjectFactory.JsonSerialize<GetCardParktimeRes>(res);

            }

            return result;
        }

        /// <summary>
        /// 检查车辆权限
        /// </summary>
        public string CheckCarRule4J(string carNo, string passTime, string flag)
        {
            // Serializes the typed result of CheckCarRule into JSON for callers that work with
            // strings.
            CheckCarRuleRes res = CheckCarRule(carNo, passTime, flag);
            return ObjectFactory.JsonSerialize<CheckCarRuleRes>(res);
        }

        /// <summary>
        /// 检查车辆权限
        /// </summary>
        public CheckCarRuleRes CheckCarRule(string carNo, string passTime, string flag)
        {
            CheckCarRuleRes result = null;
            // The company number and key are read from configuration and passed to the request
            // constructor.
            CheckCarRuleReq req = new CheckCarRuleReq(Config.Get("telnevia.park.companyNo"), Config.Get("telnevia.park.companyKey"));
            req.CarNo = carNo;
            // These ToString calls run outside both try blocks, so a null passTime or flag throws
            // to the caller before anything is sent.
            req.PassTime = passTime.ToString();
            req.Flag = flag.ToString();
            // Sign runs after every field is assigned and before serialization, so a field set
            // after this call would not be seen by Sign.
            req.Sign();
            string parms = ObjectFactory.JsonSerialize<CheckCarRuleReq>(req);

            HttpWebResponse hwr = null;
            try
            {
                // The configured base address and the method name are joined by plain
                // concatenation, so the address must already end where checkCarRule is to follow.
                string url = Config.Get("telnevia.park.address") + "checkCarRule";
                Logger.GetRoot().Debug("检查车辆权限请求:\r\n" + parms);
                hwr = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, parms, TelneViaConfig.ParkTimeout, "application/x-www-form-urlencoded", null);
            }
            catch (WebException err)
            {
                Logger.GetRoot().Error("无法检查车辆权限", err);
                // Both catch branches give code 0 with the exception message, so callers cannot
                // tell a network error from another failure by the code.
                result = new CheckCarRuleRes(0, err.Message);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法检查车辆权限", err);
                result = new CheckCarRuleRes(0, err.Message);
            }
            try
            {
                // Runs only when posting produced no error object; the body is logged and then
                // deserialized into CheckCarRuleRes.
                if (result == null)
                {
                    string resultStr = tordenia.os.Util.HttpHelper.GetResponseString(hwr);
                    Logger.GetRoot().Debug("检查车辆权限结果：\r\n" + resultStr);
                    result = ObjectFactory.JsonDeserialize<CheckCarRuleRes>(resultStr);

                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法解析检查车辆权限的结果", err);
                // A read or deserialization failure also gives code 0, but with a fixed message
                // instead of the exception text.
                result = new CheckCarRuleRes(0, "无法解析检查车辆权限的结果");
            }

            return result;
        }

        /// <summary>
        /// 新增“先行后付”订单
        /// </summary>
        public string AddAfterPayOrder4J(string carNo, string dayTime, string nightTime, string daySum, string nightSum, string entertime, string outtime)
        {
            AddAfterPayOrderRes res = AddAfterPayOrder(carNo, dayTime, nightTime, daySum, nightSum, entertime, outtime);
            return ObjectFactory.JsonSerialize<AddAfterPayOrderRes>(res);
        }

        /// <summary>
        /// 新增“先行后付”订单
        /// </summary>
        public AddAfterPayOrderRes AddAfterPayOrder(string carNo, string dayTime, string nightTime, string daySum, string nightSum, string entertime, string outtime)
        {
            AddAfterPayOrderRes result = null;
            // Built the same way as in CheckCarRule: configured credentials, then the fields, then
            // Sign, then serialization. Only the fields and the method name in the URL differ.
            AddAfterPayOrderReq req = new AddAfterPayOrderReq(Config.Get("telnevia.park.companyNo"), Config.Get("telnevia.park.companyKey"));
            req.CarNo = carNo;
            // ToString on a string returns the same text, but a null argument throws here, before
            // the post is attempted.
            req.DayTime = dayTime.ToString();
            req.NightTime = nightTime.ToString();
            req.DaySum = daySum.ToString();
            req.NightSum = nightSum.ToString();
            req.EnterTime = entertime.ToString();
            req.OutTime = outtime.ToString();
            req.Sign();
            string parms = ObjectFactory.JsonSerialize<AddAfterPayOrderReq>(req);

            HttpWebResponse hwr = null;
            try
            {
                string url = Config.Get("telnevia.park.address") + "addAfterPayOrder";
                Logger.GetRoot().Debug("新增“先行后付”订单请求:\r\n" + parms);
                hwr = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, parms, TelneViaConfig.ParkTimeout, "application/x-www-form-urlencoded", null);
            }
            catch (WebException err)
            {
                Logger.GetRoot().Error("无法新增“先行后付”订单", err);
                result = new AddAfterPayOrderRes(0, err.Message);
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法新增“先行后付”订单", err);
                result = new AddAfterPayOrderRes(0, err.Message);
            }
            // Same two-step pattern: the response is read and parsed only when posting produced no
            // error object, and any failure at this stage gives code 0.
            try
            {
                if (result == null)
                {
                    string resultStr = tordenia.os.Util.HttpHelper.GetResponseString(hwr);
                    Logger.GetRoot().Debug("新增“先行后付”订单结果：\r\n" + resultStr);
                    result = ObjectFactory.JsonDeserialize<AddAfterPayOrderRes>(resultStr);
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("无法解析新增“先行后付”订单的结果", err);
                result = new AddAfterPayOrderRes(0, "无法解析新增“先行后付”订单的结果");
            }

            return result;
        }
    }
}
