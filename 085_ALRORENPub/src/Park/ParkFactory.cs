// Written for the build: the park service factory the centre jobs and the client call, in the form of PubFactory.
using System;
using System.Configuration;
using TordeNia.Common.Data;

namespace ALROREN.Park
{
    public class ParkFactory : IDisposable
    {
        private string _conn;
        private DbContext _db;

        protected DbContext Db
        {
            get
            {
                if (_db == null)
                {
                    _db = new DbContext(_conn);
                }
                return _db;
            }
        }

        public int SystemType { get; private set; }

        public ParkFactory()
            : this(null)
        {
        }

        /// <summary>
        /// A null or blank connection string falls back to the "DBConnection" setting.
        /// </summary>
        public ParkFactory(string connectionString)
        {
            _conn = String.IsNullOrWhiteSpace(connectionString) ? ConfigurationManager.AppSettings["DBConnection"] : connectionString;
            SystemType = Int32.Parse(ConfigurationManager.AppSettings["SystemType"] ?? "0");
        }

        public void Dispose()
        {
            if (_db != null)
            {
                _db.Dispose();
                _db = null;
            }
        }

        /// <summary>
        /// T is an interface whose implementation is the class of the same name without the leading
        /// "I", in the same namespace and assembly, taking a DbContext.
        /// </summary>
        public T GetService<T>()
        {
            var type = typeof(T);
            var implType = type.Assembly.GetType(String.Format("{0}.{1}", type.Namespace, type.Name.Substring(1)), true);
            return (T)Activator.CreateInstance(implType, Db);
        }

        public States.IStateProvider CreateStateProvider()
        {
            return new States.StateProvider(Db);
        }
    }
}
