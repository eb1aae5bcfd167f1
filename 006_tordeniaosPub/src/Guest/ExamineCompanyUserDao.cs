namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Users are keyed by a long userID, and the third-party ID is stored as a string.
    /// Data-access contract for visiting-company records. A lookup returns null when the record is
    /// missing or the read fails.
    /// </summary>
    public interface ExamineCompanyUserDao
    {
        /// <summary>
        /// 获取单条对象信息
        /// <param name="userID"></param>
        /// </summary>
        ExamineCompanyUserModel GetExamineCompanyUser(long userID);

        /// <summary>
        /// 修改数据
        /// <param name="userID"></param>
        /// <param name="thirdUserID"></param>
        /// </summary>
        int UpdateExamineCompanyUser(long userID, string thirdUserID);
    }
}
