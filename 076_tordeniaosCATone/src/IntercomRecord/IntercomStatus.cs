namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 对讲状态
    /// </summary>
    public class IntercomStatus
    {
        /// <summary>
        /// 通话正常
        /// </summary>
        public const int OK = 1;

        /// <summary>
        /// 发起通话
        /// </summary>
        public const int Calling = 2;

        /// <summary>
        /// 正在通话
        /// </summary>
        public const int Connecting = 3;

        /// <summary>
        /// 正在讲话
        /// </summary>
        public const int Saying = 4;

        /// <summary>
        /// 通话失败
        /// </summary>
        public const int CallFailed = 5;

        /// <summary>
        /// 未接通
        /// </summary>
        public const int Ignore = 6;

        /// <summary>
        /// 通话放弃
        /// </summary>
        public const int Timeout = 99;
    }
}
