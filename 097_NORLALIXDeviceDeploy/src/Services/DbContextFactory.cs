/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Web;
using TordeNia.Common;

namespace NORLALIX.DeviceDeploy.Services
{
    class DbContextFactory
    {
    }
}
