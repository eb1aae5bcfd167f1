using System;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Maps user type and status codes to display labels.
    /// </summary>
    public static class UserUtil
    {
        /// <summary>
        /// 超级管理员工号
        /// </summary>
        public const string SYS_MANAGER = "10000";

        /// <summary>
        /// 获取用户类型 
        /// </summary>
        /// <param name="userType"></param>
        /// <returns></returns>
        public static string GetUserTypeName(UserType userType)
        {
            // Every UserType value listed here has a label. Any other value throws
            // ArgumentOutOfRangeException, so a newly added enum member needs a case here.
            string typeName = null;
            switch (userType)
            {
                case UserType.All:
                    typeName = "所有用户";
                    break;
                case UserType.ComUser:
                    typeName = "普通用户";
                    break;
                case UserType.Tenant:
                    typeName = "租户";
                    break;
                case UserType.Owner:
                    typeName = "业主";
                    break;
                case UserType.Dorm:
                    typeName = "户主";
                    break;
                case UserType.Shop:
                    typeName = "商户";
                    break;
                case UserType.Depmgr:
                    typeName = "部门专员";
                    break;
                case UserType.Secmgr:
                    typeName = "保卫专员";
                    break;
                case UserType.ProMGR:
                    typeName = "物业管理员";
                    break;
                case UserType.ProOper:
                    typeName = "物业操作员";
                    break;
                case UserType.IntMGR:
                    typeName = "对讲管理员";
                    break;
                case UserType.Tourist:
                    typeName = "游客";
                    break;
                case UserType.SysUser:
                    typeName = "系统用户";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("userType");
            }
            return typeName;
        }

        /// <summary>
        /// 获取用户状态
        /// </summary>
        /// <param name="userStatus"></param>
        /// <returns></returns>
        public static string GetUserStatusName(int userStatus)
        {
            // Unknown status codes return null instead of throwing, so callers must handle a
            // missing label.
            string statusName = null;

            // The codes are not contiguous: 1–4 are account states, 20 is email confirmation, and
            // 30–33 are the confirmation and rejection steps.
            switch (userStatus)
            {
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
            }
            return statusName;
        }
    }
}
