using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for visiting-company records. A lookup returns null when the record is
    /// missing or the read fails.
    /// </summary>
    public interface ExamineCompanyUserDao
    {
        /// <summary>
        /// 获取指定ID的来访客户（来访公司）信息
        /// </summary>
        /// <param name="userID">客户（公司）ID</param>
        /// <returns>成功：客户（公司）信息，不存在或失败：null</returns>
        ExamineCompanyUserModel GetExamineCompanyUser(long userID);

        /// <summary>
        /// 已知来访客户（来访公司）档案id，更新第三方id
        /// </summary>
        /// <param name="userID">原有id</param>
        /// <param name="thirdUserID">现有的id</param>
        /// <returns></returns>
        int UpdateExamineCompanyUser(long userID, string thirdUserID);
    }
}
