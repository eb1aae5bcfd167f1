/*
 * Keeps one database connection, one DbContext and at most one transaction per ASP.NET request,
 * stored in HttpContext.Items so that every nested ObjectContext in the request shares them. Each
 * constructor call pushes the instance onto a per-request stack and raises a depth counter;
 * Dispose lowers the counter and pops the stack. The first scope that asks for a transaction
 * records its depth, and the transaction is committed or rolled back, according to
 * TransactionFailed, when disposal returns to that depth. The connection is closed once the
 * outermost scope is disposed, so scopes must be disposed in reverse order of creation, as nested
 * using blocks do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using NORLALIX.DeviceDeploy.Repositories.Linq;
using TordeNia.CardSystem.Function;
using System.Data.Common;
using System.Data;

namespace NORLALIX.DeviceDeploy.Services
{
    public class ObjectContext : IDisposable
    {
        private const string KEY = "_Deploy_Cache_ObjectContext_Stack";
        private const string LEVEL = "_Deploy_Cache_Level";
        private const string TRANLEVEL = "_Deploy_Cache_TranLevel";
        private const string CONNECTION = "_Deploy_Cache_Connection";
        private const string TRANSACTION = "_Deploy_Cache_Transaction";
        private const string DBCONTEXT = "_Deploy_Cache_DbContext";
        private const string TRANSACTION_FAILED = "_Deploy_Cache_Transaction_Failed";

        private static IDictionary Dic
        {
            get
            {
                // Items exists only for the current request, so this shared state never crosses
                // requests; outside a request there is nowhere to keep it, and the getter throws.
                if (HttpContext.Current == null) throw new Exception("only support in asp.net");
                return HttpContext.Current.Items;
            }
        }

        /// <summary>
        /// The stack is created on first access in each request; Current reads its top, so the
        /// innermost live scope is the current one.
        /// </summary>
        private static Stack<ObjectContext> ScopeStack
        {
            get
            {
                if (Dic[KEY] == null)
                {
                    Dic[KEY] = new Stack<ObjectContext>();
                }
                return Dic[KEY] as Stack<ObjectContext>;
            }
        }

        private int Level
        {
            get
            {
                if (Dic[LEVEL] == null)
                {
                    Dic[LEVEL] = 0;
                }
                return (int)Dic[LEVEL];
            }
            set { Dic[LEVEL] = value; }
        }

        /// <summary>
        /// -1 means no transaction is open. Any other value is the Level the owning scope read
        /// before incrementing it.
        /// </summary>
        private int TranLevel
        {
            get
            {
                if (Dic[TRANLEVEL] == null)
                {
                    Dic[TRANLEVEL] = -1;    // -1:事务层级为null
                }
                return (int)Dic[TRANLEVEL];
            }
            set { Dic[TRANLEVEL] = value; }
        }

        private DbConnection Connection
        {
            get
            {
                if (Dic[CONNECTION] == null)
                {
                    Dic[CONNECTION] = new SqlConnection(XMLHelp.RoleConnectionString);
                }
                return Dic[CONNECTION] as DbConnection;
            }
            set { Dic[CONNECTION] = value; }
        }

        /// <summary>
        /// If no transaction is stored yet, this getter opens the connection when needed and begins
        /// a new transaction.
        /// </summary>
        private DbTransaction Transaction
        {
            get
            {
                if (Dic[TRANSACTION] == null)
                {
                    if (Connection.State != ConnectionState.Open) Connection.Open();
                    Dic[TRANSACTION] = Connection.BeginTransaction();
                }
                return Dic[TRANSACTION] as DbTransaction;
            }
            set { Dic[TRANSACTION] = value; }
        }

        public DbContext DbContext
        {
            get
            {
                if (Dic[DBCONTEXT] == null)
                {
                    Dic[DBCONTEXT] = new DbContext(Connection);
                }
                return Dic[DBCONTEXT] as DbContext;
            }
            set { Dic[DBCONTEXT] = value; }
        }

        public static ObjectContext Current
        {
            get
            {
                if (ScopeStack.Count > 0) return ScopeStack.Peek();
                else return null;
            }
        }

        public bool TransactionFailed
        {
            get
            {
                if (Dic[TRANSACTION_FAILED] == null)
                {
                    Dic[TRANSACTION_FAILED] = false;
                }
                return (bool)Dic[TRANSACTION_FAILED];
            }
            set { Dic[TRANSACTION_FAILED] = value; }
        }

        public ObjectContext(bool useTran = false)
        {
            // Only the outermost scope starts with a fresh connection. Clearing DbContext makes
            // its getter rebuild the context on that new connection.
            if (Level == 0)
            {
                Connection = new SqlConnection(XMLHelp.RoleConnectionString);
                DbContext = null;
            }

            // Inner scopes that request a transaction while one is already open simply join it.
            // Example: with an outer scope at Level 0, an inner new ObjectContext(true) sets
            // TranLevel to 1 and Level to 2; disposing the inner scope brings Level back to 1 and
            // commits.
            if (useTran && TranLevel == -1)
            {
                TranLevel = Level;
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                }
                Transaction = Connection.BeginTransaction();

                DbContext.Transaction = Transaction;
            }

            Level += 1;

            ScopeStack.Push(this);
        }

        public void Dispose()
        {
            Level -= 1;

            if (TranLevel != -1 && Level == TranLevel)
            {
                // 删除事务层级
                TranLevel = -1;

                // 提交or回滚
                if (TransactionFailed) Transaction.Rollback();
                else Transaction.Commit();
                TransactionFailed = false;
            }

            if (Level == 0)
            {
                if (Connection.State != ConnectionState.Closed) Connection.Close();
            }

            // Pop removes whichever scope is on top, whether or not it is this one.
            ScopeStack.Pop();
        }
    }
}
