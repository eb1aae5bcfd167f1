/*
 * Order status query reply: the code and message live in the LormetecDownResponse base as resCode
 * and resMsg, while data is a plain string; a separate class holds one status string.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// 查询订单状态响应类
    /// </summary>
    public class LormetecGetOrderStatusResponse : LormetecDownResponse
    {
        /// <summary>data</summary>
        public string data { get; set; }

        public LormetecGetOrderStatusResponse() : base() { }

        public LormetecGetOrderStatusResponse(string code, string msg)
        {
            this.resCode = code;
            this.resMsg = msg;
        }
    }

    public class LormetecGetOrderStatusResponseData
    {
        public string status { get; set; }

        public LormetecGetOrderStatusResponseData() : base() { }
    }
}
