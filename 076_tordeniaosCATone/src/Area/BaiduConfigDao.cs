/*
 * Data access for per-area Baidu configuration, read, added, updated and deleted by area id.
 */
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Area
{
    public interface BaiduConfigDao
    {

        BaiduConfigModel GetBaiduConfig(int areaId);

        int AddBaiduConfig(BaiduConfigModel bookingConfig);

        int UpdateBaiduConfig(BaiduConfigModel bookingConfig);

        int DeleteBaiduConfig(int areaId);
    }
}
