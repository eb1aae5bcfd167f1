/*
 * Wraps each ExamineCompanyDao call in a ResResult envelope. On success the DAO's return value
 * goes into Data2, or, for the update methods, a zero row count becomes an error result. If the
 * call throws, ErrCode is set to 1, ErrMsg is set to the exception message, and the error is
 * logged with the key values. The DAO is resolved once on first use and then shared by every
 * method.
 */
using System;

using tordenia.os.Util;

namespace tordenia.os.Pub.Company
{
    public class CompanyBusiness : CompanyService
    {
        private ExamineCompanyDao _examineCompanyDao;

        /// <summary>
        /// Resolved from ObjectFactory on the first access and cached in the field, so later calls
        /// reuse the same DAO instance.
        /// </summary>
        private ExamineCompanyDao ExamineCompanyDao
        {
            get
            {
                if (_examineCompanyDao == null)
                {
                    _examineCompanyDao = ObjectFactory.GetDao<ExamineCompanyDao>();
                }
                return _examineCompanyDao;
            }
        }

        public ResResult GetExamineCompany(long companyID)
        {
            ResResult result = new ResResult();
            try
            {
                // Whatever the DAO returns is stored in Data2 unchanged. On an exception, Data2 is
                // never assigned and only ErrCode and ErrMsg describe the failure.
                result.Data2=ExamineCompanyDao.GetExamineCompany(companyID);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取受访公司信息【{0}】时出现错误", companyID), ex);
            }
            return result;
        }

        public ResResult UpdateExamineCompany(long companyID,string thirdCompanyID)
        {
            ResResult result = new ResResult();
            try
            {
                int rows=  ExamineCompanyDao.UpdateExamineCompany(companyID, thirdCompanyID);
                // Zero affected rows means no stored company matched. The result is replaced with
                // error code 1 and a message naming both IDs, and this case is not logged because
                // nothing threw.
                if (rows == 0)
                {
                    result = new ResResult(1, string.Format("受访公司【{0},{1}】已不存在", companyID, thirdCompanyID));
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新受访公司【{0}】的第三方公司ID【{1}】时出现错误", companyID,thirdCompanyID), ex);
            }
            return result;
        }

        public ResResult AddCompany(ExamineCompanyModel model)
        {
            ResResult result = new ResResult();
            try
            {
                // The DAO's return value is written back into the caller's own model as AutoID,
                // and that same object is returned in Data2, so the caller sees the new ID on its
                // instance.
                model.AutoID = ExamineCompanyDao.AddCompany(model);
                result.Data2 = model;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取受访公司信息【{0}】时出现错误", model.FullName), ex);
            }
            return result;
        }

        public ResResult UpdateCompany(ExamineCompanyModel model)
        {
            ResResult result = new ResResult();
            try
            {
                int rows = ExamineCompanyDao.UpdateCompany(model);
                if (rows == 0)
                {
                    // The same zero-row rule as UpdateExamineCompany applies here. The message
                    // names the model's AutoID and FullName instead of the third-party ID.
                    result = new ResResult(1, string.Format("受访公司【{0},{1}】已不存在", model.AutoID, model.FullName));
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新受访公司【{0}】的第三方公司ID【{1}】时出现错误", model.AutoID, model.FullName), ex);
            }
            return result;
        }

        public ResResult GetCompanyBy(string otherId)
        {
            ResResult result = new ResResult();
            try
            {
                // The lookup is keyed by the string otherId rather than the numeric company ID,
                // and the result is passed through in Data2.
                result.Data2 = ExamineCompanyDao.GetCompanyBy(otherId);
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取受访公司信息【{0}】时出现错误", otherId), ex);
            }
            return result;
        }
    }
}
