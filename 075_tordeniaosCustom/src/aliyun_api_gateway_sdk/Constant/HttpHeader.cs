/*
 * Holds standard HTTP header names as string constants, so request-building code can refer to them
 * without repeating literals.
 */
namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    /// <summary>
    /// 文档见：https://help.aliyun.com/document_detail/29475.html?spm=api-workbench.API%20Document.0.0.757d5850tJkWwg#undefined
    /// </summary>
    public class HttpHeader
    {
        public const string HTTP_HEADER_ACCEPT = "Accept";
        /// <summary>
        /// Names the header that carries a body MD5 digest; only the name is defined here.
        /// </summary>
        public const string HTTP_HEADER_CONTENT_MD5 = "Content-MD5";
        public const string HTTP_HEADER_CONTENT_TYPE = "Content-Type";
        public const string HTTP_HEADER_USER_AGENT = "User-Agent";
        public const string HTTP_HEADER_DATE = "Date";
    }
}
