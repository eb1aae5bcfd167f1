/*
 * Declares an internal class whose only member is an empty parameterless constructor, so it holds
 * no state.
 */
using PELVOTO.DeviceDeploy.Repositories.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using TordeNia.CardSystem.Function;
using System.Web;
namespace PELVOTO.DeviceDeploy.Services
{
    class DbContextFactory
    {

        public DbContextFactory()
        {
        }


     
    }
}
