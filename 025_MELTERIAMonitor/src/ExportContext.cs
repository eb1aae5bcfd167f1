/*
 * Holds the state shared by one export run: a database connection and transaction that only this
 * assembly can assign, a table of string-to-string maps keyed by MapType, and a module number.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace MELTERIA.Monitor
{
    public class ExportContext
    {
        #region 字段
        private DbConnection _connection;
        private DbTransaction _transaction;
        private IDictionary<MapType, IDictionary<string,string>> _maps;
        private int _moduleID;
        #endregion

        #region 属性
        public DbConnection Connection
        {
            get { return _connection; }
            // The setter is internal, so outside code can read the connection but not replace it;
            // the same holds for Transaction.
            internal set { _connection = value; }
        }

        public DbTransaction Transaction
        {
            get { return _transaction; }
            internal set { _transaction = value; }
        }

        public IDictionary<MapType,IDictionary<string,string>> Maps
        {
            get { return _maps; }
        }

        public int ModuleID
        {
            get { return _moduleID; }
            set { _moduleID = value; }
        }
        #endregion

        #region 构造器
        public ExportContext()
        {
            // Maps is created only here and has no setter, so it is never null. No inner
            // dictionary is created for any MapType, so one must be added before it is used.
            _maps = new Dictionary<MapType, IDictionary<string, string>>();
        }
        #endregion
    }
}
