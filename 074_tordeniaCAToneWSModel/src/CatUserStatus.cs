namespace tordenia.CATone.WSModel
{
    /// <summary>
    /// Account status codes kept as plain int constants, grouped by range: 1-4 basic states, 20s
    /// registration, 30s area or user confirmation. Callers compile these values in, so changing
    /// one needs them rebuilt.
    /// </summary>
    public class CatUserStatus
    {
        /// <summary>
        /// 启用
        /// </summary>
        public const int Use = 1;
        /// <summary>
        /// 禁用
        /// </summary>
        public const int Suspend = 2;
        /// <summary>
        /// 已删除
        /// </summary>
        public const int Delete = 3;
        /// <summary>
        /// 锁定
        /// </summary>
        public const int Lock = 4;
        /// <summary>
        /// 等待邮箱确认
        /// </summary>
        public const int WaitingForConfirmingEmail = 20;
        /// <summary>
        /// 等待完成注册
        /// </summary>
        public const int WaitingForFinishingRegister = 21;
        /// <summary>
        /// 区域确认
        /// </summary>
        public const int ConfirmingByArea = 30;
        /// <summary>
        /// 用户确认
        /// </summary>
        public const int ConfirmingByUser = 31;
        /// <summary>
        /// 区域拒绝
        /// </summary>
        public const int RejectedByArea = 32;
        /// <summary>
        /// 用户拒绝
        /// </summary>
        public const int RejectedByUser = 33;
    }
}
