using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Role
{
    /// <summary>
    /// Data-access contract for roles. The role ID is passed as a string.
    /// </summary>
    public partial interface RoleDao
    {
    }
}
