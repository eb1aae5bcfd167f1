/*
 * Supplies repositories with a data context. It uses the ambient ObjectContext.Current's context
 * when one is set, and otherwise the context of a newly constructed ObjectContext(false).
 */
using System.Data.Linq;
using PELVOTO.DeviceDeploy.Repositories.Linq;

namespace PELVOTO.DeviceDeploy.Services
{
    public abstract class RepositoryBase
    {
        public virtual DbContext Context
        {
            get {
                if (ObjectContext.Current != null)
                    return ObjectContext.Current.DbContext;
                else
                    return new ObjectContext(false).DbContext;
            }
        }
    }
}
