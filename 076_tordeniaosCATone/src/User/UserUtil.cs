using System;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Maps user type and status codes to display labels.
    /// </summary>
    public static partial class UserUtil
    {
        /// <summary>
        /// 超级管理员工号
        /// </summary>
        public const string SYS_MANAGER = "10000";
    }
}
