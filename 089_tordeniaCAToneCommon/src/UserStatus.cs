using tordenia.Util;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 用户状态 as the admin user pages compare and set UserModel.Status (an int): the numbers of UserStauts
    /// </summary>
    public static class UserStatus
    {
        public const int 启用 = (int)UserStauts.Active;
        public const int 停用 = (int)UserStauts.Disable;
        /// <summary>待确认邮箱</summary>
        public const int 待确认 = (int)UserStauts.Verifying;
    }
}
