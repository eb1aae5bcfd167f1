namespace tordenia.os.Pub.Company
{
    /// <summary>
    /// Data-access side of CompanyService. Lookups return null on a miss, and the service turns
    /// that into an unsuccessful ResResult.
    /// </summary>
    public interface ExamineCompanyDao
    {
        /// <summary>
        /// 获取指定ID的公司信息
        /// </summary>
        /// <param name="companyID">公司ID</param>
        /// <returns>成功：公司信息，不存在或失败：null</returns>
        ExamineCompanyModel GetExamineCompany(long companyID);

        /// <summary>
        /// Stores the third-party ID against the local company ID. The int result is passed back up
        /// through the service.
        /// </summary>
        int UpdateExamineCompany(long companyID, string thirdCompanyID);

        /// <summary>
        /// 新增公司
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddCompany(ExamineCompanyModel model);

        /// <summary>
        /// 修改公司信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int UpdateCompany(ExamineCompanyModel model);

        /// <summary>
        /// 根据指定的公司编号获取公司信息
        /// </summary>
        /// <param name="otherId"></param>
        /// <returns></returns>
        ExamineCompanyModel GetCompanyBy(string otherId);
    }
}
