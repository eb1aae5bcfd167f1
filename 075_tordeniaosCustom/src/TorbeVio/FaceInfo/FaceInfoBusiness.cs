/*
 * Keeps stored face records for people in step with face devices. Public calls resolve a person by
 * device ID and identification, or by person ID. They then change the face table and, when a user
 * and enroll model are given, the enrollment and grant tables, each under its own transaction. The
 * matching device add, edit or delete decides the outcome: a device success commits both
 * transactions, and a failure or exception rolls them back. Data access objects are created lazily
 * through ObjectFactory on first use and cached in fields for the instance's lifetime.
 */
using tordenia.os.Pub.Face;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.User;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using tordenia.os.Custom.TorbeVio.PersonInfo;
using tordenia.os.Custom.TorbeVio.FaceInfo;

namespace tordenia.os.Custom.TorbeVio.FaceInfo
{
    /// <summary>
    /// FaceInfoBusiness 的摘要说明
    /// </summary>
    public class FaceInfoBusiness : FaceInfoService
    {
        #region 数据层对象
        /// <summary>
        /// Backing fields for the lazily created DAOs below; each stays null until its property is
        /// first read.
        /// </summary>
        private FaceDao _faceDao;

        private FaceInfoDao _faceInfoDao;
        private PersonInfoDao _personInfoDao;

        private UserDao _userDao;

        /// <summary>
        /// Created on first access and cached; unlike the other DAOs it is looked up with
        /// Config.YktType as a key string.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>(Config.YktType.ToString());
                }
                return _userDao;
            }
        }
        
        private FaceInfoDao FaceInfoDao
        {
            get
            {
                if (_faceInfoDao == null)
                {
                    _faceInfoDao = ObjectFactory.GetDao<FaceInfoDao>();
                }
                return _faceInfoDao;
            }
        }

        private PersonInfoDao PersonInfoDao
        {
            get
            {
                if (_personInfoDao == null)
                {
                    _personInfoDao = ObjectFactory.GetDao<PersonInfoDao>();
                }
                return _personInfoDao;
            }
        }

        private FaceDao FaceDao
        {
            get
            {
                if (_faceDao == null)
                {
                    _faceDao = ObjectFactory.GetDao<FaceDao>();
                }
                return _faceDao;
            }
        }
        #endregion

        #region IFaceInfoService 成员

        /// <summary>
        /// The query methods below pass straight through to the face DAO with no person lookup.
        /// </summary>
        public bool ExistsFaceInfo(int personId)
        {
            return this.FaceInfoDao.ExistsFaceInfo(personId);
        }

        public List<FaceInfoModel> GetFaceInfoList()
        {
            return this.FaceInfoDao.GetFaceInfoList();
        }

        public FaceInfoModel GetFaceInfo(int personId)
        {
            return this.FaceInfoDao.GetFaceInfo(personId);
        }

        /// <summary>
        /// Adding shares the update path, which decides from the stored record whether to insert or
        /// update.
        /// </summary>
        public int AddFaceInfo(FaceInfoModel faceInfo)
        {
            return this.UpdateFaceInfo(faceInfo);
        }

        /// <summary>
        /// 更新人脸识别信息
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        public int UpdateFaceInfo(FaceInfoModel faceInfo)
        {
            // Without an enroll model or user, the enrollment and grant step is skipped. Empty
            // times leave the validity window running from now to SDKFactory.MAX_DATE.
            return this.UpdateFaceInfo(faceInfo, null, null
                , null
                , null
                , null
                );
        }

        /// <summary>
        /// 更新人脸识别信息
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        public int UpdateFaceInfo(FaceInfoModel faceInfo
            , FaceEnrollModel faceEnrollModel, UserModel user
            , string controllerNo

            , string startTime
            , string endTime
            )
        {
            // Returns -1 when no person matches the device ID and identification, and 2 when the
            // device accepted the change and both transactions committed. After a rollback it
            // returns 1 for a new record or 0 for an existing one. personCtrl records whether the
            // enrollment step ran, which later selects how the device is looked up.
            bool personCtrl = false;

            PersonInfoModel personInfo = PersonInfoDao.GetPersonInfo(faceInfo.DeviceID, faceInfo.Identification);

            int result = 0;
            string updateMessage = "";
            string addMessage = "";
            if (personInfo == null)
            {
                return -1;
            }
            else
            {
                // The face record is keyed by the resolved PersonID, overriding whatever the
                // caller set.
                faceInfo.PersonID = personInfo.PersonID;
            }

            // Default validity runs from now to SDKFactory.MAX_DATE, and each bound is replaced
            // only when its string is non-blank, parsed by DateUtil.FromLong. For example, if only
            // endTime is given, the start stays at now and the end becomes the parsed value.
            DateTime sTime = DateTime.Now;
            DateTime eTime = SDKFactory.MAX_DATE;

            if (!string.IsNullOrWhiteSpace(startTime))
            {
                sTime = DateUtil.FromLong(startTime);
                    
            }
            if (!string.IsNullOrWhiteSpace(endTime))
            {
                eTime = DateUtil.FromLong(endTime);
            }

            // Read before the transactions start; whether a record exists chooses update or insert
            // and also the failure code, 0 or 1.
            FaceInfoModel findedFaceInfo = this.FaceInfoDao.GetFaceInfo(personInfo.PersonID);
            try
            {
                // Both DAOs open transactions here and are committed or rolled back together
                // below, FaceDao first in each case.
                this.FaceInfoDao.BeginTransaction();
                FaceDao.BeginTransaction();

                int deviceResult = 0;
                // Both must be non-null for this step. The passed enroll model only acts as a
                // switch, since it is replaced by one built from the user, the face UUID and the
                // picture.
                if ((faceEnrollModel != null) && (user != null))
                {
                    faceEnrollModel = FaceEnrollModel.From(user, faceInfo.UUID, faceInfo.PictureBase4);
                    // Looks up an existing grant for this controller under module type "171". Zero
                    // means none, so a new grant is named from the user number and added.
                    int faceGrantId = FaceDao.GetSingleGrant(controllerNo, "171");
                    if (faceGrantId == 0)
                    {
                        string grantName = FaceDao.GetNewGrantName(user.UserNo, "171");
                        faceGrantId = FaceDao.AddGrant(controllerNo, grantName, "171");
                        // Access is set here only when a grant was just created; an existing grant
                        // leaves Access untouched by this method.
                        faceEnrollModel.Access = new PubFaceGrantModel();
                        faceEnrollModel.Access.GrantID = faceGrantId;
                        faceEnrollModel.Access.GrantStr = faceGrantId.ToString();
                        faceEnrollModel.Access.ModuleType = "171";

                        // Grant times are set only when both start and end strings were supplied;
                        // one alone is not applied to the grant, though it still reaches the
                        // device.
                        if ((!string.IsNullOrWhiteSpace(startTime))
                            && (!string.IsNullOrWhiteSpace(endTime)))
                        {
                            faceEnrollModel.Access.StartTime = sTime;
                            faceEnrollModel.Access.ExpiryTime = eTime;
                        }
                    }

                    // An enrollment already stored for the user number is updated, otherwise a new
                    // one is added.
                    if (FaceDao.GetFaceEnroll(user.UserNo) != null)
                    {
                        FaceDao.UpdateFace(faceEnrollModel, out updateMessage);
                    }
                    else
                    {
                        FaceDao.AddFace(faceEnrollModel, out addMessage);
                    }

                    // Marks that the device lookup should use the controller number rather than
                    // the door other ID.
                    personCtrl = true;
                }

                if (findedFaceInfo != null)
                {
                    // An existing record keeps its stored UUID, so the device edit targets the
                    // same face entry as before.
                    faceInfo.UUID = findedFaceInfo.UUID;
                    //修改
                    this.FaceInfoDao.UpdateFaceInfo(faceInfo);
                    deviceResult = this.UpdateFaceInfoToDevice(personInfo, faceInfo, personCtrl, user, sTime, eTime);
                }
                else
                {
                    // A new record keeps a UUID supplied by the caller and only gets a freshly
                    // generated one when the UUID is blank.
                    if (string.IsNullOrWhiteSpace(faceInfo.UUID))
                    {
                        faceInfo.UUID = ObjectFactory.NewUUIDWithFullChars();
                    }
                    //新增
                    this.FaceInfoDao.AddFaceInfo(faceInfo);
                    deviceResult = this.SaveFaceInfoToDevice(personInfo, faceInfo, personCtrl, user, sTime, eTime);
                }
                // Device helpers return 1 on success, 0 on failure and -1 when no device matched,
                // so only a positive result commits.
                if (deviceResult > 0)
                {
                    FaceDao.CommitTransaction();
                    this.FaceInfoDao.CommitTransaction();
                    result = 2;
                }
                else
                {
                    FaceDao.RollbackTransaction();
                    this.FaceInfoDao.RollbackTransaction();
                    result = (findedFaceInfo != null) ? 0 : 1;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the database or enrollment steps are logged with the device and
                // identification, rolled back, and mapped to the same 0 or 1 code as a device
                // failure rather than rethrown.
                FaceDao.RollbackTransaction();
                this.FaceInfoDao.RollbackTransaction();
                result = (findedFaceInfo != null) ? 0 : 1;
                Logger.GetRoot().Error(string.Format("更新星河平台人脸照片时出现错误：[设备:{0}],[人员标识:{1}]", faceInfo.DeviceID, faceInfo.Identification), ex);
            }

            return result;
        }

        /// <summary>
        /// Pushes a face to the device as an add, falling back to an edit when the add reply's code
        /// is not "0". The device is found by controller number when videoCtrl is true, otherwise
        /// by door other ID. With a user, the long AddPerson and EditPerson overloads also send
        /// gender, mobile, the time window and SDKFactory.FaceCardReverse; without one, only name,
        /// identification, picture and UUID are sent.
        /// </summary>
        private int SaveFaceInfoToDevice(PersonInfoModel personInfo, FaceInfoModel faceInfo, bool videoCtrl
    , UserModel user
    , DateTime startTime, DateTime endTime)
        {
            int result = 0;
            try
            {
                VideoCtrlService videoCtrlService = ObjectFactory.GetService<VideoCtrlService>();
                VideoCtrlModel videoCtrlModel = null;
                if (videoCtrl)
                {
                    videoCtrlModel = videoCtrlService.GetVideoCtrlByControllerNo(faceInfo.DeviceID);
                }
                else
                {
                    videoCtrlModel = videoCtrlService.GetVideoCtrlByDoorOtherID(faceInfo.DeviceID);
                }

                // No matching device returns -1 before any SDK call; the caller treats this like
                // any non-positive result.
                if (videoCtrlModel == null)
                {
                    Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中失败。【第三方ID={0},人脸uuid={1}】", personInfo.DeviceID, faceInfo.UUID));
                    return -1;
                }

                // The SDK implementation is chosen by the device's vendor.
                IFaceService faceService = SDKFactory.GetFaceService(videoCtrlModel.Vendor);

                JObject returnJson = null;
                if (user != null)
                {
                    returnJson = faceService.AddPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID
                        , personInfo.Name
                        , string.Empty, personInfo.Identification
                        , faceInfo.PictureBase4
                        , faceInfo.UUID, 0
                        , (short)user.Gender, 1
                        , startTime, endTime, 0, user.Mobile, SDKFactory.FaceCardReverse);
                }
                else
                {
                    returnJson = faceService.AddPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID, personInfo.Name, personInfo.Identification, faceInfo.PictureBase4, faceInfo.UUID);
                }

                // Success is judged only by the reply's code field read as the text "0". A missing
                // code field throws, is caught below, and gives 0.
                if (returnJson["code"].ToString() == "0")
                {
                    result = 1;
                    Logger.GetRoot().Info(string.Format("设备{0}添加人脸数据成功！【ip={1},姓名={2}】", videoCtrlModel.ControllerNo, videoCtrlModel.Address, personInfo.Name));
                }
                else
                {
                    // A rejected add is retried as an edit with the same arguments; only a "0"
                    // code from the edit yields 1.
                    JObject editReturnJson = null;
                    if (user != null)
                    {
                        editReturnJson = faceService.EditPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID
                             , personInfo.Name
                                        , string.Empty, personInfo.Identification
                                        , faceInfo.PictureBase4
                                        , faceInfo.UUID, 0
                                        , (short)user.Gender, 1
                                        , startTime, endTime, 0, user.Mobile, SDKFactory.FaceCardReverse);
                    }
                    else
                    {
                        editReturnJson = faceService.EditPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID, personInfo.Name, personInfo.Identification, faceInfo.PictureBase4, faceInfo.UUID);
                    }

                    if (editReturnJson["code"].ToString() == "0")
                    {
                        result = 1;
                        Logger.GetRoot().Info(string.Format("设备{0}修改人脸数据成功！【ip={1},姓名={2}】", videoCtrlModel.ControllerNo, videoCtrlModel.Address, personInfo.Name));
                    }
                    else
                    {
                        // On failure the result stays 0 and the device's message field is logged;
                        // the rollback happens in the caller.
                        string msg = string.Format("设备{0}修改人脸数据失败！【ip={1},姓名={2}】 {3}", videoCtrlModel.ControllerNo, videoCtrlModel.Address, personInfo.Name, editReturnJson["message"]);

                        // 添加人员失败，需要回滚数据
                        Logger.GetRoot().Error(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the method returns 0 and the caller
                // rolls back.
                Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中时出现错误。【第三方ID={0},人脸uuid={1}】", personInfo.DeviceID, faceInfo.UUID), ex);
            }
            return result;
        }

        /// <summary>
        /// Convenience overload: door other ID lookup, no user, and validity from now to
        /// SDKFactory.MAX_DATE.
        /// </summary>
        private int SaveFaceInfoToDevice(PersonInfoModel personInfo, FaceInfoModel faceInfo)
        {
            return this.SaveFaceInfoToDevice(personInfo, faceInfo, false, null, DateTime.Now, SDKFactory.MAX_DATE);
        }

        /// <summary>
        /// Uses the same device lookup and reply handling as SaveFaceInfoToDevice but only edits,
        /// with no add fallback. It returns 1, 0 or -1 in the same way.
        /// </summary>
        private int UpdateFaceInfoToDevice(PersonInfoModel personInfo, FaceInfoModel faceInfo, bool videoCtrl
            , UserModel user
            , DateTime startTime, DateTime endTime)
        {
            int result = 0;
            try
            {
                VideoCtrlService videoCtrlService = ObjectFactory.GetService<VideoCtrlService>();
                VideoCtrlModel videoCtrlModel = videoCtrl ? videoCtrlService.GetVideoCtrlByControllerNo(faceInfo.DeviceID) : videoCtrlService.GetVideoCtrlByDoorOtherID(faceInfo.DeviceID);
                if (videoCtrlModel == null)
                {
                    Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中失败。【第三方ID={0},人脸uuid={1}】", personInfo.DeviceID, faceInfo.UUID));
                    return -1;
                }

                IFaceService faceService = SDKFactory.GetFaceService(videoCtrlModel.Vendor);
                JObject returnJson = null;
                if (user != null)
                {
                    returnJson = faceService.EditPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID
                        , personInfo.Name
                        , string.Empty, personInfo.Identification
                        , faceInfo.PictureBase4
                        , faceInfo.UUID, 0
                        , (short)user.Gender, 1
                        , startTime, endTime, 0, user.Mobile, SDKFactory.FaceCardReverse);
                }
                else
                {
                    returnJson = faceService.EditPerson(1, videoCtrlModel.Address, videoCtrlModel.PortNo, videoCtrlModel.Password, videoCtrlModel.DeviceID, personInfo.Name, personInfo.Identification, faceInfo.PictureBase4, faceInfo.UUID);
                }

                if (returnJson["code"].ToString() == "0")
                {
                    result = 1;
                    Logger.GetRoot().Info(string.Format("设备{0}修改人脸数据成功！【ip={1},姓名={2}】", videoCtrlModel.ControllerNo, videoCtrlModel.Address, personInfo.Name));
                }
                else
                {
                    string msg = string.Format("设备{0}修改人脸数据失败！【ip={1},姓名={2}】 {3}", videoCtrlModel.ControllerNo, videoCtrlModel.Address, personInfo.Name, returnJson["message"]);

                    // 修改人员失败，需要回滚数据
                    Logger.GetRoot().Error(msg);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中时出现错误。【第三方ID={0},人脸uuid={1}】", personInfo.DeviceID, faceInfo.UUID), ex);
            }
            return result;
        }

        /// <summary>
        /// Convenience overload with door other ID lookup, no user and the default validity window.
        /// </summary>
        private int UpdateFaceInfoToDevice(PersonInfoModel personInfo, FaceInfoModel faceInfo)
        {
            return this.UpdateFaceInfoToDevice(personInfo, faceInfo, false, null, DateTime.Now, SDKFactory.MAX_DATE);
        }

        /// <summary>
        /// Both public delete entry points resolve the person and share the private DeleteFaceInfo.
        /// </summary>
        public int DeleteFaceInfo(string deviceId, string identification)
        {
            PersonInfoModel personInfo = this.PersonInfoDao.GetPersonInfo(deviceId, identification);
            return this.DeleteFaceInfo(personInfo);
        }

        public int DeleteFaceInfoByID(int personId)
        {
            PersonInfoModel personInfo = this.PersonInfoDao.GetPersonInfo(personId);
            return this.DeleteFaceInfo(personInfo);
        }

        /// <summary>
        /// Returns -1 for an unknown person and 2 when no face record exists, without touching the
        /// device. Otherwise both face rows are deleted in a transaction and the device delete
        /// decides the result: 0 from it rolls back and returns 0, and any other value commits and
        /// returns 1.
        /// </summary>
        private int DeleteFaceInfo(PersonInfoModel personInfo)
        {
            if (personInfo == null)
            {
                return -1;
            }
            FaceInfoModel findedFaceInfo = this.FaceInfoDao.GetFaceInfo(personInfo.PersonID);
            if (findedFaceInfo == null)
            {
                return 2;
            }

            int ret = 0;
            try
            {
                this.FaceInfoDao.BeginTransaction();
                this.FaceInfoDao.DeleteFaceInfo(personInfo.PersonID);
                // The BS face rows are removed by the person's user number, in the same
                // transaction as the face record.
                this.FaceInfoDao.DeleteBSFaceByUserNo(personInfo.UserNo);

                VideoCtrlService videoCtrlService = ObjectFactory.GetService<VideoCtrlService>();
                // The device entry is addressed by the person's device ID and the stored record's
                // UUID.
                ret = videoCtrlService.DeleteFaceInfoFromDevice(personInfo.DeviceID, findedFaceInfo.UUID, true);
                if (ret == 0)
                {
                    this.FaceInfoDao.RollbackTransaction();
                }
                else
                {
                    this.FaceInfoDao.CommitTransaction();
                    ret = 1;
                }
            }
            catch (Exception ex)
            {
                // Unlike the update path, exceptions here are rolled back and then rethrown to the
                // caller.
                this.FaceInfoDao.RollbackTransaction();
                throw ex;
            }

            return ret;
        }

        public List<FaceInfoModel> GetFaceByDeviceId(string deviceId)
        {
            return this.FaceInfoDao.GetFaceByDeviceId(deviceId);
        }

        #endregion

        #region IBioFaceService 成员

        /// <summary>
        /// Deletes the BS face rows directly through the DAO, outside any transaction or device
        /// call.
        /// </summary>
        public int DeleteBSFaceByUserNo(string userNo)
        {
            return FaceInfoDao.DeleteBSFaceByUserNo(userNo);
        }

        #endregion
    }
}
