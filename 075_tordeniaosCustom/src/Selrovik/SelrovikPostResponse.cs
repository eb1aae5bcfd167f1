/*
 * Holds the HIS reply to a POST request as three strings (result code, message and attachment),
 * all filled by the only constructor declared.
 */
namespace tordenia.os.Custom.Selrovik
{
    /// <summary>
    /// 交付HIS(Post请求返回参数)
    /// </summary>
    public class SelrovikPostResponse
    {
        public string ResultCode { get; set; }

        public string ResultMsg { get; set; }

        public string ResultAttach { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelrovikPostResponse(string resultCode, string resultMsg, string resultAttach)
        {
            this.ResultCode = resultCode;
            this.ResultMsg = resultMsg;
            this.ResultAttach = resultAttach;
        }
    }
}
