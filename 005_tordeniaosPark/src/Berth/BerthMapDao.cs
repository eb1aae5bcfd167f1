/*
 * Fetches one berth map's details by map number or by auto ID.
 */
namespace tordenia.os.Park.Berth
{
    /// <summary>
    /// 获得数据接口,地图集合及详情
    /// </summary>
	public interface BerthMapDao
	{
        BerthMapInfo GetBerthMapInfo(string mapNo);

        BerthMapInfo GetBerthMapInfo(int autoId);
    }
}
