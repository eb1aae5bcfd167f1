/*
 * MySQL-named data access class that takes all its behaviour unchanged from
 * GuestOrderDaoSqlServer.
 */
using tordenia.os.Util;


namespace tordenia.os.CATone.Guest
{
    /// <summary>
    /// 数据访问类:GuestOrder
    /// </summary>	
	public class GuestOrderDaoMySql:GuestOrderDaoSqlServer
	{
        public GuestOrderDaoMySql()
		{}
	}
}
