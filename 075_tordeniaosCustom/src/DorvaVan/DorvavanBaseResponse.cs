namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// Login response; result carries the token only when success is true, and error is a string
    /// rather than an object.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 响应对象
        /// </summary>
        public ResultData result;

        /// <summary>
        /// 错误对象
        /// </summary>
        public string error;

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success;

        public string targetUrl;

        public bool unAuthorizedRequest;
    }

    /// <summary>
    /// 响应数据
    /// </summary>
    public class ResultData
    {
        public string accessToken { get; set; }

        public string encryptedAccessToken { get; set; }

        /// <summary>
        /// Token lifetime in seconds, counted from when the response is received.
        /// </summary>
        public int expireInSeconds { get; set; }

        public int userId { get; set; }

    }

    /// <summary>
    /// Same envelope as BaseResponse, but result is a raw string that callers parse themselves.
    /// </summary>
    public class DorvaVanResult
    {
        /// <summary>
        /// 响应对象
        /// </summary>
        public string result;

        /// <summary>
        /// 错误对象
        /// </summary>
        public string error;

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success;

        public string targetUrl;

        public bool unAuthorizedRequest;
    }

}
