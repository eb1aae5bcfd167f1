using System;
using System.Threading;
using tordenia.Util;
using tordenia.WXServices.AccessToken;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 第三方平台预授权码管理: keeps one pre-auth code, fetched with the component access token and fetched again once it has expired
    /// (or when asked to refresh)
    /// </summary>
    public class WXPreAuthCodeManager
    {
        private static readonly WXPreAuthCodeManager _instance = new WXPreAuthCodeManager();
        private readonly object _sync = new object();
        private WXComponentPreAuthCode _preAuthCode;
        private bool _started;

        public static WXPreAuthCodeManager Intance
        {
            get { return _instance; }
        }

        public void Start()
        {
            lock (_sync)
            {
                if (_started) return;
                _started = true;
            }
            Logger.GetRoot().Info("微信第三方平台预授权码管理已启动。");
        }

        public void Stop()
        {
            lock (_sync)
            {
                if (!_started) return;
                _started = false;
                _preAuthCode = null;
            }
            Logger.GetRoot().Info("微信第三方平台预授权码管理已停止。");
        }

        public WXComponentPreAuthCode GetPreAuthCode(bool refresh)
        {
            lock (_sync)
            {
                if (refresh || _preAuthCode == null || _preAuthCode.ErrCode != 0
                    || _preAuthCode.CTime.AddSeconds(_preAuthCode.ExpiresIn) <= DateTime.Now)
                {
                    WXAccessToken token = WXComponentAccessTokenManager.Instance().AccessToken;
                    _preAuthCode = token == null
                        ? null
                        : WXThirdPartyUtil.GetPreAuthCodeFromWX(WXPayUtil.ComponentAppId, token.Token);
                }
                return _preAuthCode;
            }
        }
    }
}
