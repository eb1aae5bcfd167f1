/*
 * Implements SecurityService by checking operator credentials against stored records and by
 * forwarding every blacklist query to BlackListDao unchanged. Both DAOs are fetched from
 * ObjectFactory on first use and kept on the instance, so an instance that only signs operators in
 * never creates the blacklist DAO. SignIn asks SecurityUtil for a token only after the password
 * matches, and SignOut passes that token back to SecurityUtil for removal.
 */
using System.Collections.Generic;
using tordenia.os.Pub.BlackList;
using tordenia.os.Pub.Operator;
using tordenia.os.Util;

namespace tordenia.os.Pub.Security
{
    public class SecurityBusiness : SecurityService
    {
        private OperatorDao _operatorDao;
        private OperatorDao OperatorDao
        {
            get
            {
                // A null field means the DAO has not been fetched yet; after the first call every
                // access returns the same DAO.
                if (_operatorDao == null)
                {
                    _operatorDao = ObjectFactory.GetDao<OperatorDao>();
                }
                return _operatorDao;
            }

        }

        private BlackListDao _blackListDao;
        private BlackListDao BlackListDao
        {
            get
            {
                if (_blackListDao == null)
                {
                    _blackListDao = ObjectFactory.GetDao<BlackListDao>();
                }
                return _blackListDao;
            }

        }

        /// <summary>
        /// 系统签入
        /// </summary>
        /// <param name="operNo">操作员工号</param>
        /// <param name="password">密码</param>
        /// <returns>返回签入 Token.如果返回用户名或密码不对.则返回空串</returns>
        public string SignIn(string operNo, string password)
        {

            // A null model means no operator has this number, and it is then handled exactly like
            // a wrong password.
            OperatorModel model = OperatorDao.GetOperatorByNo(operNo);

            // The string != is an ordinal, case-sensitive comparison, so "Abc" against a stored
            // "abc" fails, and the caller gets an empty string with no sign of which check failed.
            if (model == null || model.Password != password)
            {
                return string.Empty;
            }

            // The token is built from the supplied number and password, not from the loaded model.
            return SecurityUtil.CreateToken(operNo, password);

        }

        /// <summary>
        /// 系统签出
        /// </summary>
        /// <param name="token">签入标记</param>
        public void SignOut(string token)
        {
            SecurityUtil.RemoveToken(token);
        }

        /// <summary>
        /// 获取黑名单典的最新版本
        /// </summary>
        /// <returns>返回黑名单典的最新版本.该版本号与BlackListModel.SyncVersion字段的值相同.</returns>
        public int GetBlackListVersion()
        {
            return BlackListDao.GetVersion();
        }

        /// <summary>
        /// 获取全量的黑名单典
        /// </summary>
        /// <returns>返回黑名单的摘要</returns>
        public List<BlackListBase> GetBaseBlackList()
        {
            // Returns BlackListBase summaries, while GetCompleteBlackList asks the DAO for full
            // BlackListModel rows.
            return BlackListDao.GetBaseBlackList();
        }

        /// <summary>
        /// 获取全量的黑名单典
        /// </summary>
        /// <returns>返回全量的黑名单典</returns>
        public List<BlackListModel> GetCompleteBlackList()
        {
            return BlackListDao.GetCompleteBlackList();
        }

        /// <summary>
        /// 获取黑名单典的历史.
        /// </summary>
        /// <param name="cardNo">车主身份证号</param>
        /// <returns>返回黑名单典的历史的摘要</returns>
        public List<BlackListBase> GetBaseHistoryBlackList(string cardNo)
        {
            return BlackListDao.GetBaseHistoryBlackList(cardNo);
        }

        /// <summary>
        /// 获取指定版本之后的所有黑名单历史摘要
        /// </summary>
        /// <param name="syncVersion">指定版本</param>
        /// <returns>返回指定版本之后的所有黑名单历史摘要</returns>
        public List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion)
        {
            // Takes a version of the same kind GetBlackListVersion returns, so a caller holding an
            // older version can fetch only the history after it.
            return BlackListDao.GetBaseHistoryBlackListAfter(syncVersion);
        }

        /// <summary>
        /// 获取黑名单典的历史.
        /// </summary>
        /// <param name="cardNo">车主身份证号</param>
        /// <returns>返回完整的黑名单典的历史</returns>
        public List<BlackListModel> GetCompleteHistoryBlackList(string cardNo)
        {
            return BlackListDao.GetCompleteHistoryBlackList(cardNo);
        }

        /// <summary>
        /// 获取指定版本之后的所有黑名单历史
        /// </summary>
        /// <param name="syncVersion">指定版本</param>
        /// <returns>返回指定版本之后的所有黑名单历史</returns>
        public List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion)
        {
            return BlackListDao.GetCompleteHistoryBlackListAfter(syncVersion);
        }
    }
}
