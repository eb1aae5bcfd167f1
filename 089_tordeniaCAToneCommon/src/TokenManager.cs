/*
 * Manages login tokens through the token web service. It checks a token against the one stored for
 * its owner, and asks the service to reset or refresh tokens. It also builds Zego tokens locally
 * from the configured app ID and secret. All of these use TokenValidTime, in seconds, as the
 * lifetime. Start runs a background thread that asks the service to delete expired tokens once a
 * minute, until Close disposes the single shared manager.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 令牌管理，应用服务器生成和删除令牌，客户端和专业服务器都可通过此类访问车位易令牌
    /// </summary>
    public class TokenManager : IDisposable
    {
        #region 公开属性

        /// <summary>
        /// 授权服务令牌管理对象
        /// </summary>
        private static TokenManager _manager = null;

        /// <summary>
        /// 有效时长，单位：秒
        /// 该值由配置指定，当没配置时，默认指定为 7200 ，两个小时
        /// </summary>
        private static int _tokenValidTime = 0;
        public static int TokenValidTime
        {
            get
            {
                // The first positive value is cached for the life of the process, so a later
                // change to the setting is not read again.
                if (_tokenValidTime > 0)
                    return _tokenValidTime;

                try
                {
                    // A value that int.Parse rejects throws inside the try and is ignored. For
                    // example, "abc" ends in the default below, while "3600" gives one hour.
                    string value = AppUtil.GetItemValue("TokenValidTime");
                    if (!string.IsNullOrEmpty(value))
                        _tokenValidTime = int.Parse(value);
                }
                catch { }

                // Missing, zero or negative values fall back to 2 * 60 * 60 = 7200 seconds.
                if (_tokenValidTime <= 0)
                    _tokenValidTime = 2 * 60 * 60;

                return _tokenValidTime;
            }
        }

        /// <summary>
        /// True between Start and Dispose; the cleanup thread loops while it stays true.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// 删除过期用户车安通令牌的线程对象
        /// </summary>
        private System.Threading.Thread _deleteExpireTokenThread = null;

        #endregion

        #region 构造方法

        /// <summary>
        /// 禁用默认构造方法
        /// </summary>
        private TokenManager() { }
        #endregion

        /// <summary>
        /// 获取管理对象
        /// </summary>
        /// <returns>令牌管理对象</returns>
        public static TokenManager GetManager()
        {
            // Created on first call. Close sets it back to null, so the next call builds a fresh
            // manager that does not run until Start is called again.
            if (_manager == null)
            {
                _manager = new TokenManager();
            }
            return _manager;

        }

        /// <summary>
        /// 校验令牌参数是否有效
        /// </summary>
        /// <param name="owner">令牌的签发者，值为 userName/zegoUserId 或者 App</param>
        /// <param name="token">令牌值</param>
        /// <returns>校验通过或拒绝</returns>
        public bool ValidateToken(string owner, string token)
        {
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneTokenWebService>();
                WSModel.ResResult result = ws.GetToken(owner);
                // A match needs the exact stored token and an expiry not yet passed. All of these
                // return false: no data, a Data of another type (the null from as makes tm.Token
                // throw) and any service error.
                if (result.Data != null)
                {
                    WSModel.TokenModel tm = result.Data as WSModel.TokenModel;
                    return tm.Token == token && tm.ExpireDateTime >= DateTime.Now;
                }
            }
            catch (Exception err)
            {
                Util.Logger.GetRoot().Error(string.Format("校验车安通令牌【{0}】时出现错误。", owner), err);
            }
            return false;
        }

        /// <summary>
        /// 生成令牌
        /// </summary>
        /// <param name="owner">令牌的签发者，值为 userName/zegoUserId 或者 App</param>
        /// <param name="tokenType">令牌类别（0-业务系统令牌 1-智能终端令牌 2-在线场景令牌 3-zego登录令牌）</param>
        /// <returns>生成的令牌，没有保存到数据库中</returns>
        public WSModel.TokenModel GenerateToken(string owner, int tokenType)
        {
            WSModel.TokenModel tm = null;
            try
            {
                var ws = ObjectFactory.GetWebService<CAToneTokenWebService>();
                // ResetToken gets the configured lifetime; a failed call or missing data is logged
                // and yields null rather than an exception.
                WSModel.ResResult result = ws.ResetToken(owner, tokenType, TokenValidTime);
                if (result.Data != null)
                {
                    tm = result.Data as WSModel.TokenModel;
                }
            }
            catch (Exception err)
            {
                Util.Logger.GetRoot().Error(string.Format("生成车安通令牌【{0},{1}】时出现错误。", owner, tokenType), err);
            }
            return tm;
        }

        /// <summary>
        /// 生成会话令牌
        /// </summary>
        /// <param name="owner">令牌的签发者，值为 userName/zegoUserId 或者 App</param>
        /// <returns>生成的令牌，没有保存到数据库中</returns>
        public WSModel.TokenModel GenerateZegoToken(string owner)
        {
            var result = Util.Zego.ServerAssistant.GenerateToken04(
                Convert.ToUInt32(Util.Config.IntercomServiceAppID),
                owner,
                Util.Config.IntercomServiceSecret,
                TokenValidTime, "");
            // Unlike GenerateToken, which returns null on failure, any non-success code here is
            // raised as an exception carrying the generator's message.
            if (result.errorInfo.errorCode != Util.Zego.ErrorCode.Success)
            {
                throw new Exception(result.errorInfo.errorMessage);
            }
            var tm = new WSModel.TokenModel();
            tm.CreateDateTime = DateTime.Now;
            // Expiry comes from the local clock: a creation time of 10:00 with 7200 seconds gives
            // 12:00.
            tm.ExpireDateTime = tm.CreateDateTime.AddSeconds(TokenValidTime);
            tm.Token = result.token;
            tm.TokenOwner = owner;
            return tm;
        }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        /// <param name="owner">令牌的签发者，值为 userName/zegoUserId 或者 App</param>
        /// <param name="oldToken">原来的令牌值</param>
        /// <returns>刷新成功，返回新令牌，没有保存到数据库，否则返回空</returns>
        public WSModel.TokenModel RefreshToken(string owner, string oldToken)
        {
            WSModel.TokenModel tm = null;
            var ws = ObjectFactory.GetWebService<CAToneTokenWebService>();
            var result = ws.RefreshToken(owner, oldToken, TokenValidTime);
            // Errors propagate to the caller. A non-zero service code is thrown with the service's
            // own code and message, and missing data is thrown with code 3.
            if (result.ErrCode != 0)
                throw new os.Util.CAException(result.ErrCode, result.ErrMsg);

            if (result.Data != null)
            {
                tm = result.Data as WSModel.TokenModel;
                // The new token is written to the cookie only when token use is enabled in
                // configuration; the model is returned either way.
                if (Util.Config.EnableToken)
                    UserUtil.SaveTokenToCookie(tm);
            }
            else
            {
                throw new os.Util.CAException(3, "未能刷新令牌");
            }
            return tm;
        }

        #region 私有方法
        /// <summary>
        /// 删除用户车安通令牌，有专门的线程来做
        /// </summary>
        private void DeleteExpireToken()
        {
            _deleteExpireTokenThread = new System.Threading.Thread(() =>
            {
                var ws = ObjectFactory.GetWebService<CAToneTokenWebService>();
                while (_isRunning)
                {
                    try
                    {
                        // Sleeping first means the first deletion runs one minute after Start.
                        System.Threading.Thread.Sleep(60000);
                        ws.DeleteExpireToken();
                    }
                    catch (System.Threading.ThreadAbortException) { }
                    catch (Exception err)
                    {
                        Util.Logger.GetRoot().Error("删除过期车安通令牌时出现错误。", err);
                    }
                }
            });
            _deleteExpireTokenThread.IsBackground = true;
            _deleteExpireTokenThread.Start();
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 启动车安通令牌管理
        /// </summary>
        public static void Start()
        {
            TokenManager manager = TokenManager.GetManager();
            // Calling Start again while running does nothing, so one manager starts only one
            // cleanup thread.
            if (manager._isRunning)
                return;

            manager._isRunning = true;
            manager.DeleteExpireToken();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public static void Close()
        {
            if (_manager != null)
            {
                _manager.Dispose();
                _manager = null;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The flag is cleared before aborting, so the loop also ends on its own at its next
            // check. Any error while aborting just drops the thread reference.
            _isRunning = false;
            try
            {
                if (_deleteExpireTokenThread != null)
                {
                    _deleteExpireTokenThread.Abort();
                    _deleteExpireTokenThread = null;
                }
            }
            catch
            {
                _deleteExpireTokenThread = null;
            }
        }
        #endregion
    }

}
