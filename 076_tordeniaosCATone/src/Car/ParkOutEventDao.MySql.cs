/*
 * Supplies the MySQL form of the park-out event list query. It builds a row-count statement and a
 * list statement over Cat_ParkOutEvent and hands both to DBAccessor.QueryWithFormat.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// ParkOutEvent数据访问接口（MySql实现）
    /// </summary>
    public partial class ParkOutEventDaoMySql : ParkOutEventDaoSqlServer
    {
        public override DBQueryResult<ParkOutEventModel> GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat)
        {
            // Built once and used in both statements, so the count and the list filter exactly the
            // same rows.
            string where = GetWhere(condition);

            string SqlForRownum = string.Format("SELECT COUNT(1) AS rownum FROM Cat_ParkOutEvent {0}", where);
            // Newest events come first; rows with equal EventID are then ordered by EventTime,
            // newest first.
            string SqlForList = string.Format("{0} {1} ORDER BY EventID DESC,EventTime DESC", SQL_GET, where);

            return DBAccessor.QueryWithFormat<ParkOutEventModel>(SqlForRownum, SqlForList, this, queryFormat);
        }
    }
}
