/*
 * Adapts the generic ServerCommunicator to car-park clients by supplying the package parser, the
 * login and health-check responses, and the request type codes for login and health checks. A
 * login is accepted when the park id in the login package maps to area parameters and the password
 * checks against that area's AppSecret. The area id then becomes the client id. A health check
 * syncs the area's FreeLeaveMinutes into the database, the local cache and the website cache on a
 * separate thread.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.WSProxy.CatClientWebService;
using tordenia.os.CATone.Area;
using AreaService = tordenia.os.CATone.Area.AreaService;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车安通服务器通讯处理类
    /// </summary>
    public class CatServerCommunicator : ServerCommunicator
    {
        public CatServerCommunicator(int port)
            : base(port)
        {
        }

        #region 重写虚方法

        public override PackageParser GetPackageParser()
        {
            return new CatPackageParser();
        }

        public override Package GetLoginResPackage(int version)
        {
            return CatLoginResPackage.Create(version);
        }

        public override Package GetHealthCheckResPackage(int version)
        {
            return CatHealthCheckResPackage.Create(version);
        }

        protected override int GetLoginReqPackageType()
        {
            return 4097;
        }

        protected override int GetHealthCheckReqPackageType()
        {
            return 4098;
        }

        protected override bool ValidateClient(ClientConnection client, Package reqPackage, ref string clientId)
        {
            // The result stays false unless the password matches; an unknown park id is logged and
            // also fails.
            bool result = false;
            CatLoginReqPackage loginPackage = (CatLoginReqPackage)reqPackage;
            AreaParamsModel areaParam = WSProxyFactory.GetAreaParams(loginPackage.ParkID);
            if (areaParam == null)
            {
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("[{0}]登录失败：停车场编码不存在。", client.RemoteAddress));
                return result;
            }
            if (loginPackage.VerifyPassword(areaParam.AppSecret))
            {
                // The area id stored as the client id is what SaveClientHealthCheckRequest parses
                // back with int.Parse.
                clientId = areaParam.AreaID.ToString();
                result = true;
            }
            return result;
        }

        protected override void SaveClientHealthCheckRequest(ClientConnection client, Package reqPackage)
        {
            // The lookups, the database update and the web service call run on their own thread,
            // so the caller returns at once. The outer catch keeps any failure, including a
            // non-numeric client id, from escaping that thread.
            Thread thread = new Thread(() =>
            {
                try
                {
                    AreaParamsModel areaParam = WSProxyFactory.GetAreaParams(int.Parse(client.ID));
                    if (areaParam == null)
                    {
                        return;
                    }
                    CatHealthCheckReqPackage healthCheckReqPackage =
                        (CatHealthCheckReqPackage)reqPackage;
                    // Nothing is written when the minutes already match, so repeated health checks
                    // with the same value cost only the lookup.
                    if (areaParam.FreeLeaveMinutes !=
                        healthCheckReqPackage.FreeLeaveMinutes)
                    {
                        //更新免费截止时间
                        AreaService areaService = ObjectFactory.GetService<AreaService>();
                        areaService.UpdateFreeLeaveMinutes(int.Parse(client.ID), healthCheckReqPackage.FreeLeaveMinutes);
                        // The cached model is updated and saved after the database update, so
                        // later lookups see the new value.
                        areaParam.FreeLeaveMinutes = healthCheckReqPackage.FreeLeaveMinutes;
                        WSProxyFactory.SaveToCache(areaParam);

                        try
                        {
                            // Credentials for the website call come from area 0's parameters. A
                            // failure in this block is logged as a warning and does not undo the
                            // database and cache updates above.
                            AreaParamsModel param0 = WSProxyFactory.GetAreaParams(0);
                            CatClientWebServiceSoapClient ws = new CatClientWebServiceSoapClient();
                            tordenia.os.WSProxy.CatClientWebService.ResResult result = ws.UpdateAreaCache(param0.AppKey, param0.AppSecret, areaParam.AreaID);
                            // A null result counts as success; only a non-zero ErrCode is logged.
                            if (result != null && result.ErrCode != 0)
                            {
                                tordenia.os.Util.Logger.GetRoot().Warn(string.Format("更新网站的车安通分区信息的缓存【{0}】时出现错误：{1}。", areaParam.AreaID, result.ErrMsg));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            tordenia.os.Util.Logger.GetRoot().Warn(string.Format("更新网站的车安通分区信息的缓存【{0}】时出现错误：", areaParam.AreaID),
                        ex);
                        }
                    }

                }
                catch (System.Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Error(string.Format("[{0}]心跳检查请求的信息保存时出现错误：", client.RemoteAddress), ex);
                }
            }
            );
            thread.Start();
        }

        protected override void StartProcess()
        {
            // 车安通服务端暂不需要单独的处理方法
        }

        protected override void DoSendFailure(ClientConnection client, List<Package> packages)
        {
            // 暂未处理
        }

        protected override void DoClientResponse(ClientConnection client, ClientResPackage resPackage)
        {
            // 取得对应的请求报文（返回的报文不需解析）
            Package reqPackage = client.TakeRequest(resPackage);
            // TakeRequest pairs the response with its pending request, which is used only to check
            // that it existed. The log message puts the address first, then the key and the name.
            if (reqPackage == null)
            {
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("未找到[{2}]报文[{0},{1}]的请求报文。",
                    resPackage.PackageKeyValue,
                    resPackage.GetPackageName(),
                    client.RemoteAddress
                    ));
                return;
            }
        }

        #endregion  重写虚方法
    }
}
