using tordenia.os.Pub.Face;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// Video controllers are looked up by a door's other id or by a controller number.
    /// </summary>
    public interface VideoCtrlDao
    {
        List<VideoCtrlModel> GetVideoCtrlList();
        VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId);
        VideoCtrlModel GetVideoCtrlByControllerNo(string controllerNo);
        
    }

    /// <summary>
    /// WCF contract for video controllers and their face data.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface VideoCtrlService
    {
        [System.ServiceModel.OperationContract]
        List<VideoCtrlModel> GetVideoCtrlList();

        [System.ServiceModel.OperationContract]
        VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId);

        /// <summary>
        /// The parameter is named otherId, but it carries a controller number as in the DAO.
        /// </summary>
        [System.ServiceModel.OperationContract]
        VideoCtrlModel GetVideoCtrlByControllerNo(string otherId);

        /// <summary>
        /// The videoCtrl flag chooses how the device is treated when the face for uuid is removed.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int DeleteFaceInfoFromDevice(string otherId, string uuid, bool videoCtrl);

        [System.ServiceModel.OperationContract]
        int DeleteFaceInfoByControllerNo(string controllerNo, string uuid);

        /// <summary>
        /// Carries no OperationContract, so face enrolment runs in-process only.
        /// </summary>
        int SaveFaceInfo(UserModel userInfo,FaceEnrollModel faceInfo, string controllerNo);
    }
}
