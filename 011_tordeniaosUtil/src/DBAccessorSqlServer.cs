using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.Util
{
    /// <summary>
    /// SqlServer 帮助类
    /// 严格地讲，此类是 ADO.NET 中 IDbCommand, IDbConnection, IDbDataAdapter 架构的再次封装。
    /// 我们把 SqlCommand, SqlConnection, SqlDataAdapter 替换为统一的对象。
    /// 
    /// 【用法示例】
    /// DbAccessorSqlServer helper = new DbAccessorSqlServer(connectionString);    
    /// DataTable dt = helper.GetDataTable("SELECT * FROM tUser WHERE NAME = @NAME;", new []{helper.MakeInParam("NAME", 50, "AccountName")});
    /// </summary>
    public class DBAccessorSqlServer : DBAccessor
    {
        /// <summary>
        ///  构造函数。
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public DBAccessorSqlServer(string connectionString)
            : base(connectionString)
        {
            // The connection is created without a connection string; the base class holds the
            // string passed to the constructor.
            _idbConnection = new SqlConnection();
        }

        /// <summary>
        /// 生成一个新的数据集。
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter NewDataAdapter()
        {
            return new SqlDataAdapter();
        }

        /// <summary>
        /// 生成一个新的命令对象。
        /// </summary>
        /// <returns>IDbCommand 类型对象</returns>
        public override IDbCommand NewCommand()
        {
            return new SqlCommand();
        }

        /// <summary>
        /// 新建一个参数。
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter NewParameter()
        {
            return new SqlParameter();
        }

        /// <summary>
        /// 新建一个参数集合。
        /// </summary>
        /// <param name="paramsCount"></param>
        /// <returns></returns>
        public override IDbDataParameter[] NewParameters(int paramsCount)
        {
            // Each slot is filled with a new SqlParameter, so no entry is null; a count of zero
            // returns an empty array.
            var idbDataParameter = new IDbDataParameter[paramsCount];
            for (var i = 0; i < paramsCount; i++)
            {
                idbDataParameter[i] = new SqlParameter();
            }
            return idbDataParameter;
        }

        /// <summary>
        /// 获取前N条数据的SQL语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="queryFormat">选项</param>
        /// <returns></returns>
        protected override string GetNewSql(string sql, DBQueryFormat queryFormat)
        {
            // The inner query must already expose a RowNum column, since the outer filter pages on
            // it. RowIndex is zero-based and both bounds are inclusive: RowIndex 20 with
            // MaxRowCount 10 selects rows 21 to 30.
            return string.Format("SELECT * FROM ({0}) AS temp WHERE RowNum BETWEEN {1} AND {2}", sql, queryFormat.RowIndex + 1,
              queryFormat.RowIndex + queryFormat.MaxRowCount);
        }

        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dt">表数据</param>
        public override void ExecuteBulkCopy(string tableName, DataTable dt)
        {
            // Bulk copy opens its own connection from ConnectionString rather than using the
            // shared connection, so it does not join any transaction on that connection.
            // KeepIdentity writes the identity values from the table as given instead of letting
            // the server assign them.
            using (var sqlbulk = new SqlBulkCopy(ConnectionString, SqlBulkCopyOptions.KeepIdentity))
            {
                sqlbulk.DestinationTableName = tableName;
                // Columns are mapped by position unless mappings are added, so the table's column
                // order must match the destination table.
                sqlbulk.WriteToServer(dt);
            }
        }
    }
}
