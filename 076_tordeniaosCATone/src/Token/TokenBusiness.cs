/*
 * Wraps TokenDao calls for reading, adding, replacing, refreshing and deleting tokens stored per
 * owner. Each method turns an exception into a ResResult with ErrCode 1 and the exception message,
 * and logs it. Successful reads and writes put the TokenModel in Data2. ResetToken and
 * RefreshToken both issue a new UUID, created now and expiring validTime seconds later, and save
 * it through AddToken or UpdateToken. The DAO is obtained lazily on first use.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// 令牌基础服务
    /// </summary>
    public partial class TokenBusiness : TokenService
    {
        /// <summary>
        /// 令牌数据访问对象
        /// </summary>
        private TokenDao TokenDao
        {
            get
            {
                // The DAO is fetched from ObjectFactory on first access and cached in _TokenDao
                // for later calls.
                if (_TokenDao == null)
                {
                    _TokenDao = ObjectFactory.GetDao<TokenDao>();
                }
                return _TokenDao;
            }
        }

        /// <summary>
        /// 根据令牌所有者获取令牌
        /// </summary>
        /// <param name="owner">令牌所有者</param>
        /// <returns>令牌</returns>
        public ResResult GetToken(string owner)
        {
            ResResult result = new ResResult();
            try
            {
                // Only a DAO exception counts as failure here. Whatever the DAO returns for an
                // unknown owner is put in Data2 without a check.
                result.Data2 = this.TokenDao.GetToken(owner);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取令牌【{0}】时出现错误。", owner), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据令牌所有者令牌类型获取令牌
        /// </summary>
        /// <param name="owner">令牌所有者</param>
        /// <param name="tokenType">令牌类型</param>
        /// <returns>令牌</returns>
        public ResResult GetTokenByType(string owner, int tokenType)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.TokenDao.GetToken(owner, tokenType);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                // The log message puts tokenType before owner, the reverse of the parameter order.
                Logger.GetRoot().Error(string.Format("获取令牌【{0},{1}】时出现错误。", tokenType, owner), ex);
            }
            return result;
        }

        /// <summary>
        /// 增加一个令牌
        /// </summary>
        /// <param name="tokenInfo">令牌</param>
        /// <returns>增加的令牌</returns>
        public ResResult AddToken(TokenModel tokenInfo)
        {
            ResResult result = new ResResult();
            try
            {
                this.TokenDao.AddToken(tokenInfo);
                // Data2 is the same TokenModel instance that was passed in, and it is set only
                // after the DAO call returns without error.
                result.Data2 = tokenInfo;
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("增加令牌时出现错误。"), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新令牌
        /// </summary>
        /// <param name="tokenInfo">令牌</param>
        /// <returns>更新的令牌</returns>
        public ResResult UpdateToken(TokenModel tokenInfo)
        {
            ResResult result = new ResResult();
            try
            {
                this.TokenDao.UpdateToken(tokenInfo);
                result.Data2 = tokenInfo;
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新令牌时出现错误。"), ex);
            }
            return result;
        }

        /// <summary>
        /// 重置或增加令牌
        /// </summary>
        /// <param name="owner">令牌所有者</param>
        /// <param name="tokenType">令牌类型</param>
        /// <param name="validTime">有效期(秒)</param>
        /// <returns>重置或增加的令牌</returns>
        public ResResult ResetToken(string owner, int tokenType, int validTime)
        {
            ResResult result = null;
            try
            {
                // Looks up by owner only, so tokenType is used only when a new record is created;
                // an existing token keeps its stored type.
                TokenModel tokenInfo = this.TokenDao.GetToken(owner);
                if (tokenInfo == null)
                {
                    tokenInfo = new TokenModel();
                    tokenInfo.TokenOwner = owner;
                    tokenInfo.Token = ObjectFactory.NewUUIDWithFullChars();
                    tokenInfo.TokenType = tokenType;
                    tokenInfo.CreateDateTime = System.DateTime.Now;
                    // For example, validTime 7200 with creation at 10:00 gives an expiry of 12:00.
                    tokenInfo.ExpireDateTime = tokenInfo.CreateDateTime.AddSeconds(validTime);
                    result = this.AddToken(tokenInfo);
                }
                else
                {
                    tokenInfo.Token = ObjectFactory.NewUUIDWithFullChars();
                    tokenInfo.CreateDateTime = System.DateTime.Now;
                    tokenInfo.ExpireDateTime = tokenInfo.CreateDateTime.AddSeconds(validTime);
                    // AddToken and UpdateToken catch their own DAO errors and return them as
                    // results, so this catch mostly sees errors from the lookup.
                    result = this.UpdateToken(tokenInfo);
                }
            }
            catch (System.Exception ex)
            {
                result = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("重置令牌【{0},{1},{2}】时出现错误。", owner, tokenType, validTime), ex);
            }
            return result;
        }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        /// <param name="owner">令牌所有者</param>
        /// <param name="oldToken">原令牌</param>
        /// <param name="validTime">有效期(秒)</param>
        /// <returns>刷新后的令牌</returns>
        public ResResult RefreshToken(string owner, string oldToken, int validTime)
        {
            ResResult result = null;
            try
            {
                //增加无效令牌判断
                if(string.IsNullOrEmpty(owner)){
                    // An empty owner or old token fails with code 1 before any DAO access.
                    return new ResResult(1, "令牌所有者为空");
                }
                
                if (string.IsNullOrEmpty(oldToken)){
                    return new ResResult(1, "令牌为空");
                }
                
                TokenModel tokenInfo = this.TokenDao.GetToken(owner);
                
                if (tokenInfo != null)
                {
                    if (tokenInfo.Token != oldToken)
                    {
                        // A token that differs from the stored one is rejected without changing
                        // the stored record.
                        return new ResResult(1, "令牌无效");
                    }
                    else
                    {
                        //大于15分钟时，不刷新
                        if (tokenInfo.ExpireDateTime > System.DateTime.Now.AddMinutes(15))
                        {
                            // For example, with the expiry 20 minutes away the current token is
                            // returned unchanged; with it 10 minutes away, exactly 15 away or
                            // already past, a new one is issued.
                            result = new ResResult();
                            result.Data2 = tokenInfo;
                            
                            return result;
                        }
                        else
                        {
                            // The new value replaces the old one, so later refresh calls that pass
                            // the old token get "令牌无效".
                            tokenInfo.Token = ObjectFactory.NewUUIDWithFullChars();
                            tokenInfo.CreateDateTime = System.DateTime.Now;
                            tokenInfo.ExpireDateTime = tokenInfo.CreateDateTime.AddSeconds(validTime);
                            
                            result = this.UpdateToken(tokenInfo);
                        }
                    }
                }
                else
                {
                    // An owner with no stored token gets code 740 and no token is created;
                    // ResetToken is the path that creates one.
                    return new ResResult(740, "禁止刷新令牌");
                }
            }
            catch (System.Exception ex)
            {
                result = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(string.Format("刷新令牌【{0},{1}】时出现错误。", owner, validTime), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除令牌
        /// </summary>
        /// <param name="owner">令牌所有者</param>
        /// <returns>删除是否成功</returns>
        public ResResult DeleteToken(string owner)
        {
            ResResult result = new ResResult();
            try
            {
                // Success takes the DAO's boolean, so deleting an owner that does not exist can
                // report false without an error code.
                result.Success = this.TokenDao.DeleteToken(owner);
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除令牌【{0}】时出现错误", owner), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除过期令牌
        /// </summary>
        /// <returns>操作结果</returns>
        public ResResult DeleteExpireToken()
        {
            ResResult result = new ResResult();
            try
            {
                // The DAO's return value is returned as text in ErrMsg, not in Data2.
                result.ErrMsg = this.TokenDao.DeleteExpireToken().ToString();
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("删除过期令牌时出现错误"), ex);
            }
            return result;
        }
    }
}
