// Written for the build: the park service factory the centre jobs and the client call; PubFactory with a
// connection-string-only constructor, the SystemType the jobs read, the park state provider and the charge calculator.
using System;
using System.Configuration;
using ALROREN.Pub;

namespace ALROREN.Park
{
    public class ParkFactory : PubFactory
    {
        public ParkFactory()
            : this(null)
        {
        }

        /// <summary>
        /// A null or blank connection string falls back to the "DBConnection" setting; a missing
        /// "SystemType" setting counts as 0.
        /// </summary>
        public ParkFactory(string connectionString)
            : base(connectionString, Int32.Parse(ConfigurationManager.AppSettings["SystemType"] ?? "0"))
        {
        }

        public new int SystemType
        {
            get { return base.SystemType; }
        }

        public States.IStateProvider CreateStateProvider()
        {
            return new States.StateProvider(Db);
        }

        public Charge.CalcBase CreateCalculator()
        {
            return new Charge.ParkCalculator(Db);
        }
    }
}
