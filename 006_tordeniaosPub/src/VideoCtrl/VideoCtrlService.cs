/*
 * Declares the video-controller contract. WCF clients can list all controllers or only exit
 * controllers, find one by door other id or by controller number, and remove face data from a
 * device. Saving face data and adding, binding, unbinding, deleting and listing face strategies
 * are plain members without OperationContract, for callers holding the implementation. The Face,
 * SDK.FaceDevice and User imports supply the model types these members take.
 */
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.User;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 视频控制器信息服务接口
    /// </summary>
    [ServiceContract]
    public interface VideoCtrlService
    {
        /// <summary>
        /// 获取视频设备集合
        /// </summary>
        [OperationContract]
        List<VideoCtrlModel> GetVideoCtrlList();

        /// <summary>
        /// 获取出口视频设备集合
        /// </summary>
        [OperationContract]
        List<VideoCtrlModel> GetOutVideoCtrlList();

        /// <summary>
        /// 根据第三方的停车场对外唯一ID获取视频设备
        /// </summary>
        [OperationContract]
        VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId);

        /// <summary>
        /// 获取视频设备
        /// </summary>
        [OperationContract]
        VideoCtrlModel GetVideoCtrlByControllerNo(string otherId);

        /// <summary>
        /// 删除视频机设备上的人脸相关信息
        /// </summary>
        [OperationContract]
        int DeleteFaceInfoFromDevice(string otherId, string uuid, bool videoCtrl);

        /// <summary>
        /// 删除视频机设备上的人脸相关信息
        /// </summary>
        [OperationContract]
        int DeleteFaceInfoByControllerNo(string controllerNo, string uuid);

        /// <summary>
        /// 保存人脸信息到视频机中
        /// </summary>
        int SaveFaceInfo(UserModel userInfo, FaceEnrollModel faceInfo, string controllerNo);

        /// <summary>
        ///  下载策略时间组
        /// </summary>
        bool AddFaceStrategy(VideoCtrlModel ctrl, FaceAllowGroupTimeModel faceAcssAllowGroupTime);


      /// <summary>
      /// List overload of AddFaceStrategy. Since neither overload is a WCF operation, they need no
      /// separate wire names.
      /// </summary>
      bool AddFaceStrategy(VideoCtrlModel ctrl, List<FaceAllowGroupTimeModel> faceAcssAllowGroupTimes);

        /// <summary>
        /// 人脸识别绑定策略
        /// </summary>
        bool BindFaceStrategy(VideoCtrlModel ctrl, List<PersonsInfoData> personInfos);

        /// <summary>
        /// 人脸识别解绑策略
        /// </summary>
        bool UnbindFaceStrategy(string controllerNo, List<PersonsInfoData> personInfos);

        /// <summary>
        /// Same as the controllerNo overload, but given the controller model itself.
        /// </summary>
        bool UnbindFaceStrategy(VideoCtrlModel ctrl, List<PersonsInfoData> personInfos);

        bool DeleteFaceStrategy(VideoCtrlModel ctrl, List<int> strategyIDs);

        /// <summary>
        /// Returns ids in the List&lt;int&gt; shape that DeleteFaceStrategy accepts.
        /// </summary>
        List<int> GetFaceStrategyIDList(VideoCtrlModel ctrl);
    }
}
