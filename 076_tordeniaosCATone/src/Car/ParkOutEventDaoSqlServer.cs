/*
 * Provides SQL Server data access for park-out (exit) event records in the Cat_ParkOutEvent table.
 * The list query builds a count statement and a row-numbered query from one shared WHERE clause,
 * then hands both to DBAccessor along with this object as the row processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    public partial class ParkOutEventDaoSqlServer : DaoBase, ParkOutEventDao,DBResultSetProcessor
    {

        /// <summary>
        /// Base select whose column list must match the columns in the outer row-numbered select
        /// below, because that select reads them back out of this subquery.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime
                  FROM Cat_ParkOutEvent";

        /// <summary>
        ///使用该查询加空格+条件+空格+ ") AS tempCat_ParkOutEvent" 
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY EventID DESC,EventTime DESC)) AS RowNum,AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime";

        /// <summary>
        /// Parameterized insert with one @ placeholder per column; AutoID is left out of the column
        /// list.
        /// </summary>
        private string SQL_INSERT = @"
                            INSERT INTO Cat_ParkOutEvent
                                       (AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                                       ,EventType,EventValue,CardInID,Remark,CDateTime)
                                 VALUES(
                                       @AreaID,@ControllerNo,@ControllerName,@DeviceID,@LicensePlate,@EventID,@EventTime
                                       ,@EventType,@EventValue,@CardInID,@Remark,@CDateTime)";

#region DBResultSetProcessor 成员
#endregion
#region ParkOutEventDao Members
         

         /// <summary>
         /// 查询符合条件的出场事件记录集合
         /// </summary>
         /// <param name="condition"></param>
         /// <param name="queryFormat"></param>
         /// <returns></returns>
        public virtual DBQueryResult<ParkOutEventModel> GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat)
        {
             // The same WHERE fragment feeds both the count query and the row query, so the total
             // count and the returned rows describe the same set.
             string sql_where = GetWhere(condition);

             string sql_count = String.Format("SELECT COUNT(1) AS rownum FROM Cat_ParkOutEvent {0}",
              sql_where);

             // Builds "SELECT ROW_NUMBER()... AS RowNum, columns FROM (SELECT ... FROM
             // Cat_ParkOutEvent WHERE ...) AS tempCat_ParkOutEvent", numbering rows newest EventID
             // first and then by EventTime descending.
             string sql_query = string.Format("{0} FROM ({1} {2}) AS tempCat_ParkOutEvent",
                 SQL_GET_WITH_ROWNUM, SQL_GET, sql_where);


            // The count query, the row query, this processor and the caller's queryFormat are
            // passed together, and DBAccessor's result is returned unchanged.
            return DBAccessor.QueryWithFormat<ParkOutEventModel>(sql_count, sql_query, this, queryFormat);
        }

#endregion
#region DBResultSetProcessor 成员

         #endregion
     }

}
