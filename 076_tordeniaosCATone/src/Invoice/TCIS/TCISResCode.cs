namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 天诚同创接口返回码
    /// </summary>
    public class TCISResCode
    {
        /// <summary>
        /// 交易成功
        /// </summary>
        public const string Success = "1";

        /// <summary>
        /// 无效密码。
        /// </summary>
        public const string InvalidPassword = "10001";

        /// <summary>
        /// 未定义错误
        /// </summary>
        public const string UndefinedError = "999";
    }
}
