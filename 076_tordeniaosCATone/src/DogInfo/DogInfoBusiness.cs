/*
 * Validates and carries out operations on dog records: add, update, delete, delete expired, extend
 * the parking expiry date, and lookups. It delegates the storage work to two lazily created DAOs
 * and returns every outcome as a ResResult: ErrCode 1 for validation or storage errors, 2 for a
 * duplicate hard serial number and 3 for a missing record. Methods that change data do their
 * storage work first, catching and logging any exception. They then write an operation log on a
 * background thread, and errors from that logging are swallowed so they never change the returned
 * result. Delay and delete begin, commit and roll back transactions on both DAOs around their
 * paired writes.
 */
namespace tordenia.os.CATone.DogInfo
{
    using tordenia.os.CATone.Log;
    using tordenia.os.Util;
    using System;
    using System.Threading;

    public class DogInfoBusiness : DogInfoService
    {
        /// <summary>
        /// Backing fields for the DogDelayDao and DogInfoDao properties below; they stay null until
        /// first accessed.
        /// </summary>
        private DogDelayDao _dogDelayDao;
        private DogInfoDao _dogInfoMapDao;

        /// <summary>
        /// Builds an operation log entry and hands it to LogService on a new thread, so the caller
        /// returns without waiting. In this class operType 1 is used for add, 2 for update and
        /// delay, and 3 for delete.
        /// </summary>
        private void AddOperLog(int operId, bool result, int operType, string desc)
        {
            new Thread(delegate ()
            {
                OperLogModel model = new OperLogModel
                {
                    LogID1 = "10000002",
                    LogID2 = operType,
                    OperID = operId,
                    Description = desc
                };
                // The bool outcome is stored as OperResult 1 for success and 0 for failure.
                if (result)
                {
                    model.OperResult = 1;
                }
                else
                {
                    model.OperResult = 0;
                }
                try
                {
                    // The service is resolved inside the thread, so any failure here is only
                    // written as a warning with all the arguments and never reaches the caller,
                    // which has already returned.
                    LogService service = ObjectFactory.GetService<LogService>();
                    service.AddOperLog(model);
                }
                catch (Exception op)
                {
                    Logger.GetRoot().Warn(string.Format("写操作日志失败：功能点=10000002,操作类型={0},操作结果={1},操作员={2},描述={3}", new object[] { operType, result, operId, desc }), op);
                }
            }).Start();
        }

        public ResResult AddDogInfo(DogInfoModel model)
        {
            // A null model or an empty HardSerialNumber returns ErrCode 1 before storage is
            // touched, and no operation log is written.
            if (model == null)
            {
                return new ResResult(1, "加密狗信息为空");
            }
            if (string.IsNullOrEmpty(model.HardSerialNumber))
            {
                return new ResResult(1, "硬盘序列号为空");
            }
            ResResult result = new ResResult();
            try
            {
                // An existing serial returns ErrCode 2 straight out of the try, so this case also
                // writes no operation log.
                if (this.DogInfoDao.ExistsDogInfo(model.HardSerialNumber))
                {
                    return new ResResult(2, "硬盘序列号已存在");
                }
                this.DogInfoDao.AddDogInfo(model);
            }
            catch (Exception op)
            {
                // A storage failure falls through to the log step below, which records the attempt
                // as failed.
                result.ErrCode = 1;
                result.ErrMsg = "无法添加加密狗信息";
                Logger.GetRoot().Error(string.Format("添加加密狗[{0}]信息时出现错误", model.HardSerialNumber), op);
            }
            try
            {
                // The entry is logged under CreateOperID with the whole model as JSON. The empty
                // catch keeps serialization or thread-start errors from affecting the result.
                this.AddOperLog(model.CreateOperID, result.ErrCode == 0, 1, ObjectFactory.JsonSerializeNoFormat<DogInfoModel>(model));
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Extends the parking expiry date of one dog and stores a delay record holding the old
        /// PExpiryDate and the new expiryDate side by side.
        /// </summary>
        public ResResult DelayPark(long autoId, DateTime expiryDate, int operId)
        {
            ResResult result = new ResResult();
            DogInfoModel model = null;
            try
            {
                model = this.DogInfoDao.GetDogInfo(autoId);
                if (model == null)
                {
                    // A missing dog returns ErrCode 3 before any transaction begins, and no
                    // operation log is written.
                    return new ResResult(3, "加密狗不存在");
                }
                ((DaoBase) this.DogInfoDao).BeginTransaction();
                ((DaoBase) this.DogDelayDao).BeginTransaction();
                // This must run after GetDogInfo, because model still holds the pre-update
                // PExpiryDate that becomes PExpiryDateBefore below.
                this.DogInfoDao.UpdateParkExpiryDate(autoId, expiryDate, operId);
                DogDelayModel model2 = new DogDelayModel {
                    DogID = model.AutoID,
                    PExpiryDateBefore = model.PExpiryDate,
                    PExpiryDateAfter = expiryDate,
                    CreateOperID = operId,
                    CreateDate = DateTime.Now
                };
                this.DogDelayDao.AddDogDelay(model2);
                ((DaoBase) this.DogInfoDao).CommitTransaction();
                ((DaoBase) this.DogDelayDao).CommitTransaction();
            }
            catch (Exception op)
            {
                ((DaoBase) this.DogInfoDao).RollbackTransaction();
                ((DaoBase) this.DogDelayDao).RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = "无法为加密狗的停车场功能延期";
                Logger.GetRoot().Error("为加密狗的停车场功能延期时出现错误", op);
            }
            try
            {
                // The entry is logged with operator 0, and operId appears only inside the
                // description. Any exception while building the text is swallowed by the empty
                // catch.
                this.AddOperLog(0, result.ErrCode == 0, 2, string.Format("为加密狗的停车场功能延期:编号={0},场区={1},延期前过期日期={2},延期后过期时间={3},用户={4}", new object[] { model.AutoID, model.AreaName, DateUtil.Format(model.PExpiryDate), DateUtil.Format(expiryDate), operId }));
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Deletes the dog row and, passing the same autoId, its delay records, inside transactions
        /// on both DAOs.
        /// </summary>
        public ResResult DeleteDogInfo(long autoId, int operId)
        {
            DogInfoModel dogInfo;
            ResResult result = new ResResult();
            dogInfo = null;
            try
            {
                // The record is fetched before deleting so the log entry can carry the deleted
                // record as JSON.
                dogInfo = this.DogInfoDao.GetDogInfo(autoId);
                if (dogInfo == null)
                {
                    return new ResResult(3, "加密狗不存在");
                }
                ((DaoBase) this.DogInfoDao).BeginTransaction();
                ((DaoBase) this.DogDelayDao).BeginTransaction();
                this.DogInfoDao.DeleteDogInfo(autoId);
                this.DogDelayDao.DeleteDogDelay(autoId);
                ((DaoBase) this.DogInfoDao).CommitTransaction();
                ((DaoBase) this.DogDelayDao).CommitTransaction();
            }
            catch (Exception op)
            {
                ((DaoBase) this.DogInfoDao).RollbackTransaction();
                ((DaoBase) this.DogDelayDao).RollbackTransaction();
                result.ErrCode = 1;
                result.ErrMsg = "无法删除加密狗";
                Logger.GetRoot().Error("删除指定加密狗时出现错误", op);
            }
            try
            {
                // If the lookup itself threw, dogInfo stays null and the description is only the
                // fixed prefix.
                this.AddOperLog(operId, result.ErrCode == 0, 3, "删除指定加密狗" + ((dogInfo == null) ? string.Empty : ObjectFactory.JsonSerializeNoFormat<DogInfoModel>(dogInfo)));
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Removes expired dogs in one DAO call, without the transactions used by DeleteDogInfo. It
        /// is logged as type 3 with operator 0.
        /// </summary>
        public ResResult DeleteExpireDogInfo()
        {
            ResResult result = new ResResult();
            try
            {
                this.DogInfoDao.DeleteExpireDogInfo();
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法删除过期加密狗";
                Logger.GetRoot().Error("删除过期加密狗时出现错误", op);
            }
            try
            {
                this.AddOperLog(0, result.ErrCode == 0, 3, "删除过期加密狗");
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Created through ObjectFactory on first access and reused afterwards; DogInfoDao below
        /// works the same way.
        /// </summary>
        private DogDelayDao DogDelayDao
        {
            get
            {
                if (this._dogDelayDao == null)
                {
                    this._dogDelayDao = ObjectFactory.GetDao<DogDelayDao>();
                }
                return this._dogDelayDao;
            }
        }

        private DogInfoDao DogInfoDao
        {
            get
            {
                if (this._dogInfoMapDao == null)
                {
                    this._dogInfoMapDao = ObjectFactory.GetDao<DogInfoDao>();
                }
                return this._dogInfoMapDao;
            }
        }

        /// <summary>
        /// Copies one page of delay records into a ResResult. A null DAO result returns the
        /// untouched new ResResult.
        /// </summary>
        public ResResult GetDogDelayList(DogDelayModel condition, DBQueryFormat queryFormat = null)
        {
            DBQueryResult<DogDelayModel> dogDelayList;
            ResResult result = new ResResult();
            try
            {
                dogDelayList = this.DogDelayDao.GetDogDelayList(condition, queryFormat);
                if (dogDelayList == null)
                {
                    return result;
                }
                // The List is copied only when it has items, so an empty page leaves result.List
                // unset while RowIndex and Total are still filled in.
                if ((dogDelayList.List != null) && (dogDelayList.List.Count > 0))
                {
                    result.List = new System.Collections.Generic.List<ResultData>(dogDelayList.List);
                }
                result.RowIndex = dogDelayList.RowIndex;
                result.Total = dogDelayList.Total;
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "加密狗延期记录列表获取失败";
                Logger.GetRoot().Error("获取加密狗延期记录列表时出现错误", op);
            }
            return result;
        }

        /// <summary>
        /// Looks up by AutoID into Data2. A missing record is not treated as an error here; Data2
        /// simply receives whatever the DAO returns.
        /// </summary>
        public ResResult GetDogInfo(long autoId)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.DogInfoDao.GetDogInfo(autoId);
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "加密狗获取失败";
                Logger.GetRoot().Error(string.Format("获取加密狗【{0}】时出现错误", autoId), op);
            }
            return result;
        }

        /// <summary>
        /// Same as GetDogInfo, but through the DAO overload that takes the hard serial number.
        /// </summary>
        public ResResult GetDogInfoByHardSerialNumber(string hardSerialNumber)
        {
            ResResult result = new ResResult();
            try
            {
                result.Data2 = this.DogInfoDao.GetDogInfo(hardSerialNumber);
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "加密狗获取失败";
                Logger.GetRoot().Error(string.Format("获取加密狗【{0}】时出现错误", hardSerialNumber), op);
            }
            return result;
        }

        /// <summary>
        /// Follows the same steps as GetDogDelayList, applied to dog records.
        /// </summary>
        public ResResult GetDogInfoList(DogInfoModel condition, DBQueryFormat queryFormat = null)
        {
            DBQueryResult<DogInfoModel> dogInfoList;
            ResResult result = new ResResult();
            try
            {
                dogInfoList = this.DogInfoDao.GetDogInfoList(condition, queryFormat);
                if (dogInfoList == null)
                {
                    return result;
                }
                if ((dogInfoList.List != null) && (dogInfoList.List.Count > 0))
                {
                    result.List = new System.Collections.Generic.List<ResultData>(dogInfoList.List);
                }
                result.RowIndex = dogInfoList.RowIndex;
                result.Total = dogInfoList.Total;
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "加密狗列表获取失败";
                Logger.GetRoot().Error("获取加密狗列表时出现错误", op);
            }
            return result;
        }

        /// <summary>
        /// Validates like AddDogInfo, but the duplicate check passes AutoID together with the
        /// serial.
        /// </summary>
        public ResResult UpdateDogInfo(DogInfoModel model)
        {
            if (model == null)
            {
                return new ResResult(1, "加密狗信息为空");
            }
            if (string.IsNullOrEmpty(model.HardSerialNumber))
            {
                return new ResResult(1, "硬盘序列号为空");
            }
            ResResult result = new ResResult();
            try
            {
                if (this.DogInfoDao.ExistsDogInfo(model.AutoID, model.HardSerialNumber))
                {
                    return new ResResult(2, "硬盘序列号已存在");
                }
                this.DogInfoDao.UpdateDogInfo(model);
            }
            catch (Exception op)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法更新加密狗信息";
                Logger.GetRoot().Error(string.Format("更新加密狗[{0}]信息时出现错误", model.HardSerialNumber), op);
            }
            try
            {
                // The entry is logged under UpdateOperID with operation type 2, and failures are
                // ignored as in AddDogInfo.
                this.AddOperLog(model.UpdateOperID, result.ErrCode == 0, 2, ObjectFactory.JsonSerializeNoFormat<DogInfoModel>(model));
            }
            catch
            {
            }
            return result;
        }
    }
}
