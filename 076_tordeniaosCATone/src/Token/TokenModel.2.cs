using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// Session token, looked up by TokenOwner. Refresh replaces Token and both times but keeps
    /// TokenType.
    /// </summary>
    [Serializable()]
    public partial class TokenModel : ResultData
    {

#region 属性
        #endregion
    }
}
