using System.Data.SqlTypes;

using tordenia.os.Util;
using tordenia.os.CATone.Car;
namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 出场事件记录Dao实现-MySql数据库
    /// </summary>
    public class ParkOutEventDaoMySql : ParkOutEventDaoSqlServer
    {
        /// <summary>
        /// 获取满足条件的数据记录
        /// </summary>
        public override DBQueryResult<ParkOutEventModel> GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat)
        {
            // Same filter as the base class, but ordered directly with no ROW_NUMBER wrapper;
            // paging is left to QueryWithFormat.
            string whereSql = GetWhere(condition);
            string sqlCount = string.Format(@"SELECT COUNT(1) AS rownum FROM Cat_ParkOutEvent {0}"
                                , whereSql);
            string sqlGet = string.Format(@"{0} {1} ORDER BY EventID DESC,EventTime DESC"
                                        , SQL_GET, whereSql);
            return DBAccessor.QueryWithFormat<ParkOutEventModel>(sqlCount, sqlGet, this, queryFormat);
        }
    }
}
