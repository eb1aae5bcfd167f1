/*
 * Business layer for visited-company records that delegates to a ZenvoVanCompanyInfoDao created on
 * first use. A lookup by company ID passes straight through. UpdateCompanyInfo stores a
 * third-party company ID and reports both a zero-row update and any exception as ErrCode 1. Only
 * the exception case is logged.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Pub.Company;

namespace tordenia.os.Custom.ZenvoVan2
{
    public class ZenvoVanCompanyInfoBusiness : ZenvoVanCompanyInfoService
    {
        private ZenvoVanCompanyInfoDao _companyInfoDao;

        private ZenvoVanCompanyInfoDao CompanyInfoDao
        {
            // The DAO is fetched from ObjectFactory on first access and reused for the life of
            // this instance.
            get { return _companyInfoDao ?? (_companyInfoDao = ObjectFactory.GetDao<ZenvoVanCompanyInfoDao>()); }
        }

        public CompanyInfoModel GetCompanyInfoByCompanyId(string companyID)
        {
            return CompanyInfoDao.GetCompanyInfoByCompanyId(companyID);
        }

        public ResResult UpdateCompanyInfo(long companyID, string thirdCompanyID)
        {
            var result = new ResResult();
            try
            {
                int readRows = CompanyInfoDao.UpdateCompanyInfo(companyID, thirdCompanyID);
                // Zero affected rows is read as the company no longer existing, and the message
                // includes both IDs.
                if (0 == readRows)
                {
                    result = new ResResult(1, string.Format("受访公司【{0},{1}】已不存在", companyID, thirdCompanyID));
                }
            }
            catch (Exception ex)
            {
                // The exception message goes back to the caller, while the full exception is
                // written to the root logger.
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新受访公司【{0}】的第三方公司ID【{1}】时出现错误", companyID, thirdCompanyID), ex);
            }
            return result;
        }
    }
}
