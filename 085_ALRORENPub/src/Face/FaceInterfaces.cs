/*
 * Holds the face contracts: FaceDao for enrolment records, grants and VIO records, and
 * IFaceService, which repeats most of them and adds registration, photo validation,
 * video-controller members and snapping. VideoCtrlDao serves the video-controller side. A few
 * signatures differ between layers; for example, the service's photo-expiry delete takes a whole
 * VIORecordModel where the DAO takes a long ID. No state or call order is fixed here.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TordeNia.Common;

using log4net;



using TordeNia;

namespace ALROREN.Pub.Face
{
    public interface FaceDao
    {
        FaceEnrollModel GetFaceEnroll(string userNo);
        FaceEnrollModel GetFaceEnrollById(string uuid);

        /// <summary>
        /// AddFace and UpdateFace report success as a bool and hand back a uuid through an out
        /// parameter, the key the uuid-based members take.
        /// </summary>
        bool AddFace(FaceEnrollModel model, out string uuid);
        bool UnregisterFace(string uuid);
        bool DeleteFace(string uuid);
        bool UpdateFace(FaceEnrollModel model, out string uuid);

        /// <summary>
        /// Takes a query string and returns untyped objects, so callers must cast each item to the
        /// shape their query produces.
        /// </summary>
        IEnumerable<object> GetFaceEnrollList(string faceSql);

        bool ExistsGrant(int grantId, string controllerNo);
        /// <summary>
        /// GetSingleGrant and AddGrant take the same controllerNo, grantName and moduleType and
        /// return an int; AddGrantDetail and ExistsGrant both take a grant ID with a controllerNo.
        /// </summary>
        int GetSingleGrant(string controllerNo, string grantName, string moduleType);
        int AddGrant(string controllerNo, string grantName, string moduleType);
        int AddGrantDetail(int grantId, string controllerNo);

        List<VIORecordModel> GetVIORecord(DateTime dateTime);
        List<VIORecordModel> GetExpireVIORecords(int expireDays);
        bool UpdateVIORecord(long autoID);
        bool DeleteExpireVIORecordPhoto(long autoID);
        bool UpdataFaceGrant(PubFaceGrantModel faceGrant);
        /// <summary>
        /// 是否为黑名单
        /// </summary>
        /// <param name="uuId"></param>
        /// <returns></returns>
        bool IsBlack(string uuId);
    }

    public interface IFaceService
    {
        FaceEnrollModel GetFaceEnroll(string userNo);
        FaceEnrollModel GetFaceEnrollById(string uuid);
        bool AddFace(FaceEnrollModel model, out string uuid);
        /// <summary>
        /// The two RegiesterFace overloads differ only by the mobile argument; both take a start
        /// and expiry time and return a FaceEnrollModel.
        /// </summary>
        FaceEnrollModel RegiesterFace(string controllerNo, string userName, string idCard, string faceImgUrl, DateTime startTime, DateTime expiryTime);
        FaceEnrollModel RegiesterFace(string controllerNo, string userName, string idCard, string mobile, string faceImgUrl, DateTime startTime, DateTime expiryTime);
        /// <summary>
        /// Keyed by userNo, unlike UnregisterFace and DeleteFace, which take a uuid.
        /// </summary>
        bool ClearFace(string userNo);
        bool UnregisterFace(string uuid);
        bool DeleteFace(string uuid);
        bool UpdateFace(FaceEnrollModel model, out string uuid);

        IEnumerable<object> GetFaceEnrollList(string faceSql);

        bool ValidateFacePhoto(string facePhoto);

        List<VideoCtrlModel> GetVideoCtrls();
        List<VideoCtrlModel> GetAutoSyncVideoCtrls();
        VideoCtrlModel GetVideoCtrl(string controllerNo);
        int UpdateUserSyncID(string controllerNo, int userSyncId);
        int UpdateAutoUserSync(string controllerNo, bool isUserSync);

        /// <summary>
        /// 可视对讲所发人脸数据
        /// </summary>
        List<VIORecordModel> GetVIORecord(DateTime dateTime);
        /// <summary>
        /// 当前日期前几天，天数包含当天
        /// </summary>
        /// <param name="expireDays"></param>
        /// <returns></returns>
        List<VIORecordModel> GetExpireVIORecords(int expireDays);
        /// <summary>
        /// 人脸数据清除状态设置
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        bool UpdateVIORecord(long autoID);
        /// <summary>
        /// 定期清除人脸抓拍功能
        /// </summary>
        /// <returns></returns>
        bool DeleteExpireVIORecordPhoto(VIORecordModel vioRecord);
        /// <summary>
        /// 是否为黑名单
        /// </summary>
        bool IsBlack(string uuId);
        bool UpdataFaceGrant(PubFaceGrantModel faceGrant);

        /// <summary>
        /// Request and response pair for a snap; FaceDao declares no matching member.
        /// </summary>
        FaceSnapResponse Snap(FaceSnapRequest request);
    }

    public interface VideoCtrlDao
    {
        /// <summary>
        /// GetFaceTester and the grandId overload of GetVideoCtrls appear only on this DAO, not on
        /// IFaceService.
        /// </summary>
        VideoCtrlModel GetFaceTester();
        VideoCtrlModel GetVideoCtrl(string controllerNo);
        List<VideoCtrlModel> GetVideoCtrls();
        List<VideoCtrlModel> GetVideoCtrls(int grandId);
        List<VideoCtrlModel> GetAutoSyncVideoCtrls();
        int UpdateUserSyncID(string controllerNo, int userSyncId);
        int UpdateAutoUserSync(string controllerNo, bool isUserSync);
    }
}
