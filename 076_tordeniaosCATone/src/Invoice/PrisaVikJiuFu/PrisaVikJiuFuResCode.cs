namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 接口返回代码
    /// </summary>
    public class PrisaVikJiuFuResCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int Success = 0;

        /// <summary>
        /// 失败
        /// </summary>
        public const int Fail = -1;

        /// <summary>
        /// 失败代码，以此为基准，其它不同的全局定义错误代码 
        /// </summary>
        public const int FailErrorCode = 1000;

        /// <summary>
        /// 未定义的错误
        /// </summary>
        public const string UndefinedError = "999";

    }
}
