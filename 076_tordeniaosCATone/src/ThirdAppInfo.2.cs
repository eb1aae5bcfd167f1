using tordenia.os.CATone.Token;
using tordenia.os.Util;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 第三方应用信息
    /// </summary>
    public class ThirdAppInfo : AppUserInfo
    {
        /// <summary>
        /// 平台编号
        /// </summary>
        public string PlatformNo { get; set; }

        /// <summary>
        /// 回调地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 临时口令
        /// </summary>
        public TokenModel Token { get; set; }

        /// <summary>
        /// 提前主动刷新时间点（秒）
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken { get; set; }

        public ThirdAppInfo()
        {
        }

        public ThirdAppInfo(string appKey, string appSecret) : base(appKey, appSecret)
        {
        }

        public ThirdAppInfo(int appID, string appKey, string appSecret) : base(appID, appKey, appSecret)
        {
        }

        public ThirdAppInfo(string appKey, string appSecret, string platformNo) : this(appKey, appSecret)
        {
            PlatformNo = platformNo;
        }

        public ThirdAppInfo(string appKey, string appSecret, string platformNo, string url)
            : this(appKey, appSecret, platformNo)
        {
            Url = url;
        }

        public ThirdAppInfo(string appKey, string appSecret, string platformNo, string url,
            int aheadOfTimeOnRefreshAccessToken)
            : this(appKey, appSecret, platformNo, url)
        {
            AheadOfTimeOnRefreshAccessToken = aheadOfTimeOnRefreshAccessToken;
        }
    }
}
