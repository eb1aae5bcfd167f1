/*
 * Coordinates the person, card, face and user records for persons pushed to devices, through four
 * DAOs created lazily. Reads pass straight to PersonInfoDao. Each write begins a transaction on
 * every DAO it uses, runs its inserts, updates or deletes, and then commits them one after
 * another. Any exception rolls all of them back and is rethrown. UpdatePersonInfo falls back to
 * AddPersonInfo for persons not yet stored. Device-wide deletion loops over the private per-person
 * delete, which also asks VideoCtrlService to remove the face from the device before deciding
 * whether to commit.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.PersonInfo {
    /// <summary>
    /// 人员管理业务类
    /// </summary>
    public class PersonInfoBusiness : PersonInfoService
    {
        #region 私有变量
        /// <summary>
        /// Backing fields for the lazy properties below. Go through the properties so each DAO is
        /// created on first use.
        /// </summary>
        private PersonInfoDao _personInfoDao = null;
        private Custom.TorbeVio.CardInfo.CardInfoDao _cardInfoDao = null;
        private Custom.TorbeVio.FaceInfo.FaceInfoDao _faceInfoDao = null;
        private Pub.User.UserDao _userDao = null;
        #endregion

        #region 私有属性
        /// <summary>
        /// 用户数据访问实例化
        /// </summary>
        private Pub.User.UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    // UserDao is requested with the configured YktType name as its key, while the
                    // other DAOs use the overload with no argument.
                    _userDao = ObjectFactory.GetDao<Pub.User.UserDao>(Config.YktType.ToString());
                }

                return _userDao;
            }
        }

        /// <summary>
        /// 人员管理数据访问实例化
        /// </summary>
        private PersonInfoDao PersonInfoDao
        {
            get
            {
                if(_personInfoDao == null)
                {
                    _personInfoDao = ObjectFactory.GetDao<PersonInfoDao>(); 
                }
                
                return _personInfoDao;
            }
        }

        /// <summary>
        /// 人脸卡数据访问实例化
        /// </summary>
        private Custom.TorbeVio.CardInfo.CardInfoDao CardInfoDao {
            get {
                if(_cardInfoDao == null)
                {
                    _cardInfoDao = ObjectFactory.GetDao<Custom.TorbeVio.CardInfo.CardInfoDao>(); 
                }
                
                return _cardInfoDao;
            }
        }

        /// <summary>
        /// 人脸信息数据访问实例化
        /// </summary>
        private Custom.TorbeVio.FaceInfo.FaceInfoDao FaceInfoDao
        {
            get
            {
                if (_faceInfoDao == null)
                {
                    _faceInfoDao = ObjectFactory.GetDao<Custom.TorbeVio.FaceInfo.FaceInfoDao>();
                }

                return _faceInfoDao;
            }
        }
        #endregion

        /// <summary>
        /// 获取设备下发人员是否存在
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        public bool ExistsPersonInfoByIdentification(string deviceId, string identification)
        {
            return this.PersonInfoDao.ExistsPersonInfo(deviceId, identification);
        }

        /// <summary>
        /// 根据条件获取华为设备下发人员列表
        /// </summary>
        /// <returns></returns>
        public List<PersonInfoModel> GetPersonInfoList()
        {
            return this.PersonInfoDao.GetPersonInfoList();
        }

        /// <summary>
        /// 根据条件获取华为设备下发人员列表
        /// </summary>
        /// <returns></returns>
        public List<PersonInfoModel> GetPersonInfoListByDeviceID(string deviceId)
        {
            return this.PersonInfoDao.GetPersonInfoList(deviceId);
        }

        /// <summary>
        /// 根据编号获取华为设备下发人员信息
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public PersonInfoModel GetPersonInfo(int personId)
        {
            return this.PersonInfoDao.GetPersonInfo(personId);
        }

        /// <summary>
        /// 根据界面显示标识获取华为设备下发人员信息
        /// </summary>
        /// <param name="identification"></param>
        /// <returns></returns>
        public PersonInfoModel GetPersonInfoByIdentification(string deviceId, string identification)
        {
            // A person is found by the pair of device ID and identification, the same pair the
            // delete methods use.
            return this.PersonInfoDao.GetPersonInfo(deviceId, identification);
        }

        /// <summary>
        /// 根据卡号获取人员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public PersonInfoModel GetPersonInfoByCardNo(string cardNo)
        {
            return this.PersonInfoDao.GetPersonInfoByCardNo(cardNo);
        }

        /// <summary>
        /// 根据UUID获取人员信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public PersonInfoModel GetPersonInfoByUUID(string uuid)
        {
            return this.PersonInfoDao.GetPersonInfoByUUID(uuid);
        }

        /// <summary>
        /// 添加人员信息
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public int AddPersonInfo(PersonInfoModel person, Pub.User.UserModel user)
        {
            // Returns 1 on success. Failure is reported by the rethrown exception, never by
            // returning 0.
            int result = 0;

            try
            {
                // All three DAOs open their transactions before any write, so the catch block's
                // rollback covers the person, user and card rows together.
                this.PersonInfoDao.BeginTransaction();
                this.CardInfoDao.BeginTransaction();
                this.UserDao.BeginTransaction();

                //保存到人员表
                this.PersonInfoDao.AddPersonInfo(person);

                //保存当前用户
                if (user != null)
                {
                    this.UserDao.InsertUserInfo(user);
                }

                //保存到人脸卡信息表
                if (!string.IsNullOrEmpty(person.CardNo))
                {
                    // The card row is created only when the person has a card number. It links
                    // through person.PersonID as it stands after AddPersonInfo returns.
                    CardInfo.CardInfoModel card = new CardInfo.CardInfoModel();
                    card.PersonID = person.PersonID;
                    card.CardNo = person.CardNo;
                    this.CardInfoDao.AddCardInfo(card);
                }

                this.PersonInfoDao.CommitTransaction();
                this.CardInfoDao.CommitTransaction();
                this.UserDao.CommitTransaction();
                result = 1;
            }
            catch (Exception ex)
            {
                this.PersonInfoDao.RollbackTransaction();
                this.CardInfoDao.RollbackTransaction();
                this.UserDao.RollbackTransaction();
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 添加人员信息
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public int AddPersonInfo(PersonInfoModel person)
        {
            // Overload for callers without a user account; no user row is written.
            return this.AddPersonInfo(person, null);
        }

        /// <summary>
        /// 更新下发人员信息并获取人员ID
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public int UpdatePersonInfo(PersonInfoModel person, Pub.User.UserModel user)
        {
            // Existence is checked by DeviceID and Identification before any transaction opens. An
            // unknown person is passed to AddPersonInfo, and its result is returned directly.
            int result = -1;
            //判断下发人员是否存在
            PersonInfoModel personTemp = this.PersonInfoDao.GetPersonInfo(person.DeviceID, person.Identification);
            if (personTemp == null)
            {
                return (this.AddPersonInfo(person, user));
            }

            try
            {
                this.PersonInfoDao.BeginTransaction();
                this.CardInfoDao.BeginTransaction();
                this.UserDao.BeginTransaction();

                // The stored PersonID overrides whatever the caller put in person, so the update
                // targets the existing row.
                person.PersonID = personTemp.PersonID;

                //更新人员表
                this.PersonInfoDao.UpdatePersonInfo(person);

                //更新用户表
                if (user != null)
                {
                    this.UserDao.UpdateUserInfo(user);
                }

                //更新人脸卡信息表
                CardInfo.CardInfoModel card = new CardInfo.CardInfoModel();
                // Unlike AddPersonInfo, this writes the card row even when CardNo is empty. It
                // updates the card if one exists for the person and inserts one otherwise.
                card.PersonID = personTemp.PersonID;
                card.CardNo = person.CardNo;
                if (this.CardInfoDao.ExistsCardInfo(personTemp.PersonID)) {
                    this.CardInfoDao.UpdateCardInfo(card);
                } else {
                    this.CardInfoDao.AddCardInfo(card);
                }

                this.PersonInfoDao.CommitTransaction();
                this.CardInfoDao.CommitTransaction();
                this.UserDao.CommitTransaction();
                result = 1;
            }
            catch (Exception ex)
            {
                this.PersonInfoDao.RollbackTransaction();
                this.CardInfoDao.RollbackTransaction();
                this.UserDao.RollbackTransaction();
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 更新下发人员信息并获取人员ID
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public int UpdatePersonInfo(PersonInfoModel person)
        {
            return this.UpdatePersonInfo(person, null);
        }

        /// <summary>
        /// 删除下发人员信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        public int DeletePersonInfo(string deviceId, string identification)
        {
            // A pair with no stored person gives null, which the private overload turns into -1.
            PersonInfoModel personInfo = this.PersonInfoDao.GetPersonInfo(deviceId, identification);
            return this.DeletePersonInfo(personInfo);
        }

        /// <summary>
        /// 根据设备编号删除下发人员信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public int DeletePersonInfoByDeviceID(string deviceId)
        {
            // Returns -1 when the device has no persons, 1 when every per-person delete returned
            // 1, and 0 otherwise. An exception from any delete stops the loop and propagates.
            int result = 0;
            List<PersonInfoModel> list = this.PersonInfoDao.GetPersonInfoList(deviceId);
            if (list == null || list.Count == 0)
            {
                return -1;
            }

            foreach (var item in list)
            {
                result += this.DeletePersonInfo(item);

                // After each delete the code pauses 50 ms if the running success count is a
                // multiple of ten, e.g. after the 10th and 20th successes. A count still at zero
                // after early failures also triggers the pause.
                if (result % 10 == 0)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            return (result == list.Count ? 1 : 0);
        }

        /// <summary>
        /// 删除下发人员信息
        /// </summary>
        /// <param name="personInfo"></param>
        /// <returns></returns>
        private int DeletePersonInfo(PersonInfoModel personInfo)
        {
            // Returns -1 for null, 1 after committing, and 0 when the rollback branch runs.
            if (personInfo == null) { return -1; }

            int result = 0;

            // The service is obtained on every call, before the transactions open.
            Pub.VideoCtrl.VideoCtrlService videoCtrlService = ObjectFactory.GetService<Pub.VideoCtrl.VideoCtrlService>();

            try
            {
                //开始事务
                this.FaceInfoDao.BeginTransaction();
                this.PersonInfoDao.BeginTransaction();
                this.CardInfoDao.BeginTransaction();
                this.UserDao.BeginTransaction();

                //删除人脸照片
                Custom.TorbeVio.FaceInfo.FaceInfoModel faceInfo = this.FaceInfoDao.GetFaceInfo(personInfo.PersonID);
                // The face record is read before anything is deleted because its UUID is needed
                // for the device call after the local deletes.
                if (faceInfo != null)
                {
                    this.FaceInfoDao.DeleteFaceInfo(personInfo.PersonID);
                }

                //删除人脸卡信息表
                this.CardInfoDao.DeleteCardInfo(personInfo.DeviceID, personInfo.Identification);

                //删除人员表
                this.PersonInfoDao.DeletePersonInfo(personInfo.DeviceID, personInfo.Identification);

                //删除用户表信息
                bool deleted = this.UserDao.DeleteFromIdentityNo(personInfo.Identification);

                // The device call runs only when a face record existed, after the local deletes
                // but before any commit. All four transactions roll back only when that call
                // returns less than 1 and the user row was deleted. In every other case, including
                // no face record, the deletes are committed and 1 is returned.
                if (faceInfo != null && videoCtrlService.DeleteFaceInfoFromDevice(personInfo.DeviceID, faceInfo.UUID, true) < 1 && deleted)
                {
                    this.FaceInfoDao.RollbackTransaction();
                    this.PersonInfoDao.RollbackTransaction();
                    this.CardInfoDao.RollbackTransaction();
                    this.UserDao.RollbackTransaction();
                }
                else
                {
                    this.FaceInfoDao.CommitTransaction();
                    this.PersonInfoDao.CommitTransaction();
                    this.CardInfoDao.CommitTransaction();
                    this.UserDao.CommitTransaction();
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                this.FaceInfoDao.RollbackTransaction();
                this.PersonInfoDao.RollbackTransaction();
                this.CardInfoDao.RollbackTransaction();
                this.UserDao.RollbackTransaction();
                throw ex;
            }

            return result;
        }
    }
}
