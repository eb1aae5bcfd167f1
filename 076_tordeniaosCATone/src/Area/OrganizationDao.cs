/*
 * Data access for organizations keyed by a string id, with lookups by managing user and child
 * lists by parent id. Existence checks return bool and writes return an int.
 */
using System.Collections.Generic;

namespace tordenia.os.CATone.Area
{
    public interface OrganizationDao
    {
        bool ExistOrganization(string id);

        bool ExistOrganization(int manageUserID);

        bool ExistChildOrganization(string id);

        OrganizationModel GetOrganization(string id);

        List<OrganizationModel> GetOrganizationList(string name = null);

        List<OrganizationModel> GetChildOrganizationList(string pid);

        OrganizationModel GetOrganizationByUserId(int userId);

        int InsertOrganization(OrganizationModel org);

        int UpdateOrganization(OrganizationModel org);

        int DeleteOrganization(string id);
    }
}
