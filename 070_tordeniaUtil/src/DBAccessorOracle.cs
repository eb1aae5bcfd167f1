using System.Data;
using System.Data.OracleClient;

namespace tordenia.Util
{
	/// <summary>
	/// Oracle数据库访问基类
	/// </summary>
	public class DBAccessorOracle : DBAccessor
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">数据库连接字符串，获取数据库连接字符串参看ConnectionStrings.XXXX属性</param>
		public DBAccessorOracle(string connectionString)
			: base(connectionString)
		{
			// The connection string goes to the base constructor; this constructor only chooses
			// the Oracle connection type.
			_idbConnection = new OracleConnection();
		}

		/// <summary>
		/// 获取一个新的数据适配器
		/// </summary>
		/// <returns>数据适配器</returns>
		public override IDbDataAdapter NewDataAdapter()
		{
			// The adapter, command and parameter factories all return System.Data.OracleClient
			// types, so they match the connection.
			return new OracleDataAdapter();
		}

		/// <summary>
		/// 获取一个新的数据命令
		/// </summary>
		/// <returns>数据命令</returns>
		public override IDbCommand NewCommand()
		{
			return new OracleCommand();
		}

		/// <summary>
		/// 获取一个新的地参数对象
		/// </summary>
		/// <returns>参数</returns>
		public override IDataParameter NewParameter()
		{
			return new OracleParameter();
		}

		/// <summary>
		/// 获取一个新的地参数组
		/// </summary>
		/// <param name="paramsCount">参数数量</param>
		/// <returns>参数组</returns>
		public override IDbDataParameter[] NewParameters(int paramsCount)
		{
			// Returns paramsCount new parameters. Zero gives an empty array, and a negative count
			// throws OverflowException.
			IDbDataParameter[] parameters = new IDbDataParameter[paramsCount];
			for (int i = 0; i < paramsCount; i++)
			{
				parameters[i] = new OracleParameter();
			}
			return parameters;
		}
	}
}
