/*
 * Collects the Content-Type header values for request bodies as string constants. Each one
 * declares UTF-8 as its charset, and the class carries no state.
 */
namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Constant
{
    public class ContentType
    {
        /// <summary>
        /// Used for bodies encoded as URL form fields, that is, key=value pairs joined by "&amp;".
        /// </summary>
        public const string CONTENT_TYPE_FORM = "application/x-www-form-urlencoded; charset=utf-8";

        /**
      * 请求的Body内容为二进制流
      **/
        public const string CONTENT_TYPE_STREAM = "application/octet-stream; charset=utf-8";

        /**
      * 请求的Body内容为JSON
      **/
        public const string CONTENT_TYPE_JSON = "application/json; charset=utf-8";

        /**
        * 请求的Body内容为XML
        **/
        public const string CONTENT_TYPE_XML = "application/xml; charset=utf-8";

        /**
        * 请求的Body内容为Text
        **/
        public const string CONTENT_TYPE_TEXT = "application/text; charset=utf-8";
        public ContentType()
        {
        }
    }
}
