namespace tordenia.AlipayServices
{
    /// <summary>
    /// Values mirror numeric platform codes, so they must not be renumbered. Failed = 0 is also
    /// what an unset value holds. Busy = 20000 matches the code that query results report as
    /// UNKNOWN.
    /// </summary>
    public enum AlipayGlobalCode
    {
        /// <summary>
        /// 失败。
        /// </summary>
        Failed = 0,

        /// <summary>
        /// 操作成功。
        /// </summary>
        Success = 200,

        /// <summary>
        /// 用户没有设置菜单。
        /// </summary>
        NoSetMenu = 11031,

        /// <summary>
        /// 服务暂时不可用，请稍后重试。
        /// </summary>
        Busy = 20000,

        /// <summary>
        /// 超出授权范围，无权限获取这个数据。
        /// </summary>
        InsufficientTokenPermissions = 20001,

        /// <summary>
        /// 缺少必选参数。
        /// </summary>
        MissingRequiredArguments = 40001,

        /// <summary>
        /// 非法参数。
        /// </summary>
        InvalidArguments = 40002,

        /// <summary>
        /// 业务处理失败。
        /// </summary>
        InsufficientConditions = 40003,

        /// <summary>
        /// 调用超过限制
        /// </summary>
        CallLimited = 40005,

        /// <summary>
        /// Access Token缺失或无效
        /// </summary>
        InsufficientPermissions = 40006
    }
}
