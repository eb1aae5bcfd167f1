/*
 * Holds shared constants for the API gateway client: the HMAC-SHA256 algorithm name, the encoding,
 * the user agent, the separators, a default timeout and the signed-header prefix.
 */
namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    public class Constants
    {
        public const string HMAC_SHA256 = "HmacSHA256";
        public const string ENCODING = "UTF-8";
        public const string USER_AGENT = "demo/aliyun/net";
        public const string LF = "\n";
        public const string SPE1 = ",";
        public const string SPE2 = ":";
        public const int DEFAULT_TIMEOUT = 1000;
        public const string CA_HEADER_TO_SIGN_PREFIX_SYSTEM = "X-Ca-";
    }
}
