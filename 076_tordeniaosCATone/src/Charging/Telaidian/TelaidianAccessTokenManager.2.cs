#region using

using System;
using System.Threading;
using tordenia.os.CATone.Token;
using tordenia.os.Util;

#endregion

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 为了让访问特来电的Hub（本系统 —> 特来电平台）能以较少的网络负担保持长期连接，
    /// 访问特来电Hub的access token时开一个新的线程更新Token，并保证任何线程访问该类时能获取有效的Token。
    /// 单例类
    /// </summary>
    public partial class TelaidianAccessTokenManager
    {

#region class public method
#endregion
#region instance public method
#endregion
#region constructor
#endregion
#region instance protected methods
#endregion
#region instance fields
#endregion
#region class fields

        #endregion
    }
}
