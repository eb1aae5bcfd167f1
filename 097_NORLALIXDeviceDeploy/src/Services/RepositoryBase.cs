/*
 * Gives repositories their DbContext, preferring the one held by the current ObjectContext.
 */
using System.Runtime.Remoting.Messaging;
using NORLALIX.DeviceDeploy.Repositories.Linq;

namespace NORLALIX.DeviceDeploy.Services
{
    public abstract class RepositoryBase
    {
        public virtual DbContext Context
        {
            get
            {
                if (ObjectContext.Current != null)
                    return ObjectContext.Current.DbContext;
                // With no current ObjectContext, constructs one with false and returns its
                // DbContext.
                var ret = new ObjectContext(false);
                return ret.DbContext;
            }
        }
    }
}
