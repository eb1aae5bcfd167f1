/*
 * Contract for listing, adding and deleting a user's intercom administrator area rights, deleting
 * either all of them or one area.
 */
using System.Collections.Generic;

namespace tordenia.os.CATone.IntercomAdminRight
{
    public interface IntercomAdminRightDao
    {
        List<IntercomAdminRightModel> GetIntercomAdminRightList(int userId);
        int AddIntercomAdminRight(IntercomAdminRightModel model);
        int DeleteIntercomAdminRight(int userId);
        int DeleteIntercomAdminRight(int userId, int areaId);
    }
}
