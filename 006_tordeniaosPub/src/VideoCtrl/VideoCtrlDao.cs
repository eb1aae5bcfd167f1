using System.Collections.Generic;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 视频控制器信息管理类
    /// Video controllers are looked up by a door's other id or by a controller number.
    /// </summary>
    public interface VideoCtrlDao
    {
        /// <summary>
        /// 获取视频设备集合
        /// </summary>
        List<VideoCtrlModel> GetVideoCtrlList();

        /// <summary>
        /// 获取出口视频设备集合
        /// </summary>
        List<VideoCtrlModel> GetOutVideoCtrlList();

        /// <summary>
        /// 根据第三方的停车场对外唯一ID获取视频设备
        /// </summary>
        VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId);

        /// <summary>
        /// 获取视频设备
        /// </summary>
        VideoCtrlModel GetVideoCtrlByControllerNo(string controllerNo);
    }
}
