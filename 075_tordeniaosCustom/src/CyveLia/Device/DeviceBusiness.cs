/*
 * Sends device fault reports and device inventories to a remote HTTP endpoint and returns a
 * WSHardResult for every outcome instead of throwing. Each method wraps its items in
 * WSHardRequestParams, serializes them to JSON, builds a URL from a configured base address plus
 * the park and merchant ids from Config, posts with a timeout from CyveLiaConfig, and then parses
 * the reply. Failure codes are 1 for a WebException (carrying its message), 2 for any other send
 * error and 3 when the reply cannot be read or parsed. The single-item ReportFault overload wraps
 * its item and calls the list version.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net;

namespace tordenia.os.Custom.CyveLia.Device
{
    public class DeviceBusiness : DeviceService
    {
        /// <summary>
        /// 故障上报
        /// </summary>
        public WSHardResult ReportFault(List<DeviceStatusInfo> list, int reportType)
        {
            #region 脱敏
            WSHardRequestParams dto = new WSHardRequestParams();
            // The items are copied into a new List<ResultData>, so adding to or removing from the
            // caller's list afterwards does not change what is sent.
            dto.List = new List<ResultData>(list);
            string data = ObjectFactory.JsonSerialize(dto);
            #endregion

            WSHardResult ret = null;
            HttpWebResponse httpResponse = null;
            #region 脱敏
            string url = Config.Get("cyvelia.reportfault.address");
            // Example: a base ending in "fault", parkID P, merchantID M and reportType 2 give
            // "…fault/P/M/2?" followed by the GetHttpPostParams output. A slash is inserted only
            // when the base lacks a trailing one.
            url = string.Format("{0}{1}{2}/{3}/{4}?{5}", url, url.EndsWith("/") ? "" : "/", Config.Get("system.parkID"), Config.Get("system.merchantID"), reportType, HttpHelper.GetHttpPostParams());
            #endregion
            // The full URL and JSON body are logged at debug level before the post is attempted.
            Logger.GetRoot().Debug(string.Format("parms:\r\n{0} data:\r\n{1}", url, data));
            try
            {
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, CyveLiaConfig.ReportFaultTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报设备状态", ex);
                ret = new WSHardResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报设备状态", ex);
                ret = new WSHardResult(2, "无法上报设备状态");
            }

            try
            {
                // ret is still null only when the send succeeded, so a send failure skips parsing
                // and keeps its code 1 or 2.
                if (ret == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    ret = ObjectFactory.JsonDeserialize<WSHardResult>(result);
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading or deserializing the reply replaces the result with
                // code 3.
                Logger.GetRoot().Error("无法解析上报设备状态的结果", ex);
                ret = new WSHardResult(3, "无法解析上报设备状态的结果");
            }
            return ret;
        }

        /// <summary>
        /// 故障上报
        /// </summary>
        public WSHardResult ReportFault(DeviceStatusInfo uploadData, int reportType)
        {
            // A one-element list lets a single status use the same URL, timeout and error codes as
            // a batch.
            List<DeviceStatusInfo> list = new List<DeviceStatusInfo>();
            list.Add(uploadData);
            return ReportFault(list, reportType);
        }

        /// <summary>
        /// 设备上报
        /// </summary>
        public WSHardResult ReportMachines(List<DeviceInfo> list)
        {
            #region 脱敏
            WSHardRequestParams dto = new WSHardRequestParams();
            dto.List = new List<ResultData>(list);
            string data = ObjectFactory.JsonSerialize(dto);
            #endregion

            WSHardResult ret = null;
            HttpWebResponse httpResponse = null;
            #region 脱敏
            string url = Config.Get("cyvelia.reportMachines.address");
            // This URL has the same layout as the fault URL but without the report type segment:
            // base/parkID/merchantID?params.
            url = string.Format("{0}{1}{2}/{3}?{4}", url, url.EndsWith("/") ? "" : "/", Config.Get("system.parkID"), Config.Get("system.merchantID"), HttpHelper.GetHttpPostParams());
            #endregion
            Logger.GetRoot().Debug(string.Format("parms:\r\n{0} data:\r\n{1}", url, data));
            try
            {
                // Device inventory uses ReportMachinesTimeout rather than the fault timeout.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, CyveLiaConfig.ReportMachinesTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报设备信息", ex);
                ret = new WSHardResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报设备信息", ex);
                ret = new WSHardResult(2, "无法上报设备信息");
            }

            try
            {
                if (ret == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    ret = ObjectFactory.JsonDeserialize<WSHardResult>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报设备信息的结果", ex);
                ret = new WSHardResult(3, "无法解析上报设备信息的结果");
            }
            return ret;
        }
    }
}
