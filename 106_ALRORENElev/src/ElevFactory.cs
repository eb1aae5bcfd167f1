/*
 * Elevator-module factory on PubFactory that picks a base constructor from configuration alone, a
 * connection string with a system type, or an existing DbContext.
 */
using System.Configuration;
using ALROREN.Pub;
using TordeNia.Common.Data;
using ALROREN.Elev.Grant;
using ALROREN.Elev.TimeSect;

namespace ALROREN.Elev
{
    public class ElevFactory : PubFactory
    {
        #region 构造方法

        /// <summary>
        /// Passes a null connection string and reads SystemType from app settings; int.Parse throws
        /// if that key is missing or not an integer.
        /// </summary>
        public ElevFactory()
            : base(null, int.Parse(ConfigurationManager.AppSettings["SystemType"]))
        {
        }

        public ElevFactory(string connectionString, int systemType)
            : base(connectionString, systemType)
        {
        }

        public ElevFactory(DbContext db)
            : base(db)
        {
        }

        #endregion
    }
}
