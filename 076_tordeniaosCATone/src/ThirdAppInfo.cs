/*
 * Extends the base app credentials with a platform number, endpoint URL, token, refresh lead time
 * and product code.
 */
using tordenia.os.CATone.Token;
using tordenia.os.Util;
namespace tordenia.os.CATone
{
    /// <summary>
    /// Third-party app credentials plus the platform number, endpoint, cached token and product
    /// code used when calling that app.
    /// 第三方应用信息
    /// </summary>
    public class ThirdAppInfo : AppUserInfo
    {
        public string PlatformNo { get; set; }
        public string Url { get; set; }
        public TokenModel Token { get; set; }
        /// <summary>
        /// No constructor changes its default of 0, except the five- and six-argument ones.
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// Leaves every value unset, including the inherited key and secret.
        /// </summary>
        public ThirdAppInfo()
        {

        }
        public ThirdAppInfo(string appKey, string appSecret)
            : base(appKey, appSecret)
        {

        }
        /// <summary>
        /// Only this overload passes an app ID, and it sets none of the extra values.
        /// </summary>
        public ThirdAppInfo(int appID, string appKey, string appSecret)
            : base(appID, appKey, appSecret)
        {
        }
        /// <summary>
        /// Each longer overload chains to the one before and adds one value, so the six-argument
        /// form sets all of them except Token.
        /// </summary>
        public ThirdAppInfo(string appKey, string appSecret, string platformNo)
            : this(appKey, appSecret)
        {
            this.PlatformNo = platformNo;
        }

        public ThirdAppInfo(string appKey, string appSecret, string platformNo, string url)
            : this(appKey, appSecret, platformNo)
        {
            this.Url = url;
        }
        public ThirdAppInfo(string appKey, string appSecret, string platformNo, string url, int aheadOfTimeOnRefreshAccessToken)
            : this(appKey, appSecret, platformNo, url)
        {
            this.AheadOfTimeOnRefreshAccessToken = aheadOfTimeOnRefreshAccessToken;

        }
        public ThirdAppInfo(string appKey, string appSecret, string platformNo, string url, int aheadOfTimeOnRefreshAccessToken,string productCode)
            : this(appKey, appSecret, platformNo, url, aheadOfTimeOnRefreshAccessToken)
        {
            this.ProductCode = productCode;

        }
    }
}
