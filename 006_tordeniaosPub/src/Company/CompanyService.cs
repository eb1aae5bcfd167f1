using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Company
{
    /// <summary>
    /// WCF contract for company records. Every member wraps its result in ResResult, so callers
    /// check success there rather than testing for null.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(ExamineCompanyModel))]
    public interface CompanyService
    {
        /// <summary>
        /// 获取指定ID的公司信息
        /// </summary>
        /// <param name="companyID">公司ID</param>
        /// <returns>返回公司信息，无找到则返回不成功的结果。</returns>
        [OperationContract]
        ResResult GetExamineCompany(long companyID);

        /// <summary>
        /// 公司档案更新
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="thirdCompanyID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateExamineCompany(long companyID, string thirdCompanyID);

        /// <summary>
        /// 新增公司
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddCompany(ExamineCompanyModel model);

        /// <summary>
        /// 修改公司信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateCompany(ExamineCompanyModel model);

        /// <summary>
        /// 根据指定的公司编号获取公司信息
        /// </summary>
        /// <param name="otherId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetCompanyBy(string otherId);
    }
}
