/*
 * Manages face enrollments for face-recognition devices. It stores enrollment records through a
 * face data-access object, keeps the linked user record in step, creates or reuses per-controller
 * grants, and adds or removes people on the devices through FaceUtil. Both data-access objects are
 * built lazily from the one DbContext given to the constructor, so every call on an instance works
 * against that context. Registration runs in a fixed order: validate input, load the controller,
 * download the photo, save the user, resolve the grant, save the enrollment, then push to the
 * device. Clearing removes the person from each targeted device before the stored enrollment is
 * deleted.
 */
using System;
using System.Collections.Generic;
using TordeNia.Common.Data;
using ALROREN.Center.Comm;
using ALROREN.Pub.User;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 人脸服务类
    /// </summary>
    public class FaceService : IFaceService
    {
        /// <summary>
        /// 数据上下文
        /// </summary>
        private DbContext _db;

        /// <summary>
        /// 数据上下文
        /// </summary>
        protected DbContext Db { get { return _db; } }

        /// <summary>
        /// 人脸数据访问对象
        /// </summary>
        private FaceDao _faceDao;

        /// <summary>
        /// 人脸数据访问对象
        /// </summary>
        private FaceDao FaceDao
        {
            // Created on first read and then cached; PubFactory builds it against Db, so it shares
            // the service's data context with VideoCtrlDao.
            get
            {
                if (_faceDao == null)
                    _faceDao = PubFactory.GetDao<FaceDao>(Db);
                return _faceDao;
            }
        }

        /// <summary>
        /// 视频服务器数据访问对象
        /// </summary>
        private VideoCtrlDao _videoCtrlDao;
        /// <summary>
        /// 视频服务器数据访问对象
        /// </summary>
        private VideoCtrlDao VideoCtrlDao
        {
            // Same lazy, cached pattern as FaceDao, bound to the same Db.
            get
            {
                if (_videoCtrlDao == null)
                    _videoCtrlDao = PubFactory.GetDao<VideoCtrlDao>(Db);
                return _videoCtrlDao;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FaceService(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// 返回已登记的人脸数据(按用户编码查询)
        /// </summary>
        public FaceEnrollModel GetFaceEnroll(string userNo)
        {
            return this.FaceDao.GetFaceEnroll(userNo);
        }

        /// <summary>
        /// 返回已登记的人脸数据(按人脸库ID查询)
        /// </summary>
        public FaceEnrollModel GetFaceEnrollById(string uuid)
        {
            return this.FaceDao.GetFaceEnrollById(uuid);
        }

        /// <summary>
        /// 添加人脸数据
        /// </summary>
        public bool AddFace(FaceEnrollModel model, out string uuid)
        {
            return this.FaceDao.AddFace(model, out uuid);
        }

        /// <summary>
        /// 在指定的门禁系统中登记人脸数据(亲友码)
        /// </summary>
        /// <param name="controllerNo">门禁系统的视频机编号</param>
        /// <param name="userName">将要登记的用户姓名</param>
        /// <param name="idCard">将要登记的用户的证件编号</param>
        /// <param name="faceImgUrl">将要登记的用户的人脸图片数据的URL</param>
        ///<param name="startTime">起始时间</param>
        ///<param name="expiryTime">失效时间</param>
        /// <returns>人脸登记数据模型对象</returns>
        public FaceEnrollModel RegiesterFace(string controllerNo, string userName, string idCard, string faceImgUrl, DateTime startTime, DateTime expiryTime)
        {
            // Passes a null mobile. The full overload reads that as "leave the stored mobile
            // alone" for a found enrollment or user, and a new enrollment just gets a null
            // MobileNo.
            return RegiesterFace(controllerNo, userName, idCard, null, faceImgUrl, startTime, expiryTime);
        }

        /// <summary>
        /// 在指定的门禁系统中登记人脸数据(亲友码)
        /// </summary>
        /// <param name="controllerNo">门禁系统的视频机编号</param>
        /// <param name="userName">将要登记的用户姓名</param>
        /// <param name="idCard">将要登记的用户的证件编号</param>
        /// <param name="mobile">手机号</param>
        /// <param name="faceImgUrl">将要登记的用户的人脸图片数据的URL</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="expiryTime">失效时间</param>
        /// <returns>人脸登记数据模型对象</returns>
        public FaceEnrollModel RegiesterFace(string controllerNo, string userName, string idCard, string mobile, string faceImgUrl, DateTime startTime, DateTime expiryTime)
        {
            // Inputs are checked before any database or network work, so a rejected call writes
            // nothing; idCard and mobile may be empty.
            if (string.IsNullOrEmpty(controllerNo))
                throw new CenterException(600, "控制器编号为空");

            if (string.IsNullOrEmpty(userName))
                throw new CenterException(601, "姓名为空");

            if (string.IsNullOrEmpty(faceImgUrl))
                throw new CenterException(602, "人脸图片URL为空");

            // The user service comes from a new factory over the same DbContext, so the user
            // writes below go through the same context as the face data.
            PubFactory factory = new PubFactory(_db);
            IUserService userService = factory.GetService<IUserService>();
            UserModel guestUser = null;
            FaceEnrollModel faceEnroll = null;            
            bool isSave = false;
            bool isEdit = false;

            // An unknown controller number aborts before the photo is downloaded; the controller's
            // ModuleType later chooses whether the Access or the Gate grant is written.
            VideoCtrlModel ctrl = this.VideoCtrlDao.GetVideoCtrl(controllerNo);
            if (ctrl == null)
                throw new CenterException(501, string.Format("人脸设备不存在[{0}]", controllerNo));

            // An existing user is looked up only by ID card. Without one, a new user is always
            // created further down, and no earlier enrollment can be matched.
            if (!string.IsNullOrEmpty(idCard))
                guestUser = userService.GetUserByIDCard(idCard);

            if (guestUser != null)
                faceEnroll = this.FaceDao.GetFaceEnroll(guestUser.UserNo);

            // A new enrollment starts with gender 0, certification type 1 and an empty feature
            // string. A found one keeps its stored data and grants, and only its mobile may
            // change; isSave then sends the final write to UpdateFace instead of AddFace.
            if (faceEnroll == null)
            {
                faceEnroll = new FaceEnrollModel();
                faceEnroll.UserName = userName;
                faceEnroll.IDCard = idCard;
                faceEnroll.MobileNo = mobile;
                faceEnroll.RegisterTime = DateTime.Now;
                faceEnroll.Gender = 0;
                faceEnroll.CertificationType = 1;
                faceEnroll.FaceFeature = "";
            }
            else
            {
                isSave = true;
                if (mobile != null)
                {
                    faceEnroll.MobileNo = mobile;
                }
            }

            #region 处理人脸图片
            // Allows up to three download attempts. Success ends the loop by zeroing tryCount, and
            // each failure decrements it and logs the remaining count. Three failures log 2, 1 and
            // 0 and leave FaceImgData as it was before the loop.
            int tryCount = 3;
            Exception ex;
            while (tryCount > 0)
            {
                try
                {
                    faceEnroll.FaceImgData = HttpHelper.GetImgBase64(faceImgUrl);
                    tryCount = 0;
                }
                catch (Exception exL)
                {
                    ex = exL;
                    tryCount--;

                    Logger.GetRoot().Error(string.Format("下载人员人脸图片时出现错误[ControllerNo={0},{1}]：", ctrl.ControllerNo,tryCount), ex);
                }
            }

            // With no image data, the enrollment is returned unsaved and no user, grant or device
            // change is made. A found enrollment keeps whatever image value it was loaded with and
            // goes on if that value is non-empty.
            if (string.IsNullOrEmpty(faceEnroll.FaceImgData))
            {
                return faceEnroll;
            }
            #endregion

            // A new user copies the name, ID card and mobile from the enrollment, with identity
            // type 1 and status 1. UserNo starts empty, and the enrollment later takes whatever
            // UserNo the user holds after AddUser.
            if (guestUser == null)
            {
                guestUser = new UserModel();
                guestUser.UserNo = "";
                guestUser.FstName = faceEnroll.UserName;
                guestUser.Gender = faceEnroll.Gender.Value;
                guestUser.IdentityNo = faceEnroll.IDCard;
                guestUser.IdentityType = "1";//当前现场只有一种，身份证件
                guestUser.IdentityTypeID = 1;
                guestUser.Mobile = faceEnroll.MobileNo;
                
                guestUser.Status = 1;
                guestUser.CreateDate = DateTime.Now;
                userService.AddUser(guestUser);
            }
            else
            {
                // An existing user is written back only when something changed. A non-null mobile
                // always counts as a change; the name counts only when it differs from the
                // enrollment's UserName, which is the userName argument for a new enrollment and
                // the stored name for a found one.
                if (mobile != null)
                {
                    guestUser.Mobile = mobile;
                    isEdit = true;
                }
                if (guestUser.FstName != faceEnroll.UserName)
                {
                    guestUser.FstName = faceEnroll.UserName;
                    isEdit = true;
                }
                if (isEdit)
                {
                    userService.UpdateUser(guestUser);
                }
            }

            // Status 1 and the user link are set only after the user exists, so both new and found
            // enrollments are saved pointing at the current user.
            faceEnroll.Status = 1;
            faceEnroll.UserNo = guestUser.UserNo;

            // ID card values longer than 18 characters are cut to their first 18; a 20-character
            // value keeps characters 1 to 18. A newly created user keeps the full value.
            if (!string.IsNullOrEmpty(faceEnroll.IDCard) && faceEnroll.IDCard.Length > 18)
                faceEnroll.IDCard = faceEnroll.IDCard.Substring(0, 18);

            string UUID = null;
            int GrantID = 0;
            // Module type "171" writes the Access grant and "150" writes the Gate grant. Any other
            // type leaves both grants untouched, so the given start and expiry times are not
            // stored.
            switch (ctrl.ModuleType)
            {
                case "171":
                    // A found Access grant keeps its GrantID, and this controller is added to it
                    // only if missing. When its GrantID is null, GrantID stays 0, nothing is
                    // added, and 0 is written back.
                    if (faceEnroll.Access != null)
                    {
                        if (faceEnroll.Access.GrantID.HasValue)
                            GrantID = faceEnroll.Access.GrantID.Value;
                        if (GrantID > 0 && !this.FaceDao.ExistsGrant(GrantID, controllerNo))
                            this.FaceDao.AddGrantDetail(GrantID, controllerNo);
                    }
                    else
                    {
                        // Without an Access grant, a grant for this controller and user is looked
                        // up and created only when the lookup returns 0. A controller-specific
                        // Access model (AllGrant false) is then attached.
                        GrantID = this.FaceDao.GetSingleGrant(controllerNo, guestUser.UserNo, ctrl.ModuleType);
                        if (GrantID == 0)
                            GrantID = this.FaceDao.AddGrant(controllerNo, guestUser.UserNo, ctrl.ModuleType);

                        faceEnroll.Access = new PubFaceGrantModel();
                        faceEnroll.Access.AllGrant = false;
                        faceEnroll.Access.ModuleType = ctrl.ModuleType;
                    }

                    // Times are overwritten on every registration, so the window from the latest
                    // call replaces any earlier one.
                    faceEnroll.Access.StartTime = startTime;
                    faceEnroll.Access.ExpiryTime = expiryTime;
                    faceEnroll.Access.GrantID = GrantID;
                    break;
                // Mirrors the "171" branch, but for the Gate grant.
                case "150":
                    if (faceEnroll.Gate != null)
                    {
                        if (faceEnroll.Gate.GrantID.HasValue)
                            GrantID = faceEnroll.Gate.GrantID.Value;
                        if (GrantID > 0 && !this.FaceDao.ExistsGrant(GrantID, controllerNo))
                            this.FaceDao.AddGrantDetail(GrantID, controllerNo);
                    }
                    else
                    {
                        GrantID = this.FaceDao.GetSingleGrant(controllerNo, guestUser.UserNo, ctrl.ModuleType);
                        if (GrantID == 0)
                            GrantID = this.FaceDao.AddGrant(controllerNo, guestUser.UserNo, ctrl.ModuleType);

                        faceEnroll.Gate = new PubFaceGrantModel();
                        faceEnroll.Gate.AllGrant = false;
                        faceEnroll.Gate.ModuleType = ctrl.ModuleType;
                    }

                    faceEnroll.Gate.StartTime = startTime;
                    faceEnroll.Gate.ExpiryTime = expiryTime;
                    faceEnroll.Gate.GrantID = GrantID;
                    break;
            }

            // Null image data is stored as an empty string.
            if (faceEnroll.FaceImgData == null)
                faceEnroll.FaceImgData = "";
            // Found enrollments are updated and new ones added; the UUID handed back is kept only
            // in the local UUID.
            if (isSave)
                this.FaceDao.UpdateFace(faceEnroll, out UUID);
            else
                this.FaceDao.AddFace(faceEnroll, out UUID);

            // A failed push to the device is only logged. The user and enrollment are already
            // saved, and the enrollment is still returned.
            try
            {
                //下传人脸数据到设备中
                DownloadFaceToHQ(ctrl, faceEnroll, ReadDbSet.AllowDownFace,guestUser.Mobile);
            }
            catch (Exception exL)
            {
                ex = exL;
                Logger.GetRoot().Error(string.Format("下传人脸数据到指定的HQ人脸设备[{0},{1}]中出现错误：", controllerNo,userName), ex);
            }

            return faceEnroll;
        }

        /// <summary>
        /// 清除人脸
        /// </summary>
        public bool ClearFace(string userNo)
        {
            // A user with nothing enrolled counts as cleared.
            FaceEnrollModel faceEnroll = this.FaceDao.GetFaceEnroll(userNo);

            if (faceEnroll == null)
                return true;

            // With no controllers configured, the method returns true without deleting the stored
            // enrollment.
            List<VideoCtrlModel> ctrls = this.VideoCtrlDao.GetVideoCtrls();
            if (ctrls == null || ctrls.Count == 0)
                return true;

            // Device removal handles the Access grant first, then the Gate grant. An AllGrant
            // grant targets every controller of the matching module type; a specific grant targets
            // only the controllers linked to its GrantID.
            if (faceEnroll.Access != null && faceEnroll.Access.AllGrant)
            {
                //所有门禁机都有下传权限
                List<VideoCtrlModel> ctrlAccs = ctrls.FindAll(a => a.ModuleType == "171");
                if (ctrlAccs != null)
                {
                    foreach (VideoCtrlModel c in ctrlAccs)
                    {
                        // The first device that fails stops the clear with false; devices already
                        // cleared stay cleared, and the stored enrollment is kept.
                        if (!DeleteFaceFromHQ(c, faceEnroll))
                            return false;
                    }
                }
            }
            else if (faceEnroll.Access != null && !faceEnroll.Access.AllGrant)
            {
                //只有授权的门禁机下传人脸数据
                List<VideoCtrlModel> grantCtrls = this.VideoCtrlDao.GetVideoCtrls(faceEnroll.Access.GrantID.Value);
                // Kept apart from ctrls, so the Gate pass below still searches all controllers.
                List<VideoCtrlModel> ctrlAccs = grantCtrls.FindAll(a => a.ModuleType == "171");
                if (ctrlAccs != null)
                {
                    foreach (VideoCtrlModel c in ctrlAccs)
                    {
                        if (!DeleteFaceFromHQ(c, faceEnroll))
                            return false;
                    }
                }
            }

            // The Gate pass uses ctrls, the list of all controllers.
            if (faceEnroll.Gate != null && faceEnroll.Gate.AllGrant)
            {
                //所有门禁机都有下传权限
                List<VideoCtrlModel> ctrlGates = ctrls.FindAll(a => a.ModuleType == "150");
                if (ctrlGates != null)
                {
                    foreach (VideoCtrlModel c in ctrlGates)
                    {
                        if (!DeleteFaceFromHQ(c, faceEnroll))
                            return false;
                    }
                }
            }
            else if (faceEnroll.Gate != null && !faceEnroll.Gate.AllGrant)
            {
                //只有授权的门禁机下传人脸数据
                ctrls = this.VideoCtrlDao.GetVideoCtrls(faceEnroll.Gate.GrantID.Value);

                List<VideoCtrlModel> ctrlGates = ctrls.FindAll(a => a.ModuleType == "150");
                if (ctrlGates != null)
                {
                    foreach (VideoCtrlModel c in ctrlGates)
                    {
                        if (!DeleteFaceFromHQ(c, faceEnroll))
                            return false;
                    }
                }
            }

            // Reached only after every targeted device reported success.
            this.FaceDao.DeleteFace(faceEnroll.UUID);

            return true;
        }

        /// <summary>
        /// 注销人脸
        /// </summary>
        public bool UnregisterFace(string uuid)
        {
            return this.FaceDao.UnregisterFace(uuid);
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        public bool DeleteFace(string uuid)
        {
            return this.FaceDao.DeleteFace(uuid);
        }

        /// <summary>
        /// 更新人脸
        /// </summary>
        public bool UpdateFace(FaceEnrollModel model, out string uuid)
        {
            return this.FaceDao.UpdateFace(model, out uuid);
        }

        /// <summary>
        /// 返回已登记的人脸清单
        /// </summary>
        public IEnumerable<object> GetFaceEnrollList(string faceSql)
        {
            return this.FaceDao.GetFaceEnrollList(faceSql);
        }

        #region 出入场记录
        public List<VIORecordModel> GetVIORecord(DateTime dateTime)
        {
            return this.FaceDao.GetVIORecord(dateTime);
        }

        public List<VIORecordModel> GetExpireVIORecords(int expireDays)
        {
            return this.FaceDao.GetExpireVIORecords(expireDays);
        }

        public bool UpdateVIORecord(long autoID)
        {
            return this.FaceDao.UpdateVIORecord(autoID);
        }

        /// <summary>
        /// The operation log entry is written only when the photo deletion succeeds. The memo
        /// carries the record number and the compare time, and leaves the time empty when it is
        /// null.
        /// </summary>
        public bool DeleteExpireVIORecordPhoto(VIORecordModel vioRecord)
        {
            bool ret = this.FaceDao.DeleteExpireVIORecordPhoto(vioRecord.AutoID);
            if (ret)
            {
                PubFactory factory = new PubFactory(_db);

                Pub.SysOperLog.ISysOperLogService sysOperLogService = factory.GetService<Pub.SysOperLog.ISysOperLogService>();
                string memo = string.Format("定期删除人脸图片,记录号={0},比对时间={1}", vioRecord.AutoID, vioRecord.CompareDateTime == null ? null : DateUtil.Format(vioRecord.CompareDateTime.Value));
                sysOperLogService.AddOperLog(new Pub.SysOperLog.SysOperLogModel(0, "数据服务", "10030122", 13
                    , 3, memo, 0, 0, ""));
            }
            return ret;
        }
        #endregion

        #region 人脸黑名单判断
        public bool IsBlack(string uuId)
        {
            return this.FaceDao.IsBlack(uuId);
        }
        #endregion

        /// <summary>
        /// 校验人脸图片是否可用做人脸注册
        /// </summary>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public bool ValidateFacePhoto(string facePhoto)
        {
            // Photos are checked on the single device GetFaceTester returns; with no such device,
            // the photo is rejected.
            VideoCtrlModel ctrl = this.VideoCtrlDao.GetFaceTester();
            if (ctrl == null)
            {
                Logger.GetRoot().Error("未找到做为检测人脸图片用的人脸识别设备");
                return false;
            }

            bool isOK = false;
            // Only vendor "HQ" is checked; any other vendor returns false.
            switch (ctrl.Vendor)
            {
                case "HQ":
                    isOK = FaceUtil.ValidateFacePhotoWithHQ(ctrl, facePhoto);
                    break;
            }
            return isOK;
        }

        #region 人脸

        /// <summary>
        /// 下传人脸图片数据到嘿青人脸机
        /// </summary>
        /// <param name="ctrl">视频服务器数据模型对象</param>
        /// <param name="guestFace">人脸登记数据模型对象</param>
        /// <param name="mobile">手机号</param>
        /// <returns>是否成功</returns>
        private bool DownloadFaceToHQ(VideoCtrlModel ctrl, FaceEnrollModel guestFace,int allowDownFace,string mobile)
        {
            // PersonType is the controller's DeviceID converted to an integer. The validity window
            // defaults to now through 120 years from now.
            bool isBool = false;
            int PersonType = Convert.ToInt32(ctrl.DeviceID);
            DateTime sTime = DateTime.Now;
            DateTime eTime = DateTime.Now.AddYears(120);
            // Access times are used when an Access grant exists, otherwise Gate times; a null
            // expiry keeps the 120-year default.
            if (guestFace.Access != null)
            {
                sTime = guestFace.Access.StartTime;
                if (guestFace.Access.ExpiryTime.HasValue)
                    eTime = guestFace.Access.ExpiryTime.Value;
            }
            else
            {
                sTime = guestFace.Gate.StartTime;
                if (guestFace.Gate.ExpiryTime.HasValue)
                    eTime = guestFace.Gate.ExpiryTime.Value;
            }

            // Both bounds are sent as local time in year-month-day, "T", hour:minute:second form.
            string startTime = sTime.ToString("yyyy-MM-ddTHH:mm:ss");
            string endTime = eTime.ToString("yyyy-MM-ddTHH:mm:ss");

            Newtonsoft.Json.Linq.JObject retInfo = FaceUtil.HQAddPerson(allowDownFace,ctrl.Address, ctrl.PortNo, ctrl.Password,
                PersonType, guestFace.UserName, guestFace.CardID, guestFace.IDCard, guestFace.FaceImgData, guestFace.UUID, Convert.ToUInt64(guestFace.UserNo), Convert.ToInt16(guestFace.Gender), 1, startTime, endTime, 0,mobile);
            // A Result of "Ok" means the person was added. A Detail saying the CustomizeID (or
            // UUID) already exists sends the same data again through HQEditPerson.
            if (retInfo.Property("info") != null && retInfo["info"]["Result"].ToString() == "Ok")
            {
                isBool = true;
                Logger.GetRoot().Info(string.Format("新增人脸数据：\r\n设备{0}下传{1}人脸数据成功！",ctrl.ControllerNo,guestFace.UserName));
            }
            else if (retInfo.Property("info") != null && (retInfo["info"]["Detail"].ToString() == "CustomizeID had existed" || retInfo["info"]["Detail"].ToString() == "CustomizeID or UUID had existed"))
            {
                //执行编辑
                Newtonsoft.Json.Linq.JObject retInfoEdit = FaceUtil.HQEditPerson(allowDownFace, ctrl.Address, ctrl.PortNo, ctrl.Password,
                PersonType, guestFace.UserName, guestFace.CardID, guestFace.IDCard, guestFace.FaceImgData, guestFace.UUID, Convert.ToUInt64(guestFace.UserNo), Convert.ToInt16(guestFace.Gender), 1, startTime, endTime, 0, mobile);

                // If the edit also fails, the logged reason is read from the first add response's
                // Detail, not from the edit response.
                if (retInfoEdit.Property("info") != null && retInfoEdit["info"]["Result"].ToString() == "Ok")
                {
                    isBool = true;
                    Logger.GetRoot().Info(string.Format("修改人脸数据：\r\n设备{0}修改{1}人脸数据成功！",ctrl.ControllerNo,guestFace.UserName));
                }
                else
                {
                    #region 现场需求：人脸未检测到和卡号已存在
                    string msg = null;
                    if (retInfo["info"]["Detail"].ToString() == "Face Undetected")
                        msg = "未检测到人脸！";
                    else if (retInfo["info"]["Detail"].ToString() == "WG_CardNo already exist")
                        msg = "人脸机中卡号已存在！";

                    Logger.GetRoot().Error(string.Format("修改人脸数据：\r\n设备{0}下传{1}人脸数据失败！{2}",ctrl.ControllerNo, guestFace.UserName,msg));
                    #endregion
                }
            }
            else
            {
                #region 现场需求：人脸未检测到和卡号已存在
                // Only the "Face Undetected" and "WG_CardNo already exist" details get a readable
                // reason; other failures log an empty one.
                string msg = null;
                if (retInfo["info"]["Detail"].ToString() == "Face Undetected")
                    msg = "未检测到人脸！";
                else if (retInfo["info"]["Detail"].ToString() == "WG_CardNo already exist")
                    msg = "人脸机中卡号已存在！";

                Logger.GetRoot().Error(string.Format("新增人脸数据：\r\n设备{0}下传{1}人脸数据失败！{2}",ctrl.ControllerNo,guestFace.UserName,msg));
                #endregion
            }
            return isBool;
        }

        /// <summary>
        /// Returns true when the device confirms deletion or its Detail is "Unkonw UUID", so a
        /// person already missing on the device does not block ClearFace. Any other reply, or an
        /// exception, is logged and gives false.
        /// </summary>
        private bool DeleteFaceFromHQ(VideoCtrlModel ctrl, FaceEnrollModel faceEnroll)
        {
            bool isBool = false;
            try
            {
                Newtonsoft.Json.Linq.JObject retInfo = FaceUtil.HQDeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password,
                    Convert.ToInt32(ctrl.DeviceID), faceEnroll.UUID);
                if (retInfo.Property("info") != null && (retInfo["info"]["Result"].ToString() == "Ok" || retInfo["info"]["Detail"].ToString() == "Unkonw UUID"))
                {
                    isBool = true;
                    Logger.GetRoot().Info(string.Format("在设备{0}中删除人脸数据成功{1}！",ctrl.ControllerNo,faceEnroll.UserName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("在设备{0}中删除人脸数据失败{1}：{2}",ctrl.ControllerNo,faceEnroll.UserName, retInfo["info"]["Detail"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在设备{0}中删除人脸数据时出现错误{1}：",ctrl.ControllerNo,faceEnroll.UserName), ex);
            }
            return isBool;
        }

        #endregion

        #region 人脸机
        /// <summary>
        /// 返回视频服务器数据模型对象
        /// </summary>
        public VideoCtrlModel GetVideoCtrl(string controllerNo)
        {
            return this.VideoCtrlDao.GetVideoCtrl(controllerNo);
        }

        /// <summary>
        /// 返回门禁机清单
        /// </summary>
        public List<VideoCtrlModel> GetVideoCtrls()
        {
            return this.VideoCtrlDao.GetVideoCtrls();
        }

        /// <summary>
        /// 返回需要自动下载人员数据到的门禁机清单
        /// </summary>
        public List<VideoCtrlModel> GetAutoSyncVideoCtrls()
        {
            return this.VideoCtrlDao.GetAutoSyncVideoCtrls();
        }

        /// <summary>
        /// 更新视频服务器中的人脸库下载版本号
        /// </summary>
        public int UpdateUserSyncID(string controllerNo, int userSyncId)
        {
            return this.VideoCtrlDao.UpdateUserSyncID(controllerNo, userSyncId);
        }

        /// <summary>
        /// 更新视频服务器中自动下载人脸库标识
        /// </summary>
        public int UpdateAutoUserSync(string controllerNo, bool isUserSync)
        {
            return this.VideoCtrlDao.UpdateAutoUserSync(controllerNo, isUserSync);
        }
        #endregion

        /// <summary>
        /// 抓拍人脸
        /// </summary>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Always throws here; services for devices that can capture a photo override it, as
            // HaiqingFaceService does.
            throw new NotSupportedException("不支持抓拍人脸图片的人脸设备");
        }

        public bool UpdataFaceGrant(PubFaceGrantModel faceGrant)
        {
            return this.FaceDao.UpdataFaceGrant(faceGrant);
        }

    }
}
