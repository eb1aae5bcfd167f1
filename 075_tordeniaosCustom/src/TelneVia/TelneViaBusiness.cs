/*
 * Calls an external parking-fee system on behalf of the park. ProcParkingFee and CancelParkingFee
 * copy their arguments into a request object, serialize it to JSON and pass that text to a SOAP
 * operation. They use a client created on each call from the parkingHttpSoap11Endpoint
 * configuration and return the reply text as it arrives. GetCardParktime instead posts a small
 * JSON document over HTTP to a configured address. Every method returns a string: the remote reply
 * on success, or a serialized error object with a short numeric code on failure.
 */
using System;
using tordenia.os.WSProxy.TelneViaWebService;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Custom.TelneVia.InOut;

namespace tordenia.os.Custom.TelneVia
{
    public class TelneViaBusiness: TelneViaService
    {
        /// <summary>
        /// 获取判断本地[银行卡+启邦]一卡通路内/路外白名单卡单位是否有存在/有停车欠费
        /// </summary>
        /// <param name="commType">交易类型：0-按照进场时间降序查询，取第一条记录；1-输入停车缴费凭据查询；2-输入单存车牌号查询</param>
        /// <param name="payNo">停车缴费单号（当交易类型为1时必填）</param>
        /// <param name="carNo">车牌号（当交易类型为2时必填）</param>
        /// <param name="companyNo">单位编号（当交易类型为0、1、2时都必填）</param>
        /// <param name="inputStr">操作员（当交易类型为0、1、2时都必填）</param>
        /// <param name="inputFlag">操作方式 1-收费员 2-车主（当交易类型为0、1、2时都必填）</param>
        /// <param name="glideNo">停车记录唯一编号（当交易类型为0、1时都必填）</param>
        /// <param name="siteNo">停车场编号（当交易类型为1、2时都必填）</param>
        /// <param name="dayTime">白天时长（分钟）（仅交易类型为0时返回，其他交易返回为0）</param>
        /// <param name="nightTime">夜间时长（分钟）（仅交易类型为0时返回，其他交易返回为0）</param>
        /// <param name="daySum">白天计费结果（仅交易类型为0时返回）</param>
        /// <param name="nightSum">夜间计费结果（仅交易类型为0时返回）</param>
        /// <returns></returns>
        public string ProcParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr, string inputFlag,
        string glideNo, string siteNo, int dayTime, int nightTime, string daySum, string nightSum)
        {
            string responseResult = null;

            // The client is built before the try block, so an endpoint configuration error
            // propagates to the caller instead of becoming a BaseRes.
            parkingPortTypeClient parkingPortTypeClient = new parkingPortTypeClient("parkingHttpSoap11Endpoint");

            ProcParkingFeeReq req = new ProcParkingFeeReq();
            req.CommType = commType;
            req.PayNo = payNo;
            req.CarNo = carNo;
            req.CompanyNo = companyNo;
            req.InputStr = inputStr;
            req.InputFlag = inputFlag;
            req.GlideNo = glideNo;
            req.SiteNo = siteNo;
            // Durations are sent as text, so a dayTime of 90 becomes "90".
            req.DayTime = Convert.ToString(dayTime);
            req.NightTime = Convert.ToString(nightTime);
            req.DaySum = daySum;
            req.NightSum = nightSum;
             
            try
            {
                string data = Newtonsoft.Json.JsonConvert.SerializeObject(req);

                Logger.GetRoot().Debug("停车缴费请求数据：\r\n" + data);
                 
                // The whole request travels as one JSON string argument to the SOAP operation.
                string responseXml = parkingPortTypeClient.ProcParkingFee(data); 
                Logger.GetRoot().Debug("停车缴费返回数据：\r\n" + responseXml);

                // The reply is passed through unparsed, so callers read the service's own format
                // on success and a BaseRes on failure.
                responseResult = responseXml;
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("请求停车缴费失败", exception);

                // A failure in serialization or the SOAP call is reported with code "2" and the
                // exception message.
                BaseRes res = new BaseRes("2", exception.Message);
                responseResult = ObjectFactory.JsonSerialize(res);
            }

            return responseResult;
        }

        /// <summary>
        /// 本地[银行卡+启邦]一卡通路内/路外白名单停车时间缴费冲正业务
        /// </summary>
        /// <param name="commType">交易类型 1-更新状态为已缴费 2-更新状态为冲正</param>
        /// <param name="payNo">停车缴费单号</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="companyNo">单位编号</param>
        /// <param name="inputStr">操作员</param>
        /// <param name="glideNo">停车记录唯一编号</param>
        /// <param name="siteNo">停车场场编号</param>
        /// <returns></returns>
        public string CancelParkingFee(string commType, string payNo, string carNo, string companyNo, string inputStr,
        string glideNo, string siteNo)
        {
            string responseResult = null;

            // As in ProcParkingFee, a fresh client is created on each call, outside the try block.
            parkingPortTypeClient parkingPortTypeClient = new parkingPortTypeClient("parkingHttpSoap11Endpoint");

            CancelParkingFeeReq req = new CancelParkingFeeReq();
            req.CommType = commType;
            req.PayNo = payNo;
            req.CarNo = carNo;
            req.CompanyNo = companyNo;
            req.InputStr = inputStr;
            req.GlideNo = glideNo;
            req.SiteNo = siteNo;
             
            try
            {
                string data = Newtonsoft.Json.JsonConvert.SerializeObject(req);

                Logger.GetRoot().Debug("停车时间缴费冲正请求数据：\r\n" + data);

                string responseXml = parkingPortTypeClient.CancelParkingFee(data); 
                Logger.GetRoot().Debug("停车时间缴费冲正返回数据：\r\n" + responseXml);

                responseResult = responseXml;
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("请求停车时间缴费冲正失败", exception);

                // Uses the same error mapping as ProcParkingFee: code "2" plus the exception
                // message.
                BaseRes res = new BaseRes("2", exception.Message);
                responseResult = ObjectFactory.JsonSerialize(res);
            }

            return responseResult;
        }

        
        /// <summary>
        /// 根据车牌获取未缴费的停车时间
        /// </summary>
        /// <param name="from"></param>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public string GetCardParktime(string from, string cardNo)
        {
            string responsePack = "";
            // Stays null while every step succeeds; once set, it replaces the HTTP body as the
            // result.
            GetCardParktimeRes getCardParktimeRes = null;

            // Built by concatenation, so a from of "A" and a cardNo of "B" give
            // {"from":"A","cardNo":"B"}.
            string json = string.Concat("{\"from\":\"", from, "\",\"cardNo\":\"", cardNo, "\"}");

            System.Net.HttpWebResponse httpWebResponse = null;
             
            try
            {
                string url = Config.Get("telneVia.getCardParktime.address");
                string parms = string.Format("{0}", HttpHelper.GetHttpPostParamsForGetCardParktime());

                Logger.GetRoot().Debug("parms:\r\n" + parms);
                Logger.GetRoot().Debug("content:\r\n" + json);
                // The JSON text is posted as the body to the address in
                // telneVia.getCardParktime.address, with the timeout from
                // TelneViaConfig.GetCardParktimeDataTimeout.
                httpWebResponse = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, json, TelneViaConfig.GetCardParktimeDataTimeout, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (System.Net.WebException webEx)
            {
                Logger.GetRoot().Error("无法查询停车时间", webEx);
                getCardParktimeRes = new GetCardParktimeRes("1", webEx.Message);
            }
            catch (Exception ex)
            {
                   Logger.GetRoot().Error("无法查询停车时间", ex);
                getCardParktimeRes = new GetCardParktimeRes("2", "无法查询停车时间");
            }

            try
            {
                // The body is read only when the request step left no error object, so an earlier
                // failure skips reading; a failure while reading maps to code "3".
                if (getCardParktimeRes == null)
                {
                    responsePack = tordenia.os.Util.HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("查询停车时间返回数据：\r\n" + responsePack);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("无法解析查询停车时间的结果", exception);
                getCardParktimeRes = new GetCardParktimeRes("3", "无法解析查询停车时间的结果");
            }

            // Any recorded error is serialized and overwrites responsePack, so the caller gets
            // either the raw reply or one error object.
            if (getCardParktimeRes != null)
            {
                responsePack = ObjectFactory.JsonSerialize(getCardParktimeRes);
            }

            return responsePack;
        }
    }
}
