/*
 * Maps user types and numeric user status codes to Chinese display names. The two lookups are
 * independent static switches with no shared state, so they can be called in any order. They
 * differ on unlisted input: an unlisted user type throws, while an unlisted status code yields
 * null.
 */
using System;

using tordenia.os.Common;


namespace tordenia.os.CATone.User {
    /// <summary>
    /// 用户管理工具类
    /// </summary>
    public static partial class UserUtil {

        /// <summary>
        /// 用户类型 | 用户类型名称(UserType)
        /// </summary>
        /// <param name="userType">用户类型 | 用户类型(UserType)</param>
        /// <returns>用户类型名称 | 用户类型名称(UserType Name)</returns>
        public static string GetUserTypeName( UserType userType ) {
            // Starts as null, but every listed case assigns a name and the default throws, so this
            // method never returns null.
            string userTypeName = null;
            switch( userType ) {
                case UserType.AllUser:
                    userTypeName = "所有用户";
                    break;
                case UserType.NormalUser:
                    userTypeName = "普通用户";
                    break;
                case UserType.Tenant:
                    userTypeName = "租户";
                    break;
                case UserType.Owner:
                    userTypeName = "业主";
                    break;
                case UserType.HouseOwner:
                    userTypeName = "户主";
                    break;
                case UserType.Merchant:
                    userTypeName = "商户";
                    break;
                case UserType.Dept:
                    userTypeName = "部门专员";
                    break;
                case UserType.Police:
                    userTypeName = "保卫专员";
                    break;
                case UserType.HostManager:
                    userTypeName = "物业管理员";
                    break;
                case UserType.HostWorker:
                    userTypeName = "物业操作员";
                    break;
                case UserType.TalkbackManager:
                    userTypeName = "对讲管理员";
                    break;
                case UserType.Unknow:
                    userTypeName = "游客";
                    break;
                case UserType.System:
                    userTypeName = "系统用户";
                    break;
                default:
                    // Any UserType value without a case, such as an arbitrary integer cast to the
                    // enum, ends here instead of yielding a name. A new enum member therefore
                    // needs its own case here.
                    throw new ArgumentOutOfRangeException("userType");
            }
            return userTypeName;
        }


        /// <summary>
        /// 用户状态代码 | 用户状态名称
        /// </summary>
        /// <param name="userStatus">用户状态代码 | 用户状态(启用、停用等)</param>
        /// <returns>用户状态名称 | 用户状态名称</returns>
        public static string GetUserStatusName( Int32 userStatus ) {
            // Stays null when the code matches no case.
            string statusName = null;
            // The named codes are not contiguous: only 1 to 4, 20 and 30 to 33 have names. Any
            // other code, such as 0, 5 or 21, falls through to default.
            switch( userStatus ) {
                case 1:
                    statusName = "启用";
                    break;
                case 2:
                    statusName = "停用";
                    break;
                case 3:
                    statusName = "销户";
                    break;
                case 4:
                    statusName = "锁定";
                    break;
                case 20:
                    statusName = "待确认邮箱";
                    break;
                case 30:
                    statusName = "分区确认中";
                    break;
                case 31:
                    statusName = "用户确认中";
                    break;
                case 32:
                    statusName = "分区已拒绝";
                    break;
                case 33:
                    statusName = "用户已拒绝";
                    break;
                // Unlisted codes do not throw, unlike GetUserTypeName, so callers receive null and
                // must handle it before display.
                default:
                    break;
            }
            // Traced examples: input 3 returns "销户", and input 25 returns null.
            return statusName;
        }

    }

}
