/*
 * Declares video set lookups by numeric ID, by controller number, or by a list of IDs.
 */
namespace tordenia.os.Park.VideoSet
{
    using System.Collections.Generic;

    public interface VideoSetDao
    {
        VideoSetModel GetVideoSet(int autoID);
        VideoSetModel GetVideoSet(string controllerNo);
        List<VideoSetModel> GetVideoSets(List<int> autoIDs);
    }
}
