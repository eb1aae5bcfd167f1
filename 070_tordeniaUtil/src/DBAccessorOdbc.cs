/*
 * Supplies ODBC-specific objects to the DBAccessor base. The constructor passes the connection
 * string to the base and puts a new OdbcConnection in _idbConnection. Each factory method returns
 * a fresh, unconfigured ODBC adapter, command or parameter.
 */
using System.Data;
using System.Data.Odbc;
using System.Data.Common;

namespace tordenia.os.Util
{
	public class DBAccessorOdbc : DBAccessor
	{
		public DBAccessorOdbc(string connectionString):base(connectionString)
		{
			_idbConnection = new OdbcConnection();
		}

		public override IDbDataAdapter NewDataAdapter()
		{
			return new OdbcDataAdapter();
		}

		public override IDbCommand NewCommand()
		{
			return new OdbcCommand();
		}

		public override IDbDataParameter NewParameter()
		{
			return new OdbcParameter();
		}

		public override IDbDataParameter[] NewParameters(int paramsCount)
		{
			// The array's runtime type is OdbcParameter[], so storing any other parameter type in
			// it later throws ArrayTypeMismatchException.
			IDbDataParameter[] parms = new OdbcParameter[paramsCount];
			for(int i=0;i<paramsCount;i++)
			{
				parms[i] = new OdbcParameter();
			}
			return parms;
		}
	}
}
