/*
 * Declares data access for ad configurations. Existence is checked by area, page and position,
 * single rows use a long auto id, and bulk deletes cover all areas, one area, or every area except
 * one.
 */
using tordenia.os.Park.Area;
using System.Collections.Generic;

namespace tordenia.os.CATone.Area
{
    public interface AdConfigDao
    {
        bool Exists(int areaId, int page, int position);
        AdConfigModel GetAdConfig(long autoId);
        List<AdConfigModel> GetAdConfigList(int areaId);
        long AddAdConfig(AdConfigModel adConfig);
        int UpdateAdConfig(AdConfigModel adConfig);
        int DeleteAdConfig(long autoId);
        int DeleteAllAdConfigs();
        int DeleteAllAdConfigsBut(int areaId);
        int DeleteAllAdConfigs(int areaId);
    }
}
