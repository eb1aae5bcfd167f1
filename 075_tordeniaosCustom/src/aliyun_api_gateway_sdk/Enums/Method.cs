/*
 * Request kinds: the HTTP verb, and for POST and PUT the body form.
 */
namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Enums
{
    public enum Method
    {
        GET,
        POST_FORM,   
        POST_STRING,
        POST_BYTES,   
        PUT_STRING,
        PUT_BYTES,  
        DELETE
    }
}
