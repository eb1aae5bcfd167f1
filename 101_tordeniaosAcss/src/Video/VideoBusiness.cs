/*
 * Serves video-linkage records by passing GetPrilafenVIORecord straight through to a VideoDao,
 * which is created via ObjectFactory on first use and then reused.
 */
using System.Data;
using tordenia.os.Util;
using tordenia.os.Acss.CardReader;

namespace tordenia.os.Acss.Video
{
    /// <summary>
    /// 业务实现类
    /// </summary>
    public class VideoBusiness : VideoService
    {
        #region 向外提供的内部变量
        private VideoDao _videoDao;
        /// <summary>
        /// 视频联动数据库操作
        /// </summary>
        private VideoDao VideoDao
        {
            get
            {
                if (_videoDao == null)
                {
                    _videoDao = ObjectFactory.GetDao<VideoDao>();
                }

                return _videoDao;
            }
        }
        #endregion

        /// <summary>
        /// 取记录
        /// </summary>
        /// <returns>集合</returns>
        public DataTable GetPrilafenVIORecord()
        {
            // The DataTable is returned exactly as the DAO produced it.
            return VideoDao.GetPrilafenVIORecord();
        }
    }
}
