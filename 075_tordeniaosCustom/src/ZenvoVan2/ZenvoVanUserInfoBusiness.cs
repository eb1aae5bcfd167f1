/*
 * Exposes ZenvoVan user lookup and the third-party id update over a DAO fetched from ObjectFactory
 * on first use. The update's outcome is turned into a ResResult instead of letting errors escape.
 */
using tordenia.os.Custom.ZenvoVan;
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.ZenvoVan2
{
    public class ZenvoVanUserInfoBusiness : ZenvoVanUserInfoService
    {
        #region user
        private ZenvoVanUserInfoDao _userDao = null;
        private ZenvoVanUserInfoDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<ZenvoVanUserInfoDao>();
                }

                return _userDao;
            }
        }
        public UserInfoModel GetUserInfoByUserNo(string userNo)
        {
            return UserDao.GetUserInfoByUserNo(userNo);
        }

        public ResResult UpdateExamineCompanyUser(string userNo, string thirdUserID)
        {
            ResResult res = new ResResult();
            try
            {
                int rows = UserDao.UpdateExamineCompanyUser(userNo, thirdUserID);
                // Zero rows means no user matched userNo, which is reported as error code 1 with a
                // message naming both ids.
                if (rows == 0)
                {
                    res = new ResResult(1, $"更新受访公司人员【{userNo}】的第三方人员ID【{thirdUserID}】已不存在");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message returned, so callers see ErrCode 1 both
                // for a missing user and for a failure.
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"更新受访公司人员【{userNo}】的第三方人员ID【{thirdUserID}】时出现错误", ex);
            }

            return res;
        }
        #endregion
    }
}
