/*
 * Inherits everything from TollInfoRecipientsDaoSqlServer, adding only an empty parameterless
 * constructor.
 */
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo
{
    public class TollInfoRecipientsDaoMySql : TollInfoRecipientsDaoSqlServer
    {
        public TollInfoRecipientsDaoMySql()
        {
            
        }

    }
}
