/*
 * Client calls to the parking service for fee lookup, balance-payment notice, fee calculation,
 * real-time vehicle notifications and member billing. Every request method builds its parameters
 * from a configured address plus HttpHelper's shared parameters, sends a GET or POST with its own
 * timeout from CyveLiaConfig, and then reads the body in a second stage. A transport failure sets
 * an error result, and the second stage reads the response only when no error was set, so the
 * caller gets a result object or JSON text instead of the caught exceptions. The 4j methods and
 * the OperateInfo overloads all funnel into the private string-based methods.
 */
using System;
using System.Net;
using tordenia.os.Custom.CyveLia.Operator;
using tordenia.os.Util;

namespace tordenia.os.Custom.CyveLia.Deal
{
    public class DealBusiness : DealService
    {
        #region 1.1	查询停车时长和相应费用

        /// <summary>
        /// 查询停车时长和相应费用
        /// </summary>
        /// <param name="merchantId">商户ID，停车场ID</param>
        /// <param name="carLicense">车牌号</param>
        /// <param name="outTime">出场时间，单位秒，-1表示使用系统生成的当前时间</param>
        public WSResult GetParkingFee(string merchantId, string carLicense, int outTime)
        {
            string address = Config.Get("cyvelia.getParkingFee.address");
            // outTime is sent as given, so -1 reaches the server unchanged and asks it to use its
            // own current time.
            address = string.Format("{0}?{1}&merchantId={2}&carLicense={3}&outTime={4}", address, HttpHelper.GetHttpGetParams(), merchantId, carLicense, outTime);
            HttpWebResponse response = null;
            GetParkingFeeInfoResult wsResult = null;
            Logger.GetRoot().Debug("params:\r\n" + address);
            try
            {
                response = HttpHelper.CreateGetHttpResponse(address, CyveLiaConfig.GetParkingFeeTimeout, null, null);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("无法获取停车时长和相应费用", e);
                wsResult = new GetParkingFeeInfoResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法获取停车时长和相应费用", e);
                wsResult = new GetParkingFeeInfoResult(1, "无法获取停车时长和相应费用");
            }

            try
            {
                // wsResult is null only when the GET returned a response, so the body is read only
                // on that path.
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    wsResult = ObjectFactory.JsonDeserialize<GetParkingFeeInfoResult>(result);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析停车时长和相应费用", e);
                wsResult = new GetParkingFeeInfoResult(2, "无法解析停车时长和相应费用");
            }
            
            return wsResult;
        }

        #endregion

        #region 1.2	余额支付成功通知

        #region 1.2.1 	余额支付成功通知

        private WSResult PaySuccess(string merchantId, string carLicense, string amount, string operateInfo, int isFree, string freeReason)
        {
            // When isFree is 1, a null or empty freeReason returns code 10 before any network
            // call; any other isFree value skips this check.
            if (isFree == 1)
            {
                if (string.IsNullOrEmpty(freeReason))
                {
                    return new WSResult(10, "请填写免费放行原因");
                }
            }
            WSResult wsResult = null;
            HttpWebResponse response = null;
            string address = Config.Get("cyvelia.paySuccess.address");
            // operateInfo and freeReason are URL-encoded with Config.DefaultEncoding so JSON or
            // text containing '&' or '=' stays a single value; the ids and amount are inserted
            // raw.
            string param = string.Format("{0}&merchantId={1}&carLicense={2}&amount={3}&operateInfo={4}&isFree={5}&freeReason={6}", HttpHelper.GetHttpPostParams(), merchantId, carLicense, amount, HttpHelper.UrlEncode(operateInfo, Config.DefaultEncoding), isFree, HttpHelper.UrlEncode(freeReason, Config.DefaultEncoding));
            Logger.GetRoot().Debug("params:\r\n" + param);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(address, param, CyveLiaConfig.PaySuccessTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("现金支付余额成功通知失败", e);
                wsResult = new WSResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("现金支付余额成功通知失败", e);
                wsResult = new WSResult(89, "现金支付余额成功通知失败");
            }

            try
            {
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    wsResult = ObjectFactory.JsonDeserialize<WSResult>(result);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析现金支付余额成功通知的结果", e);
                wsResult = new WSResult(90, "无法解析现金支付余额成功通知的结果");
            }
            
            return wsResult;
        }
        #endregion

        public string PaySuccess4j(string merchantId, string carLicense, string amount, string operateInfo, int isFree, string freeReason)
        {
            // Returns the result as JSON text, including the locally built error results such as
            // code 10.
            WSResult wsResult = this.PaySuccess(merchantId, carLicense, amount, operateInfo, isFree, freeReason);
            string result = ObjectFactory.JsonSerialize<WSResult>(wsResult);
            return result;
        }

        public WSResult PaySuccess(string merchantId, string carLicense, string amount, OperateInfo operateInfo, int isFree, string freeReason)
        {
            // The object is first serialized to JSON and then URL-encoded by the string overload,
            // so the whole OperateInfo travels as one parameter.
            string operateInfoStr = ObjectFactory.JsonSerialize<OperateInfo>(operateInfo);
            return PaySuccess(merchantId, carLicense, amount, operateInfoStr, isFree, freeReason);
        }
        #endregion

        #region 1.3	查询缴纳金额

        #region 1.3.1	请求参数  & 1.3.2	返回格式 & 1.3.3	返回结果
        private WSResult CalcPayLocal(string merchantId, string carLicense, string offsetTime, string offsetMoney, string uniqueConsumeId, int num, string remark, int carSize, int confirm, string operateInfo, int inTime, int outTime, int device)
        {
            // Typed as GetParkingFeeInfoResult on every path so CalcPayLocal4j can cast it; codes
            // are 1 for WebException, 2 for other transport errors and 3 for parse failures.
            GetParkingFeeInfoResult wsResult = null;
            HttpWebResponse response = null;
            string address = Config.Get("cyvelia.calcPayLocal.address");
            // Only remark and operateInfo are URL-encoded; the offsets, ids and integer fields are
            // inserted raw.
            string param = string.Format("{0}&merchantId={1}&carLicense={2}&offsetTime={3}&offsetMoney={4}&uniqueConsumeId={5}&num={6}&remark={7}&carSize={8}&confirm={9}&operateInfo={10}&inTime={11}&outTime={12}&device={13}", HttpHelper.GetHttpPostParams(), merchantId, carLicense, offsetTime, offsetMoney, uniqueConsumeId, num, HttpHelper.UrlEncode(remark, Config.DefaultEncoding), carSize, confirm, HttpHelper.UrlEncode(operateInfo, Config.DefaultEncoding), inTime, outTime, device);
            Logger.GetRoot().Debug("params:\r\n" + param);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(address, param, CyveLiaConfig.CalcPayLocalTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("无法实时计算获取需要缴费余额信息", e);
                wsResult = new GetParkingFeeInfoResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法实时计算获取需要缴费余额信息", e);
                wsResult = new GetParkingFeeInfoResult(2, "无法实时计算获取需要缴费余额信息");
            }

            try
            {
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    wsResult = ObjectFactory.JsonDeserialize<GetParkingFeeInfoResult>(result);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析实时计算获取需要缴费余额信息的结果", e);
                wsResult = new GetParkingFeeInfoResult(3, "无法解析实时计算获取需要缴费余额信息的结果");
            }
            
            return wsResult;

        }
        #endregion

        public string CalcPayLocal4j(string merchantId, string carLicense, string offsetTime, string offsetMoney, string uniqueConsumeId, int num, string remark, int carSize, int confirm, string operateInfo, int inTime, int outTime, int device)
        {
            WSResult wsResult = this.CalcPayLocal(merchantId, carLicense, offsetTime, offsetMoney, uniqueConsumeId, num, remark, carSize, confirm, operateInfo, inTime, outTime, device);
            // The cast holds because the private CalcPayLocal assigns only GetParkingFeeInfoResult
            // values, and a null result also casts without error.
            string result = ObjectFactory.JsonSerialize<GetParkingFeeInfoResult>((GetParkingFeeInfoResult)wsResult);

            return result;
        }

        public WSResult CalcPayLocal(string merchantId, string carLicense, string offsetTime, string offsetMoney, string uniqueConsumeId, int num, string remark, int carSize, int confirm, OperateInfo operateInfo, int inTime, int outTime, int device)
        {
            string operateInfoStr = ObjectFactory.JsonSerialize<OperateInfo>(operateInfo);
            return this.CalcPayLocal(merchantId, carLicense, offsetTime, offsetMoney, uniqueConsumeId, num, remark, carSize, confirm, operateInfoStr, inTime, outTime, device);
        }
        #endregion

        #region 1.4	通知接口，通知停车厂车辆实时状态信息
        /// <summary>
        /// 通知停车厂车辆实时状态
        /// </summary>
        /// <param name="type">类型（1：车辆到达,2：车辆支付离开,3：车辆超时支付离开,4：车辆出口处理,5：自助充值）</param>
        /// <param name="data">JSON数据对象的车辆实时信息</param>
        /// <returns></returns>
        public string Notifications(int type, string data)
        {
            WSResult wsResult = null;
            HttpWebResponse response = null;
            string address = Config.Get("cyvelia.notifications.address");
            // data is URL-encoded with the configured encoding, so JSON containing '&' or '+'
            // reaches the server intact.
            string param = string.Format("{0}&type={1}&data={2}", HttpHelper.GetHttpPostParams(), type, HttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("params:\r\n" + param);
            try
            {
                response = HttpHelper.CreatePostHttpResponse(address, param, CyveLiaConfig.NotificationsTimeout);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("实时信息通知失败", e);
                wsResult = new WSResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("实时信息通知失败", e);
                wsResult = new WSResult(87, "实时信息通知失败");
            }

            try
            {
                // On success the raw body is returned unparsed, so the server's reply reaches the
                // caller verbatim; only the local errors (1, 87, 88) are serialized from a
                // WSResult.
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析实时信息通知的结果", e);
                wsResult = new WSResult(88, "无法解析实时信息通知的结果");
            }
            
            return ObjectFactory.JsonSerialize<WSResult>(wsResult);
        }
        #endregion                

        #region 1.5 车辆会员计费请求


        /// <summary>
        /// 车辆会员计费请求
        /// </summary>
        /// <param name="carLicense">车牌号</param>
        /// <param name="merchantId">商户ID</param>
        /// <param name="isContainFee">是否包含计费，1为包含</param>
        /// <param name="outTime">出场时间，单位秒，-1表示使用系统生成的当前时间</param>
        /// <param name="inTime">进场时间，单位秒，-1表示采用停车系统查询的停车时常</param>
        /// <param name="device">设备和类型,格式为{设备编号}_{出入口类型}(在场:1入口,2出口;离场:3出口)，完整信息可通过API接口获取（如1_1表示 1号出入口的入口设备）</param>
        /// <returns></returns>
        public string CarMember(string carLicense, string merchantId, int isContainFee, int outTime, int inTime, int device)
        {
            WSResult wsResult = null;
            HttpWebResponse response = null;
            string address = Config.Get("cyvelia.carMember.address");
            address = string.Format("{0}?{1}&carLicense={2}&merchantId={3}&isContainFee={4}&outTime={5}&inTime={6}&device={7}", address, HttpHelper.GetHttpGetParams(), carLicense, merchantId,isContainFee,outTime,inTime,device);
            Logger.GetRoot().Debug("params:\r\n" + address);
            try
            {
                // Same two-stage pattern as GetParkingFee, but with its own timeout and error
                // codes 1, 85 and 86.
                response = HttpHelper.CreateGetHttpResponse(address, CyveLiaConfig.CarMemberTimeout, null, null);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("无法查询会员停车信息", e);
                wsResult = new WSResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法查询会员停车信息", e);
                wsResult = new WSResult(85, "查询会员停车信息失败");
            }

            try
            {
                // As in Notifications, a successful reply is returned as raw text rather than
                // parsed.
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析查询结果", e);
                wsResult = new GetParkingFeeInfoResult(86, "无法解析查询结果");
            }
            
            return ObjectFactory.JsonSerialize<WSResult>(wsResult);
        }
        #endregion
    }
}
