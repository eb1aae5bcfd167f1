namespace tordenia.Util.Zego
{
    /// <summary>
    /// 即构返回值
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        success = 0,
        /// <summary>
        /// appID错误
        /// </summary>
        appIDInvalid = 1,
        /// <summary>
        /// userID错误
        /// </summary>
        userIDInvalid = 3,
        /// <summary>
        /// secretInvalid错误
        /// </summary>
        secretInvalid = 5,
        /// <summary>
        /// 有效期错误
        /// </summary>
        effectiveTimeInSecondsInvalid = 6,
        // the name TokenManager (089) uses
        Success = success
    }
}
