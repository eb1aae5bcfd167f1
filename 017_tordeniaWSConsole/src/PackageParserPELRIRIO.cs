/*
 * Turns a message received on a topic into the matching package object for the PELRIRIO exchange.
 * The raw bytes are read as UTF-8 text, passed through BJNetComm.decString and parsed as JSON. The
 * biz_type value, together with whether a request_time or response_time field is present, then
 * picks one concrete package type. Messages carrying request_time map to remote queries, and those
 * carrying response_time map to replies to uploads or health checks. Any exception during parsing
 * or matching is logged and yields null, so callers must treat null as no package.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.PELRIRIO;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;

namespace tordenia.WSConsole
{
    public class PackageParserPELRIRIO : PackageParser
    {
        /// <summary>
        /// Only creates an empty instance of the chosen type; this method sets none of its fields.
        /// Branches are tested in order and the first match wins. For example, biz_type equal to
        /// Download_LongUser with request_time present creates PELRIRIOLongUserInfoReqPack.
        /// </summary>
        protected override Package GetPackageInstance(string topic, byte[] msgBuffer)
        {
            // Stays null unless a branch matches, and is also what comes back after any caught
            // exception.
            Package rt = null;
            // Decoding runs before the try block, so jsonStr is already set when the catch block
            // logs it.
            var jsonStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(msgBuffer));
            try
            {
                // If the text is valid JSON but not an object, the cast gives null and the next
                // line throws, which the catch turns into a logged null result; a missing biz_type
                // key throws there in the same way.
                var pack = JsonConvert.DeserializeObject(jsonStr) as JObject;
                string biz_type = pack["biz_type"].ToString();

                //健康状态
                if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Download_HeathStatus))
                {
                    rt = new PELRIRIOHealthCheckResPackage();
                }
                //远程查询长租户缴费
                else if (pack["request_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Download_LongUserPayment))
                {
                    // Download queries are recognized only when request_time is present, except
                    // the health status download above, which is matched on response_time.
                    rt = new PELRIRIOLongUserPaymentReqPack();
                }
                //远程查询长租户信息
                else if (pack["request_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Download_LongUser))
                {
                    rt = new PELRIRIOLongUserInfoReqPack();
                }
                //远程查询停车缴费记录[针对寄存停放车辆]
                else if (pack["request_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Download_PaymentRecards))
                {
                    rt = new PELRIRIOPaymentRecardsReqPack();
                }
                //远程查询长租户白名单[持卡，saas 漏采] 
                else if (pack["request_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Download_WhiteListSaas))
                {
                    rt = new PELRIRIOWhiteListSaasReqPack();
                }
                //远程查询停车费用
                else if (pack["request_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_DownLoadGetParkCost))
                {
                    rt = new PELRIRIOGetParkCostReqPack();
                }
                //上报last心跳
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadHeath))
                {
                    // Every branch from here on requires response_time, matching replies to this
                    // side's uploads.
                    rt = new UploadLastHeartBeatResPack();
                }
                //上报设备异常信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadDeviceAnomalyInfo))
                {
                    rt = new UploadDeviceErrorInfoResPack();
                }
                //上报长租户信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadLongUserInfo))
                {
                    rt = new UploadLongUserInfoResPack();
                }
                //上报异常出场信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadAnomalyOutInfo))
                {
                    rt = new UploadAnomalyOutInfoResPack();
                }
                //上报解绑停车数据信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadDeleteDInfo))
                {
                    rt = new UploadDeleteParkDataResPack();
                }
                //上报停车缴费数据信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadPayInfo))
                {
                    rt = new UploadParkPayInfoResPack();
                }
                //上报入场数据
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadParkInData))
                {
                    rt = new UploadCarParkInDataResPack();
                }
                //上报停车数据
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadParkOutData))
                {
                    rt = new UploadCarParkOutDataResPack();
                }
                //上报月租户信息
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadMonthCarInfo))
                {
                    rt = new UploadMonthCarInfoResPack();
                }
                //更新车牌
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.FuncName_UploadErrorPlatNo))
                {
                    rt = new UploadCarUpdatePlateNoResPack();
                }
                //上报开闸记录
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Upload_OpenRecord))
                {
                    rt = new UploadOpenRecordResPack();
                }
                //上报停车计费规则
                else if (pack["response_time"] != null && pack["biz_type"].ToString().Equals(PELRIRIOConfig.Upload_ParkingCostRule))
                {
                    rt = new UploadParkingCostRuleResPack();
                }
                else
                {
                    //未知的response类型
                    if (pack["response_time"] != null)
                    {
                        // Only reached when biz_type matched nothing; a message with neither time
                        // field leaves rt null and writes no log entry.
                        throw new Exception(string.Format("未知的response类型biz_type：{0}", pack["biz_type"].ToString()));
                    }
                    //未知的request类型
                    else if (pack["request_time"] != null)
                    {
                        throw new Exception(string.Format("未知的request类型biz_type：{0}", pack["biz_type"].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the decoded text and the exception message are logged at Info level, and
                // the method then returns normally rather than rethrowing.
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到格式不正确的报文:{0}", jsonStr));
                Logger.GetRoot().Info(string.Format("[ONS-MQ]接收到格式不正确的报文:{0}", ex.Message));
            }
            return rt;
        }

        /// <summary>
        /// Numeric command IDs are not mapped to any package type here; this overload returns null
        /// for every input.
        /// </summary>
        protected override Package GetPackageInstance(int commandID)
        {
            return null;

        }
       
    }

}
