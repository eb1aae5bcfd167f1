/*
 * Declares a subclass of AppleMsgDaoSqlServer that adds no members, so it behaves exactly like its
 * base.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    public class AppleMsgDaoMySql : AppleMsgDaoSqlServer
    {
    }
}
