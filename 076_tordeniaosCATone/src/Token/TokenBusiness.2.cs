using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    public class TokenBusiness : TokenService
    {
        #region Spring注入
        private TokenDao _TokenDao = null;
        private TokenDao TokenDao
        {
            get
            {
                if (_TokenDao == null)
                {
                    _TokenDao = ObjectFactory.GetDao<TokenDao>();
                }
                return _TokenDao;
            }
        }
        #endregion

        #region 获取信息

        /// <summary>
        /// Any exception is returned as ErrCode 1 carrying the exception message.
        /// </summary>
        public ResResult GetToken(String owner)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.TokenDao.GetToken(owner);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("获取令牌【{0}】时出现错误。", owner), e);
            }
            return result;
        }

        public ResResult GetTokenByType(String owner, int tokenType)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.TokenDao.GetToken(owner, tokenType);
            }
            catch (Exception e)
            {
                // 数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("获取令牌【{0},{1}】时出现错误。", tokenType, owner), e);
            }
            return result;
        }

        public ResResult AddToken(TokenModel tokenInfo)
        {
            ResResult result = new ResResult();

            try
            {
                this.TokenDao.AddToken(tokenInfo);
                result.Data2 = tokenInfo;
            }
            catch (Exception e)
            {
                //数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("增加令牌时出现错误。"), e);
            }
            return result;
        }

        public ResResult UpdateToken(TokenModel tokenInfo)
        {
            ResResult result = new ResResult();
            try
            {
                this.TokenDao.UpdateToken(tokenInfo);
                result.Data2 = tokenInfo;
            }
            catch (Exception e)
            {
                //数据库访问出错
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("更新令牌时出现错误。"), e);
            }
            return result;
        }

        /// <summary>
        /// Looks up the token by owner only. An existing token keeps its TokenType and gets a new
        /// UUID and expiry; otherwise a new token is inserted. validTime is in seconds, so 1800
        /// gives an expiry 30 minutes after now.
        /// </summary>
        public ResResult ResetToken(String owner, int tokenType, int validTime)
        {
            ResResult result = null;
            try
            {
                TokenModel tm = this.TokenDao.GetToken(owner);
                if (tm == null)
                {
                    tm = new TokenModel();
                    tm.TokenOwner = owner;
                    tm.Token = ObjectFactory.NewUUID();
                    tm.TokenType = tokenType;
                    tm.CreateDateTime = DateTime.Now;
                    tm.ExpireDateTime = tm.CreateDateTime.AddSeconds(validTime);
                    result = this.AddToken(tm);
                }
                else
                {
                    tm.Token = ObjectFactory.NewUUID();
                    tm.CreateDateTime = DateTime.Now;
                    tm.ExpireDateTime = tm.CreateDateTime.AddSeconds(validTime);
                    result = UpdateToken(tm);
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, e.Message);

                Logger.GetRoot().Error(String.Format("重置令牌【{0},{1},{2}】时出现错误。", owner, tokenType, validTime), e);
            }

            return result;
        }

        /// <summary>
        /// Owner and oldToken must be non-empty and oldToken must match the stored token. A token
        /// with more than 15 minutes left is returned unchanged. For example, one expiring 20
        /// minutes from now is kept, and one expiring in 10 minutes is replaced.
        /// </summary>
        public ResResult RefreshToken(String owner, String oldToken, int validTime)
        {
            ResResult result = null;
            try
            {
                if (String.IsNullOrEmpty(owner))
                {
                    return new ResResult(1, "令牌所有者为空");
                }
                if (String.IsNullOrEmpty(oldToken))
                {
                    return new ResResult(1, "令牌为空");
                }

                TokenModel tm = this.TokenDao.GetToken(owner);
                if (tm != null)
                {
                    if (tm.Token != oldToken)
                    {
                        return new ResResult(1, "令牌无效");// 会话错误：令牌错误
                    }

                    if (tm.ExpireDateTime > DateTime.Now.AddMinutes(15))
                    {
                        result = new ResResult();
                        result.Data2 = tm;
                        return result;// 保持当前的令牌
                    }

                    tm.Token = ObjectFactory.NewUUID();
                    tm.CreateDateTime = DateTime.Now;
                    tm.ExpireDateTime = tm.CreateDateTime.AddSeconds(validTime);
                    result = UpdateToken(tm);
                }
                else
                {
                    // Code 740 means there is no token for this owner, so refresh is refused
                    // rather than creating one.
                    result = new ResResult(740, "禁止刷新令牌");// 会话错误：业务错误【禁止刷新令牌】
                }
            }
            catch (Exception e)
            {
                result = new ResResult(1, e.Message);

                Logger.GetRoot().Error(String.Format("刷新令牌【{0},{1}】时出现错误。", owner, validTime), e);
            }

            return result;
        }

        #endregion

        #region 删除令牌信息

        public ResResult DeleteToken(String owner)
        {
            ResResult result = new ResResult();
            try
            {
                // Success carries whatever DeleteToken returns, so ErrCode 0 alone does not mean a
                // row was removed.
                result.Success = this.TokenDao.DeleteToken(owner);
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("删除令牌【{0}】时出现错误", owner), e);
            }
            return result;
        }

        public ResResult DeleteExpireToken()
        {
            ResResult result = new ResResult();
            try
            {
                // On success, ErrMsg carries the DAO's return value as text, not an error.
                result.ErrMsg = this.TokenDao.DeleteExpireToken().ToString();
            }
            catch (Exception e)
            {
                result.ErrCode = 1;
                result.ErrMsg = e.Message;

                Logger.GetRoot().Error(String.Format("删除过期令牌时出现错误"), e);
            }
            return result;
        }
        #endregion
    }
}
