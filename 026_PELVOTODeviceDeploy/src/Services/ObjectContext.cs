/*
 * Provides nested, request-wide database scopes for ASP.NET. Each ObjectContext pushes itself onto
 * a stack kept in HttpContext.Current.Items, and the connection, transaction, DbContext, nesting
 * level and failure flag live there too, so every scope in one request shares them. The outermost
 * scope replaces the connection, and the first scope that asks for a transaction begins one and
 * records its level. Scopes must be disposed in reverse order of creation, as with nested using
 * blocks. Disposing the scope that began the transaction commits it, or rolls it back if
 * TransactionFailed was set, and disposing the outermost scope closes the connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using PELVOTO.DeviceDeploy.Repositories.Linq;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DeviceDeploy.Services
{
    public class ObjectContext : IDisposable
    {
        #region ContextScope
        private const string KEY =  "_Deploy_Cache_ObjectContext_Stack";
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
                // Every piece of state goes through this dictionary, so any member used outside a
                // web request throws here.
                if (HttpContext.Current == null) throw new Exception("only support in asp.net");
                return HttpContext.Current.Items;
            }
        }

        private static Stack<ObjectContext> ScopeStack
        {
            get
            {
                // The first access in a request creates the stack, and each request has its own
                // Items and so its own stack.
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
            set
            {
                Dic[LEVEL] = value;
            }
        }

        private int TranLevel
        {
            get
            {
                if (Dic[TRANLEVEL] == null)
                {
                    // A value of -1 means no scope in the request owns a transaction, while a real
                    // owner level is always 0 or more.
                    Dic[TRANLEVEL] = -1;
                }
                return (int)Dic[TRANLEVEL];
            }
            set
            {
                Dic[TRANLEVEL] = value;
            }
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
            set
            {
                Dic[CONNECTION] = value;
            }
        }

        private DbTransaction Transaction
        {
            get
            {
                if (Dic[TRANSACTION] == null)
                {
                    // Reading Transaction when none is stored opens the connection if needed and
                    // begins one without touching TranLevel, so Dispose will neither commit nor
                    // roll it back.
                    if (Connection.State != ConnectionState.Open) Connection.Open();
                    Dic[TRANSACTION] = Connection.BeginTransaction();
                }
                return Dic[TRANSACTION] as DbTransaction;
            }
            set
            {
                Dic[TRANSACTION] = value;
            }
        }

        public DbContext DbContext
        {
            get
            {
                if (Dic[DBCONTEXT] == null)
                {
                    // The DbContext is built on the current Connection, so after the outermost
                    // scope swaps connections and clears this entry, the next read builds one on
                    // the new connection.
                    Dic[DBCONTEXT] = new DbContext(Connection);
                }
                return Dic[DBCONTEXT] as DbContext;
            }
            set
            {
                Dic[DBCONTEXT] = value;
            }
        }

        public static ObjectContext Current
        {
            get
            {
                // Current is the most recently created scope that has not yet been disposed, or
                // null when none is open in this request.
                if (ScopeStack.Count > 0)
                    return ScopeStack.Peek();
                else
                    return null;
            }
        }

        /// <summary>
        /// Set by any code in the request to make the outermost transactional scope roll back
        /// instead of commit. It is reset when that transaction ends.
        /// </summary>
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
            set
            {
                Dic[TRANSACTION_FAILED] = value;
            }
        }
        public ObjectContext(bool useTran = false)
        {
            // Only the outermost scope starts a fresh connection and clears the DbContext, so
            // inner scopes reuse what the outer one set up.
            if (Level == 0)
            {
                Connection = new SqlConnection(XMLHelp.RoleConnectionString);
                DbContext = null;
            }
            // An inner scope asking for a transaction while one is active joins it instead of
            // starting another. For example, an outer new ObjectContext(true) at Level 0 sets
            // TranLevel to 0, and an inner one at Level 1 skips this block.
            if (useTran && TranLevel == -1)
            {
                TranLevel = Level;
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                }
                Transaction = Connection.BeginTransaction();
                // Reading DbContext here may create it, and assigning Transaction ties its
                // commands to the new transaction.
                DbContext.Transaction = Transaction;
            }
            Level++;
            ScopeStack.Push(this);
        }

        public void Dispose()
        {
            Level--;
            // For example, when the owner created at Level 0 is disposed, Level drops from 1 to 0,
            // equals TranLevel, and the transaction ends.
            if (TranLevel != -1 && Level == TranLevel)
            {
                TranLevel = -1;
                if (TransactionFailed)
                    Transaction.Rollback();
                else
                    Transaction.Commit();
                // The flag is cleared so a later transaction in the same request starts out not
                // failed.
                TransactionFailed = false;
            }
            if (Level == 0)
            {
                // The connection closes only when the last scope ends, and the connection object
                // stays in Items until the next outermost scope replaces it.
                if (Connection.State != ConnectionState.Closed) Connection.Close();
            }
            // Pop removes the top scope, which is this one only when scopes are disposed in
            // reverse order of creation.
            ScopeStack.Pop();
        }
        #endregion
    }
}
