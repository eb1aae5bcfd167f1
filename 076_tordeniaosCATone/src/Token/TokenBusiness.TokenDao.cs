/*
 * Holds the TokenDao that the token service works through; the field starts null until assigned.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    public partial class TokenBusiness : TokenService
    {
        #region Spring注入
        private TokenDao _TokenDao = null;

#endregion
#region 获取信息
#endregion
#region 删除令牌信息
        #endregion
    }
}
