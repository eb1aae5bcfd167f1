/*
 * Keeps third-party platform tokens current on a worker thread. Start creates a static singleton
 * and a thread running Manage, which every 500 ms walks ThirdAppUtil.AppList. For each app whose
 * token is missing or past its RefreshDateTime, it gets or refreshes a token through that
 * platform's token service. A new token is stored on the app, and for Belleno apps a separate
 * thread forwards it to each enabled area server configured with that app. Stop clears the running
 * flag and aborts the worker; the singleton stays assigned.
 */
using System;
using System.Collections.Generic;
using tordenia.os.CATone;
using tordenia.os.Util;

namespace tordenia.os.Custom
{
    /// <summary>
    /// 第三方token管理器
    /// </summary>
    public class ThirdTokenManager
    {
        /// <summary>
        /// 启动
        /// </summary>
        public static void Start()
        {
            // Start and Stop share this static field, so Stop acts on whichever instance Start
            // created last.
            _thirdTokenManager = new ThirdTokenManager();
            _thirdTokenManager._isRunning = true;
            // A Thread created this way is a foreground thread, so it keeps the process alive
            // until Stop ends it.
            _thirdTokenManager._manageThread = new System.Threading.Thread(new System.Threading.ThreadStart(_thirdTokenManager.Manage));
            _thirdTokenManager._manageThread.Start();
            Logger.GetRoot().Info("第三方token管理器已启动。");
        }
        /// <summary>
        /// 停止
        /// </summary>
        public static void Stop()
        {
            if (_thirdTokenManager == null)
            {
                return;
            }
            Logger.GetRoot().Info("第三方token管理器正在停止中......");
            // Clearing the flag ends the loop at its next check, and Abort interrupts any sleep or
            // refresh in progress; exceptions from Abort are ignored.
            _thirdTokenManager._isRunning = false;
            try
            {
                if (_thirdTokenManager._manageThread != null)
                {
                    _thirdTokenManager._manageThread.Abort();
                }
            }
            catch (Exception) { }
            // The singleton is left in place, so a second Stop only logs, clears the flag again
            // and finds no thread.
            _thirdTokenManager._manageThread = null;
        }
        private ThirdTokenManager()
        { }
        #region 私有方法

        /// <summary>
        /// 刷新
        /// </summary>
        private void Refresh()
        {
            try
            {
                // With no registered apps the pass does nothing until the next cycle.
                if (ThirdAppUtil.AppList.Count == 0)
                {
                    return;
                }
                // This enumerates the live dictionary values; if AppList changes during the loop,
                // enumeration throws, the catch logs it, and the rest of this pass is skipped.
                Dictionary<string, ThirdAppInfo>.ValueCollection users = ThirdAppUtil.AppList.Values;
                foreach (ThirdAppInfo user in users)
                {
                    //未到时间则不获取
                    if (user.Token != null && user.Token.RefreshDateTime > DateTime.Now)
                    {
                        continue;
                    }
                    //获取token
                    tordenia.os.CATone.Token.TokenModel token = GetAccessToken(user);
                    // A null token (unsupported platform or failed call) leaves the old one, still
                    // past its refresh time, so the app is tried again on the next 500 ms pass.
                    if (token != null)
                    {
                        user.Token = token;
                        // Every platform's token is stored, but only Belleno tokens are pushed to
                        // the area servers; other platforms skip the notification.
                        switch (user.PlatformNo)
                        {
                            case "Belleno":
                                break;
                            default:
                                continue;
                        }
                        //通知场区服务器刷新token
                        System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(NotifyBelleno));
                        // Each refreshed app is notified on its own thread, so contacting areas
                        // does not hold up the refresh loop.
                        thr.Start(user);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新第三方token时出现错误。", ex);
            }
        }
        /// <summary>
        /// 管理
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                // Sleeps before each pass, so the first refresh happens about 500 ms after Start.
                System.Threading.Thread.Sleep(500);
                Refresh();
            }
            Logger.GetRoot().Info("第三方token管理器已停止。");
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="appUser"></param>
        /// <returns></returns>
        private tordenia.os.CATone.Token.TokenModel GetAccessToken(ThirdAppInfo appUser)
        {
            try
            {
                ThirdTokenService service = null;
                // Only Belleno has a token service here; any other platform number leaves service
                // null and the method returns null.
                switch (appUser.PlatformNo)
                {
                    case "Belleno":
                        service = new tordenia.os.Custom.Belleno.BellenoBusiness();
                        break;
                    default:
                        break;
                }
                if (service != null)
                {
                    ThirdTokenRequest request = new ThirdTokenRequest(appUser);
                    ResResult result = null;
                    // Without a stored refresh token the full GetToken call is made; otherwise
                    // RefreshToken is used.
                    if (appUser.Token == null || string.IsNullOrEmpty(appUser.Token.RefreshToken))
                    {
                        result = service.GetToken(request);
                    }
                    else
                    {
                        result = service.RefreshToken(request);
                    }
                    if (result != null)
                    {
                        // The token is taken from Data2; a null Data2, or a value that is not a
                        // TokenModel, gives null through the as cast.
                        return result.Data2 as tordenia.os.CATone.Token.TokenModel;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取第三方token时出现错误。", ex);
            }
            return null;
        }
        /// <summary>
        /// 通知场区服务器刷新token
        /// </summary>
        /// <param name="obj"></param>
        private void NotifyBelleno(object obj)
        {
            try
            {
                ThirdAppInfo user = obj as ThirdAppInfo;
                List<tordenia.os.Park.Area.AreaParamsModel> areas = CATone.WSProxyFactory.GetAllAreaParams();
                if (areas == null)
                {
                    // No area list means nobody to notify; the token is already stored on the app.
                    return;
                }
                foreach (tordenia.os.Park.Area.AreaParamsModel area in areas)
                {
                    try
                    {
                        // Only enabled Belleno areas whose configured AppID matches this app's
                        // AppKey are told about the new token.
                        if (area.ThirdPlatform != null && area.ThirdPlatform.IsEnabled 
                            && area.ThirdPlatform.PlatformNo == "Belleno"
                            && area.ThirdPlatform.AppID == user.AppKey)
                        {
                            #region 发送token刷新消息
                            // No scheme is added, so the target is exactly OSServerIP, a colon,
                            // the port and the path.
                            string url = string.Format("{0}:{1}/api/custom/token/refresh",
                                    area.OSServerIP, area.OSServerPort);
                            // Sends the app's token as it stands when this thread runs, as compact
                            // JSON.
                            string body = ObjectFactory.JsonSerializeNoFormat(user.Token);
                            tordenia.os.CATone.Server.ServerService service = ObjectFactory.GetService<tordenia.os.CATone.Server.ServerService>();
                            // Forwarded down to the area through the server service with a
                            // 10-second timeout; ErrCode 0 means only that the forward succeeded.
                            var res = service.ForwardDown(area.AreaID, url, body, 10000);
                            if (res.ErrCode == 0)
                            {
                                // The area's own ResResult is read from the forward's Result text,
                                // and its ErrCode decides whether success or failure is logged.
                                var fRes = ObjectFactory.JsonDeserialize<ResResult>((res.Data2 as tordenia.os.CATone.ForwardResultModel).Result);
                                if (fRes.ErrCode == 0)
                                {
                                    Logger.GetRoot().Info(string.Format("通知场区刷新token成功：场区={0},第三方AppID={1},地址={2}",
                                        area.AreaNo, user.AppKey, url));
                                }
                                else
                                {
                                    Logger.GetRoot().Error(string.Format("通知场区刷新token失败：场区={0},第三方AppID={1},地址={2}:{3}",
                                        area.AreaNo, user.AppKey, url, fRes.ErrMsg));
                                }
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("通知场区刷新token失败：场区={0},第三方AppID={1},地址={2}:{3}",
                                        area.AreaNo, user.AppKey, url, res.ErrMsg));
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("通知场区刷新token失败：场区={0},第三方AppID={1}",
                                area.AreaNo, user.AppKey), ex);
                        // A failure for one area is logged with its number and the loop continues
                        // with the next area.
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知场区刷新token时出现错误。", ex);
            }
        }
        #endregion
        #region 变量

        /// <summary>
        /// Null until Start runs, which makes Stop return at once.
        /// </summary>
        private static ThirdTokenManager _thirdTokenManager = null;
        /// <summary>
        /// Written by Stop on the caller's thread and read by Manage on the worker thread.
        /// </summary>
        private bool _isRunning = false;
        private System.Threading.Thread _manageThread = null;

        #endregion

    }
}
