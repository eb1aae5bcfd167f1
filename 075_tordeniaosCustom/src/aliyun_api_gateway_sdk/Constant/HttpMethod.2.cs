namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    /// <summary>
    /// Verb strings are upper case, as HTTP method tokens are case sensitive.
    /// </summary>
    public partial class HttpMethod
    {
    }
}
