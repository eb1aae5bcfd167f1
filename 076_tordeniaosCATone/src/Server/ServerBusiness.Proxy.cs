/*
 * Server-side operations that forward requests to park clients and manage the WebSocket service.
 * Two overloads of SendTcpRequest carry the TCP proxy path. The typed overload checks its input,
 * then calls the string overload. The string overload sends a proxy package to the park and, if
 * that client is offline, retries on each backup area in turn. ForwardDown wraps the same call for
 * plain forwarding, and SendHttpRequest sends a JSON envelope over HTTP instead. Most methods turn
 * exceptions into ErrCode 1 or a 500 JSON packet rather than throwing, and the string
 * SendTcpRequest returns its failures as JSON text.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace tordenia.os.CATone.Server
{
    public class ServerBusiness : ServerService
    {
        /// <summary>
        /// 服务器端代理请求客户端。
        /// </summary>
        /// <param name="proxyData">服务器代理数据</param>
        /// <param name="timeout">超时时间（默认10s）</param>
        /// <returns>客户端应答数据；Url地址无效返回null，Url存在返回Json数据；</returns>
        public ResResult SendTcpRequest(TcpProxyDataModel proxyData, int timeout)
        {
            // The checks run in order and return at the first problem, so a null proxyData is
            // reported only once the server is known to be running.
            if (ServerCommunicator.Instance == null)
            {
                return new ResResult(1, "TCP服务未启动");
            }

            if (proxyData == null)
            {
                return new ResResult(1, "参数为空");
            }

            // Only negative ids are rejected, so an AreaID of 0 is passed on to the client lookup.
            if (proxyData.AreaID < 0)
            {
                return new ResResult(1, "场区编号无效");
            }

            if (string.IsNullOrEmpty(proxyData.ProxyUrl))
            {
                return new ResResult(1, "代理URL为空");
            }

            if (string.IsNullOrEmpty(proxyData.ProxyData))
            {
                return new ResResult(1, "代理数据为空");
            }

            ResResult res = new ResResult();
            try
            {
                // The request text is replaced with the client's reply, so Data2 returns the same
                // object with ProxyData now holding the response JSON or a JSON error string.
                proxyData.ProxyData = SendTcpRequest(proxyData.AreaID, proxyData.ProxyUrl, proxyData.ProxyData, timeout);
                res.Data2 = proxyData;
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("发送TCP请求时出现错误：{0},{1}", proxyData.AreaID, proxyData.ProxyUrl), e);
                res.ErrCode = 1;
                res.ErrMsg = e.Message;
            }

            return res;
        }

        /// <summary>
        /// 服务器端代理请求客户端。
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="requestUrl"></param>
        /// <param name="reqData"></param>
        /// <param name="timeout"></param>
        /// <returns>客户端应答数据；Url地址无效返回null，Url存在返回Json数据；</returns>
        public string SendTcpRequest(int parkId, string requestUrl, string reqData, int timeout = 10000)
        {
            // Instead of throwing, this returns a serialized error packet as JSON text, so callers
            // always get a string back.
            if (ServerCommunicator.Instance == null)
            {
                ResJsonPacket errorRes = new ResJsonPacket(false, 500, "TCP服务未启动，请联系管理员。");
                return errorRes.ToJObject().ToString(Formatting.None);
            }

            Package request = CatServerProxyReqPackage.Create(requestUrl, reqData);
            Package response = null;
            try
            {
                // The park id, as text, is the client key. Only ClientOfflineException leads to a
                // backup attempt, and any other exception goes to the caller.
                response = ServerCommunicator.Instance.SendSync(parkId.ToString(),
                               request,
                               timeout);
            }
            catch (ClientOfflineException e)
            {
                // 如果是main分区应答超时，尝试backList分区，直到成功发送请求，或者请求完所有分区为止
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);

                if (areaParams == null || areaParams.BackList == null || areaParams.BackList.Count == 0)
                {
                    Logger.GetRoot().Error(e.Message);
                }
                else
                {
                    List<AreaParamsModel> list = areaParams.BackList;
                    // This is the main area's "host:port", which is swapped for each backup's
                    // address inside the request URL.
                    string olderServiceUrl = string.Format("{0}:{1}", areaParams.ServiceUrl, areaParams.ServicePort);
                    for (int i = 0; i < list.Count; i++)
                    {
                        try
                        {
                            string newServiceUrl = string.Format("{0}:{1}", list[i].ServiceUrl, list[i].ServicePort);
                            // For example, "hostA:80/api/pay" becomes "hostB:81/api/pay". If the
                            // URL does not contain the main address, it is sent unchanged.
                            string newRequestUrl = requestUrl.Replace(olderServiceUrl, newServiceUrl);
                            request = CatServerProxyReqPackage.Create(newRequestUrl, reqData);
                            Logger.GetRoot().Error(string.Format("客户端[{0}]应答超时，正在切换到备份分区[{1},{2}]发送请求...",
                                parkId,
                                list[i].AreaID,
                                list[i].AreaNo));
                            // The request is sent to the backup's own AreaID, not the original
                            // parkId.
                            response = ServerCommunicator.Instance.SendSync(list[i].AreaID.ToString(),
                                request,
                                timeout);
                            // The loop stops at the first backup that gives a non-null response,
                            // so the backups are tried in list order.
                            if (response != null)
                            {
                                break;
                            }
                        }
                        catch (ClientOfflineException ex)
                        {
                            // 最后一次仍然失败，没有备份客户端了
                            if (i == list.Count - 1)
                            {
                                Logger.GetRoot().Error(
                                    string.Format("备份分区[{0},{1}]请求失败：{2}", list[i].AreaID, list[i].AreaNo, ex.Message));
                            }
                        }
                    }
                }
            }

            // This covers the case where every area failed, and also the case where none could be
            // tried because there is no area data or backup list.
            if (response == null)
            {
                ResJsonPacket errorRes = new ResJsonPacket(false, 500, "客户端应答超时，请重试。");
                return errorRes.ToJObject().ToString(Formatting.None);
            }

            // The as cast gives null if the reply is another package type, and the next line would
            // then throw on resPackage.
            CatServerProxyResPackage resPackage = response as CatServerProxyResPackage;
            Logger.GetRoot().Info(string.Format("接收到服务器代理应答：Package={0},Length={1}",
                resPackage.PackageKeyValue,
                resPackage.ProxyData.Length));
            return resPackage.ProxyData;
        }

        /// <summary>
        /// 服务器端代理请求客户端。
        /// </summary>
        /// <param name="requestUrl">URL地址</param>
        /// <param name="reqData">请求数据</param>
        /// <param name="timeout">超时时间（默认10s）</param>
        /// <returns>客户端应答数据；Url地址无效返回null，Url存在返回Json数据；</returns>
        public ResJsonPacket SendHttpRequest(int id, string key, int parkId, string requestUrl, JObject reqData, int timeout = 10000)
        {
            ResJsonPacket res = null;
            try
            {
                // The park id, key and id are sent as strings, and reqData is sent as the nested
                // "data" object of the envelope.
                DefaultHttpCommunicate communicate = new DefaultHttpCommunicate(requestUrl);

                JObject packetData = new JObject();
                packetData["parkId"] = parkId.ToString();
                packetData["key"] = key;
                packetData["ID"] = id.ToString();
                packetData["data"] = reqData;

                var rtnRes = communicate.Send(packetData, timeout);
                res = ResJsonPacket.Create(rtnRes);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("发送Http请求时出现错误：id={0}, key={1}, parkId={2}, requestUrl={3}, reqData={4}",
                    id, key, parkId, requestUrl, reqData.ToString(Formatting.None)), e);
                // Any failure, whether in sending or in parsing the reply with
                // ResJsonPacket.Create, becomes a false result with code 500 and the exception
                // message.
                res = new ResJsonPacket(false, 500, e.Message);
            }

            return res;
        }

        /// <summary>
        /// 向下转发数据到客户端。
        /// </summary>
        public ResResult ForwardDown(int areaId, string methodUrl, string data, int timeout = 10000)
        {
            ResResult res = new ResResult();
            try
            {
                // Timeouts and a stopped server come back as JSON error strings and not as
                // exceptions, so they end up in Data2 with ErrCode unchanged.
                string result = SendTcpRequest(areaId, methodUrl, data, timeout);
                res.Data2 = new ForwardResultModel(result);
            }
            catch (Exception e)
            {
                res.ErrCode = 1;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error(string.Format("转发数据时出现错误：场区={0},地址={1},数据=\r\n{2}", areaId, methodUrl, data), e);
            }

            return res;
        }

        /// <summary>
        /// 启动WebSocket服务
        /// </summary>
        public ResResult StartWebSocketService()
        {
            ResResult res = new ResResult();
            try
            {
                // A return value of 2 is the only one treated as failure, and every other value
                // counts as success.
                if (CatWebSocketUtil.StartService() == 2)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "启动WebSocket服务失败";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = 1;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error("启动WebSocket服务时出现错误", e);
            }

            return res;
        }

        /// <summary>
        /// 关闭WebSocket服务
        /// </summary>
        public ResResult CloseWebSocketService()
        {
            ResResult res = new ResResult();
            try
            {
                CatWebSocketUtil.CloseService();
            }
            catch (Exception e)
            {
                res.ErrCode = 1;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error("关闭WebSocket服务时出现错误", e);
            }

            return res;
        }

        /// <summary>
        /// 重启WebSocket服务
        /// </summary>
        public ResResult RetartWebSocketService()
        {
            ResResult res = new ResResult();
            try
            {
                // The service is closed first, so a failed start leaves it stopped, not running as
                // before.
                CatWebSocketUtil.CloseService();
                if (CatWebSocketUtil.StartService() == 2)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "重启WebSocket服务失败";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = 1;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error("重启WebSocket服务时出现错误", e);
            }

            return res;
        }
    }
}
