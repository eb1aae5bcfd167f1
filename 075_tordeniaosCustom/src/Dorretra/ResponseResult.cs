/*
 * Holds the shapes of two kinds of reply. ResponseResult is the transaction gateway reply, where a
 * success code only means the call went through and retcode must still be checked for the business
 * outcome. BaseResponse and ResultData describe a login-style reply that carries tokens.
 */
namespace tordenia.os.Custom.Dorretra
{
    public class ResponseResult
    {
        /// <summary>
        /// 状态码
        /// 成功：”S000000”，返回状态码为成功，不保证业务处理成功，
        /// 调用方需对返回报文体retcode 标签进行解析判定；
        /// 失败：其他，返回状态码失败
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 交易码
        /// </summary>
        public string cmd { get; set; }
        /// <summary>
        /// ‘YYYYMMDDHHMISS’, 发送方日 
        /// 期时间，由市公安局提供
        /// </summary>
        public string time { get; set; }
        /// <summary>
        /// 返回码
        /// 0000000 :成功；
        /// 非0000000 :失败
        /// </summary>
        public string retcode { get; set; }
        /// <summary>
        /// retcode=0000000 :时返回else失败原因
        /// </summary>
        public string retmsg { get; set; }
        /// <summary>
        /// 交易要素投
        /// </summary>
        public ResponseParam data { get; set; }

    }

    /// <summary>
    /// Uses public fields, not properties; read success and error before relying on result, which
    /// stays null until something assigns it.
    /// </summary>
    public class BaseResponse
    {
        public ResultData result;
        public string error;
        public bool success;
        public string targetUrl;
        public bool unAuthorizedRequest;
    }
    /// <summary>
    /// Carries expiry twice, as expires_in text and as the expireInSeconds number, and the two are
    /// kept as separate fields.
    /// </summary>
    public class ResultData
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string refresh_token { get; set; }
        public string expires_in { get; set; }
        public string scope { get; set; }
        public bool faceIdentify { get; set; }
        public bool passwdExpired { get; set; }
        public string encryptedAccessToken { get; set; }
        public int expireInSeconds { get; set; }
        public int userId { get; set; }
    }


}
