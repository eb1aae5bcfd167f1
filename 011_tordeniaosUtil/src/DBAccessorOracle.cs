using System;
using System.Data;
using System.Data.OracleClient;

namespace tordenia.os.Util
{
    /// <summary>
    /// Oracle 数据读取操作辅助类。
    /// 
    /// 【用法示例】
    /// DbAccessorOracle helper = new DbAccessorOracle(connectionString);    
    /// DataTable dt = helper.GetDataTable("SELECT * FROM tUser WHERE NAME = @NAME;", new []{helper.MakeInParam("NAME", 50, "AccountName")});
    /// </summary>
    public class DBAccessorOracle : DBAccessor
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public DBAccessorOracle(string connectionString)
            : base(connectionString)
        {
            // The connection is created empty; the base class keeps the connection string for
            // later use.
            _idbConnection = new OracleConnection();
        }

        /// <summary>
        /// 生成一个新的数据集。
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter NewDataAdapter()
        {
            return new OracleDataAdapter();
        }

        /// <summary>
        /// 生成一个新的命令对象。
        /// </summary>
        /// <returns></returns>
        public override IDbCommand NewCommand()
        {
            return new OracleCommand();
        }

        /// <summary>
        /// 新建一个参数。
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter NewParameter()
        {
            return new OracleParameter();
        }

        /// <summary>
        /// 新建一个参数集合。
        /// </summary>
        /// <param name="paramsCount"></param>
        /// <returns></returns>
        public override IDbDataParameter[] NewParameters(int paramsCount)
        {
            var idbDataParameter = new IDbDataParameter[paramsCount];
            for (var i = 0; i < paramsCount; i++)
            {
                // Every slot receives its own OracleParameter, so callers can set each entry
                // without null checks.
                idbDataParameter[i] = new OracleParameter();
            }
            return idbDataParameter;
        }

        /// <summary>
        /// 批量插入数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dt">表数据</param>
        public override void ExecuteBulkCopy(string tableName, DataTable dt)
        {
            // Bulk loading has no Oracle path here; any call throws, so callers must not rely on
            // ExecuteBulkCopy for Oracle accessors.
            throw new Exception("函数未实现");
        }
    }
}
