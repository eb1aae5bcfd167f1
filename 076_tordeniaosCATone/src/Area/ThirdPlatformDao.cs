/*
 * Data access for an area's third-platform binding: one model per area id, with add, update and
 * delete.
 */
using tordenia.os.Pub.ThirdPlatform;

namespace tordenia.os.CATone.Area
{
    public interface ThirdPlatformDao
    {
        ThirdPlatformModel GetThirdPlatform(int areaId);

        int AddThirdPlatform(ThirdPlatformModel thirdPlatform);

        int UpdateThirdPlatform(ThirdPlatformModel thirdPlatform);

        int DeleteThirdPlatform(int areaId);
    }
}
