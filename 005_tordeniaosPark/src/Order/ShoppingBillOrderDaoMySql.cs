/*
 * Reuses the SQL Server shopping bill order DAO unchanged for MySQL.
 */
namespace tordenia.os.Park.Order
{
    public class ShoppingBillOrderDaoMySql : ShoppingBillOrderDaoSqlServer
    {
    }
}
