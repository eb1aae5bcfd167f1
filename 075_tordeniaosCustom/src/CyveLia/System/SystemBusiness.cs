/*
 * Calls two configured HTTP GET endpoints, one to check that the server is up and one to report a
 * heartbeat, and returns the outcome as a WSResult. Both methods follow the same path: build the
 * URL, send the request with their own timeout, then parse the JSON body. A WebException becomes
 * code 1 with its own message, any other request error becomes code 2, and a read or parse failure
 * becomes code 3. The parse step runs only while result is still null, so a request error is
 * returned unchanged.
 */
using System;
using System.Net;
using System.Diagnostics;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.WSProxy;

namespace tordenia.os.Custom.CyveLia.System
{
    /// <summary>
    /// K1蜂范广场通道软件系统级业务
    /// </summary>
    public class SystemBusiness : SystemService
    {
        /// <summary>
        /// 检查服务器是否正常
        /// </summary>
        public WSResult CheckSystem()
        {
            //拼装URL
            string url = Config.Get("cyvelia.checkSystem.address");
            // The shared query string is appended after "?"; if the configured address already has
            // a query, a second "?" is added.
            url = string.Format("{0}?{1}", url, HttpHelper.GetHttpGetParams());
            HttpWebResponse httpResponse = null;
            WSResult result = null;
            Logger.GetRoot().Debug("params:\r\n" + url);
            //请求HTTP服务
            try
            {
                httpResponse = HttpHelper.CreateGetHttpResponse(url, CyveLiaConfig.CheckSystemTimeout, null, null);
            }
            catch (WebException we)
            {
                Logger.GetRoot().Error("无法检查服务器是否正常", we);
                result = new WSResult(1, we.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法检查服务器是否正常", e);
                result = new WSResult(2, "无法检查服务器是否正常");
            }
            //解析HTTP结果
            try
            {
                // Null means the request raised no exception; otherwise the code 1 or 2 result set
                // above is returned as it is.
                if (result == null)
                {
                    string txt = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + txt);
                    // An exception from reading the body or from deserializing is caught below and
                    // turns into code 3.
                    result = ObjectFactory.JsonDeserialize<WSResult>(txt);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析检查服务器是否正常的结果", e);
                result = new WSResult(3, "无法解析检查服务器是否正常的结果");
            }
            return result;
        }

        /// <summary>
        /// 监控广场停车设备与主机通讯状态
        /// </summary>
        public WSResult HeartBeat()
        {
            //拼装URL
            string url = Config.Get("cyvelia.heartbeat.address");
            // With address "base", parkID "P1" and merchantID "M2" this builds
            // "base/P1/M2?params"; an address ending in "/" gets no extra slash.
            url = string.Format("{0}{1}{2}/{3}?{4}",
                url,
                url.EndsWith("/") ? "" : "/",
                Config.Get("system.parkID"),
                Config.Get("system.merchantID"),
                HttpHelper.GetHttpGetParams());
            HttpWebResponse httpResponse = null;
            WSResult result = null;
            Logger.GetRoot().Debug("params:\r\n" + url);
            //请求HTTP服务
            try
            {
                httpResponse = HttpHelper.CreateGetHttpResponse(url, CyveLiaConfig.HeartBeatTimeout, null, null);
            }
            catch (WebException we)
            {
                Logger.GetRoot().Error("无法监控广场停车设备与主机通讯状态", we);
                result = new WSResult(1, we.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法监控广场停车设备与主机通讯状态", e);
                result = new WSResult(2, "无法监控广场停车设备与主机通讯状态");
            }
            //解析HTTP结果
            try
            {
                if (result == null)
                {
                    string txt = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + txt);
                    // The body is read as WSHardResult and returned through the WSResult return
                    // type.
                    result = ObjectFactory.JsonDeserialize<WSHardResult>(txt);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析监控广场停车设备与主机通讯状态的结果", e);
                result = new WSResult(3, "无法解析监控广场停车设备与主机通讯状态的结果");
            }
            return result;
        }
    }
}
