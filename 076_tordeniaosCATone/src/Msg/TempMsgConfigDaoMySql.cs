using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 模板消息配置数据访问器MySql版
    /// </summary>
    public class TempMsgConfigDaoMySql : TempMsgConfigDaoSqlServer
    {
    }
}
