using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.Custom.ZenvoVan2
{
    /// <summary>
    /// Data access side of the company service below; it returns an int count where the service
    /// returns ResResult.
    /// </summary>
    public interface ZenvoVanCompanyInfoDao
    {
        /// <summary>
        /// 通过企业Id获取企业信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        CompanyInfoModel GetCompanyInfoByCompanyId(string companyId);

        /// <summary>
        /// 更新企业第三方信息
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="thirdCompanyID"></param>
        /// <returns></returns>
        int UpdateCompanyInfo(long companyID, string thirdCompanyID);
    }

    /// <summary>
    /// WCF facade over ZenvoVanCompanyInfoDao.
    /// </summary>
    [ServiceContract]
    public interface ZenvoVanCompanyInfoService
    {
        /// <summary>
        /// 通过企业Id获取企业信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [OperationContract]
        CompanyInfoModel GetCompanyInfoByCompanyId(string companyId);

        /// <summary>
        ///  更新企业第三方信息
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="thirdCompanyID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateCompanyInfo(long companyID, string thirdCompanyID);
    }

    /// <summary>
    /// Data access for the pending upload cache; the summary says one record while the return type
    /// is a list.
    /// </summary>
    public interface ZenvoVanIORecordDao
    {
        /// <summary>
        /// 获取未上传缓存表记录1条
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.List<ZenvoVanIORecordModel> GetUnuploadIORecord();

        /// <summary>
        /// 更新缓存表上传状态
        /// </summary>
        /// <param name="autoId">缓存表的记录自增id</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns></returns>
        int UpdateIORecordUploadStatus(int autoId, int uploadStatus);
    }

    /// <summary>
    /// Service wrapper over the cache methods, returning ResResult.
    /// </summary>
    [ServiceContract]
    public interface ZenvoVanIORecordService
    {
        /// <summary>
        /// 获取未上传缓存表记录1条
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUnuploadIORecord();

        /// <summary>
        /// 更新缓存表上传状态
        /// </summary>
        /// <param name="autoID">缓存表的记录自增id</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateIORecordUploadStatus(int autoID, int uploadStatus);
    }


    /// <summary>
    /// Data access for user records looked up by work number.
    /// </summary>
    public interface ZenvoVanUserInfoDao
    {
        /// <summary>
        /// 获取工号为userno的用户信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        UserInfoModel GetUserInfoByUserNo(string userNo);

        /// <summary>
        /// 更新审查企业用户功能
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="thirdUserID"></param>
        int UpdateExamineCompanyUser(string userNo, string thirdUserID);
    }

    /// <summary>
    /// Service wrapper over ZenvoVanUserInfoDao.
    /// </summary>
    [ServiceContract]
    public interface ZenvoVanUserInfoService
    {
        /// <summary>
        /// 获取工号为userno
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        UserInfoModel GetUserInfoByUserNo(string userNo);

        /// <summary>
        /// 更新审查企业用户功能
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="thirdUserID"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateExamineCompanyUser(string userNo, string thirdUserID);
    }
}
