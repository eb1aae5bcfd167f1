namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    /// <summary>
    /// Const strings are compiled into callers, so changing one requires rebuilding the callers.
    /// </summary>
    public partial class HttpMethod
    {
        public const string GET = "GET";
        public const string POST = "POST";
        public const string PUT = "PUT";
        public const string DELETE = "DELETE";
        public const string HEAD = "HEAD";
    }
}
