/*
 * Lists entry events on MySQL by overriding GetParkInEventList with the base class's GetWhere
 * filter and SQL_GET select. It passes a count query and a data query to
 * DBAccessor.QueryWithFormat together with the caller's queryFormat.
 */
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 入场事件MySQL操作
    /// </summary>
    public class ParkInEventDaoMySql : ParkInEventDaoSqlServer
    {
        #region ParkInEventDao members

        /// <summary>
        /// 取得入场事件列表
        /// </summary>
        /// <param name="condition">查询条件  eventId；areaId ；carPlateNo；eventTimeBegin；eventTimeEnd；eventType</param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public override DBQueryResult<ParkInEventModel> GetParkInEventList(ParkInEventModel condition, DBQueryFormat queryFormat)
        {
            string where = GetWhere(condition);
            // The count uses the same WHERE clause, so the total matches the rows being paged.
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_ParkInEvent {0}", where);
            // Newest EventID first, and EventTime breaks ties.
            string sqlQuery = string.Format("{0} {1} ORDER BY EventID DESC,EventTime DESC", SQL_GET, where);

            return DBAccessor.QueryWithFormat<ParkInEventModel>(sqlCount, sqlQuery, this, queryFormat);
        }
        #endregion
    }
}
