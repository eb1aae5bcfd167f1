/*
 * Implements VideoSetService by forwarding single lookups, by auto id or by controller number, and
 * a batch lookup by a list of ids to a VideoSetDao. It returns the dao's results unchanged.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.VideoSet
{
    public class VideoSetBusiness : VideoSetService
    {
        VideoSetDao _videoSetDao;
        VideoSetDao VideoSetDao
        {
            get
            {
                // The dao is fetched from ObjectFactory on first use rather than in the
                // constructor, then reused for every later call on this instance.
                if (_videoSetDao == null)
                {
                    _videoSetDao = ObjectFactory.GetDao<VideoSetDao>();
                }
                return _videoSetDao;
            }
        }

        public VideoSetModel GetVideoSet(int autoID)
        {
            return VideoSetDao.GetVideoSet(autoID);
        }

        public VideoSetModel GetVideoSet(string controllerNo)
        {
            return VideoSetDao.GetVideoSet(controllerNo);
        }

        public List<VideoSetModel> GetVideoSets(List<int> autoIDs)
        {
            return VideoSetDao.GetVideoSets(autoIDs);
        }
    }
}
