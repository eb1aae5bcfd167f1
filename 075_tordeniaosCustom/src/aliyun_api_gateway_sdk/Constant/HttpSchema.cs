/*
 * Holds the two URL scheme prefixes, each ending in "://", for joining to a host name.
 */
namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    public class HttpSchema
    {
        public const string HTTP = "http://";
        public const string HTTPS = "https://";

        public HttpSchema()
        {

        }
    }
}
