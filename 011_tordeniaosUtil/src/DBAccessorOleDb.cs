/*
 * Gives DBAccessor OLE DB objects. The constructor creates the connection, and each override hands
 * the base class a new OleDb adapter, command or parameter, so the shared command code runs
 * unchanged against OLE DB.
 */
using System.Data;
using System.Data.OleDb;

namespace tordenia.os.Util
{
    /// <summary>
    /// OLE DB (Access) form of DBAccessor, chosen by ObjectFactory for DataProvider.Access.
    /// </summary>
    public class DBAccessorOleDb : DBAccessor
    {
        public DBAccessorOleDb(string connectionString) : base(connectionString)
        {
            _idbConnection = new OleDbConnection();
        }

        public override IDbDataAdapter NewDataAdapter()
        {
            return new OleDbDataAdapter();
        }

        public override IDbCommand NewCommand()
        {
            return new OleDbCommand();
        }

        public override IDbDataParameter NewParameter()
        {
            return new OleDbParameter();
        }

        public override IDbDataParameter[] NewParameters(int paramsCount)
        {
            // The array is typed OleDbParameter[] but returned as IDbDataParameter[]. Every slot
            // is filled so that AddParameters can set fields by index without meeting nulls.
            IDbDataParameter[] parms = new OleDbParameter[paramsCount];
            for (int i = 0; i < paramsCount; i++)
            {
                parms[i] = new OleDbParameter();
            }
            return parms;
        }
    }
}
