namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// Timeout is 0, the default, so an unset status reads as Timeout.
    /// </summary>
    public enum ResStatus
    {
        /// <summary>
        /// 超时
        /// </summary>
        Timeout = 0,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Failure = 2,

        // the name ClientCommunicatorLorrador (017) uses for Failure
        Fail = Failure,
    }
}
