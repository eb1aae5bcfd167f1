/*
 * Defines a marker interface for upload payloads and the response returned for them. From converts
 * a ResResult into that response shape.
 */
namespace tordenia.os.Util
{
    /// <summary>
    /// 客户端同步通信请求：由要上传的数据对象实现
    /// </summary>
    public interface ClientSyncCommunicatorRequest
    {
    }

    /// <summary>
    /// 客户端同步通信应答：Code 200 表示成功
    /// </summary>
    public class ClientSyncCommunicatorResponse
    {
        public ClientSyncCommunicatorResponse()
        {
        }

        public ClientSyncCommunicatorResponse(int code, string msg)
        {
            Code = code;
            Msg = msg;
        }

        public int Code { get; set; }

        public string Msg { get; set; }

        /// <summary>
        /// ErrCode 0 becomes Code 200, and any other code passes through unchanged, so ErrCode 3
        /// gives Code 3. ErrMsg is copied as is.
        /// </summary>
        public static ClientSyncCommunicatorResponse From(ResResult result)
        {
            return new ClientSyncCommunicatorResponse
            {
                Code = result.ErrCode == 0 ? 200 : result.ErrCode,
                Msg = result.ErrMsg
            };
        }
    }
}
