namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百望系统的返回码
    /// </summary>
    public class PrisavikResCode
    {
        /// <summary>
        /// 返回码：成功
        /// </summary>
        public const string Success = "success";
        /// <summary>
        /// Compared as a string, like Success.
        /// </summary>
        public const string InvalidPassword = "10001";
        /// <summary>
        /// Catch-all code for errors with no specific meaning.
        /// </summary>
        public const string UndefinedError = "999";//未定义错误
    }
}
