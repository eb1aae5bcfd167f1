using Newtonsoft.Json;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 闸机进出DAO  （mysql数据库）
    /// </summary>
    public class GateInOutDaoMySql : GateInOutDaoSqlServer
    {
        /// <summary>
        /// 根据条件从数据库中查询记录
        /// 采用分页方式查询
        /// </summary>
        private const string SQL_GET_Page = @"
             SELECT *
              FROM Cat_GateInOut a {0}
              order by InDate desc limit {1} ,{2}";
    }
}
