/*
 * Checks the remote system's connectivity and sends a heartbeat, both as HTTP GET calls to
 * addresses read from Config, and turns each outcome into a WSResult. Both methods go through the
 * same three stages. They build the URL with the shared query parameters from HttpHelper, send the
 * request with a configured timeout, then read the body and deserialize it from JSON. A failure at
 * any stage ends the method with a locally built WSResult whose code marks the stage. A
 * WebException on send gives 1 with the exception message, any other send error gives 2, and a
 * read or parse error gives 3.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Net;
using tordenia.os.Custom.Landedor.Upload;

namespace tordenia.os.Custom.Landedor.System
{
    public class SystemBusiness
    {
        /// <summary>
        /// 系统联网通讯检查
        /// </summary>
        /// <returns>WSResult</returns>
        public WSResult CheckSystem()
        {
            string url = Config.Get("Landedor.checkSystem.address");
            // The configured address is used as given and the shared GET parameters are appended
            // after a single ?.
            url = string.Format("{0}?{1}", url, HttpHelper.GetHttpGetParams());
            HttpWebResponse response = null;
            WSResult postRes = null;
            Logger.GetRoot().Debug("params:\r\n" + url);
            try
            {
                // The two null arguments are passed straight through, and only the timeout differs
                // from the heartbeat call.
                response = tordenia.os.Util.HttpHelper.CreateGetHttpResponse(url, LandedorConfig.CheckSystemTimeout, null, null);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法检查服务器是否正常", ex);
                // Setting postRes here marks the request as failed, so the read stage below is
                // skipped.
                postRes = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法检查服务器是否正常", ex);
                postRes = new WSResult(2, "无法检查服务器是否正常");
            }

            try
            {
                // A null postRes means the request succeeded and response is set, so only then is
                // the body read.
                if (postRes == null)
                {
                    string body = tordenia.os.Util.HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + body);
                    postRes = ObjectFactory.JsonDeserialize<WSResult>(body);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析检查服务器是否正常的结果", ex);
                // This also catches a body that is not valid JSON for WSResult.
                postRes = new WSResult(3, "无法解析检查服务器是否正常的结果");
            }

            return postRes;
        }

        public WSResult HeartBeat()
        {
            string url = Config.Get("Landedor.heartbeat.address");
            url = string.Format("{0}{1}{2}/{3}?{4}", url, url.EndsWith("/") ? "" : "/", Config.Get("system.parkID"), Config.Get("system.mchId"), HttpHelper.GetHttpGetParams());
            HttpWebResponse response = null;
            WSResult postRes = null;
            Logger.GetRoot().Debug("params:\r\n" + url);
            try
            {
                response = tordenia.os.Util.HttpHelper.CreateGetHttpResponse(url, LandedorConfig.HeartBeatTimeout, null, null);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法监控广场停车设备与主机通讯状态", ex);
                postRes = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法监控广场停车设备与主机通讯状态", ex);
                postRes = new WSResult(2, "无法监控广场停车设备与主机通讯状态");
            }

            try
            {
                if (postRes == null)
                {
                    string body = tordenia.os.Util.HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + body);
                    // The body is read as WSHardResult and returned through the WSResult variable,
                    // so callers see the base type.
                    postRes = ObjectFactory.JsonDeserialize<WSHardResult>(body);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析监控广场停车设备与主机通讯状态的结果", ex);
                postRes = new WSResult(3, "无法解析监控广场停车设备与主机通讯状态的结果");
            }

            return postRes;
        }
    }
}
