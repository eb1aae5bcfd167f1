namespace tordenia.os.Park.VideoSet
{
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Carries the service contract for video settings. Its methods mirror the members of
    /// VideoSetDao.
    /// </summary>
    [ServiceContract]
    public interface VideoSetService
    {
        VideoSetModel GetVideoSet(int autoID);
        VideoSetModel GetVideoSet(string controllerNo);
        List<VideoSetModel> GetVideoSets(List<int> autoIDs);
    }
}
