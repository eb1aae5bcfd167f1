namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    /// <summary>
    /// Const strings are compiled into callers, so changing one requires rebuilding the callers.
    /// Verb strings are upper case, as HTTP method tokens are case sensitive.
    /// </summary>
    public class HttpMethod
    {
        public const string GET = "GET";
        public const string POST = "POST";
        public const string PUT = "PUT";
        public const string DELETE = "DELETE";
        public const string HEAD = "HEAD";
    }
}
