/*
 * Serves access-control card operations by routing each call to one of two DAOs created on first
 * use: a card DAO for lookups, bind-check validation, saving and status changes, and an in/out
 * record DAO for passage, face and alarm records. Plain read methods return the DAO result
 * directly and let exceptions through. The ResResult methods wrap the DAO call in try/catch and
 * turn an exception into ErrCode 1, a message and a log entry. Both bind-check methods look the
 * card up by code and treat one match as found, several as ErrCode 40 and none as ErrCode 1.
 */
using tordenia.os.Common;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using System;
using System.Collections;
using System.Collections.Generic;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 表示门禁系统卡的Service实现
    /// </summary>
    public class CardBusiness : CardService
    {
        /// <summary>
        /// 卡信息的DAO
        /// </summary>
        private CardDao _cardDao;
        /// <summary>
        /// 卡信息的DAO
        /// </summary>
        private CardDao CardDao
        {
            // Creates the card DAO through ObjectFactory on first access and keeps it in _cardDao,
            // so later calls on the same instance reuse that object.
            get
            {
                if (null == _cardDao)
                {
                    _cardDao = ObjectFactory.GetDao<CardDao>();
                }
                return _cardDao;
            }
        }

        /// <summary>
        /// 门禁卡进出记录DAO
        /// </summary>
        private IORecordDao _ioRecordDao;
        /// <summary>
        /// 门禁卡进出记录DAO
        /// </summary>
        private IORecordDao IORecordDao
        {
            // Same first-access pattern as CardDao: the record DAO is requested from ObjectFactory
            // once and then reused from _ioRecordDao.
            get
            {
                if (null == _ioRecordDao)
                {
                    _ioRecordDao = ObjectFactory.GetDao<IORecordDao>();
                }
                return _ioRecordDao;
            }
        }

        /// <summary>
        /// 根据卡号获取卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息</returns>
        public CardModel GetCard(string cardNo)
        {
            // The plain lookups have no try/catch, so any DAO exception reaches the caller
            // directly instead of becoming an ErrCode.
            return CardDao.GetCard(cardNo);
        }

        /// <summary>
        /// 根据用户号获取卡
        /// </summary>
        /// <param name="userNo">用户号</param>
        /// <returns>卡信息</returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            return CardDao.GetCardByUserNo(userNo);
        }

        /// <summary>
        /// 获取卡信息列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>卡信息列表</returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            return CardDao.GetCardList(condition);
        }

        /// <summary>
        /// 获取卡绑定的检查项目
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡绑定的检查项目</returns>
        public ResResult GetCardBindCheckItem(string cardNo)
        {
            ResResult res = new ResResult();

            // A null or empty card number returns ErrCode 1 at once, before the DAO is touched.
            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = 1;
                res.ErrMsg = "卡号不能为空";
                return res;
            }

            try
            {
                // The card is found through the general list query with only CardCode set, so the
                // number of matches can be checked rather than just presence.
                CardConditionModel cond = new CardConditionModel();
                cond.CardCode = cardNo;
                List<CardModel> l = CardDao.GetCardList(cond);

                // With exactly one match, Data2 carries a CardBindCheckItem whose AuthType comes
                // from the static CardBindCheckItem.GetAuthType; nothing from the matched card's
                // own data goes into the item.
                if (null != l && l.Count == 1)
                {
                    CardBindCheckItem item = new CardBindCheckItem();
                    item.AuthType = CardBindCheckItem.GetAuthType();
                    res.Data2 = item;
                }
                else if (null != l && l.Count > 1)
                {
                    // Duplicates get the distinct ErrCode 40, so a caller can tell several cards
                    // with one code apart from a missing card, which gets ErrCode 1.
                    res.ErrCode = 40;
                    res.ErrMsg = "卡号不唯一";
                }
                else
                {
                    // Reached both when the DAO returns an empty list and when it returns null.
                    res.ErrCode = 1;
                    res.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the card number, but only a fixed message
                // goes back in ErrMsg, not the exception text.
                res.ErrCode = 1;
                res.ErrMsg = "无法获取卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("获取门禁卡【{0}】绑定的检查项目时出现错误。", cardNo), ex);
            }

            return res;
        }

        /// <summary>
        /// 验证卡绑定的检查项目
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="authValue">验证值</param>
        /// <returns>验证结果</returns>
        public ResResult ValidateCardBindCheckItem(string cardNo, string authValue)
        {
            ResResult res = new ResResult();

            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = 1;
                res.ErrMsg = "卡号不能为空";
                return res;
            }

            // The auth type is read before any query. For CardAuthType.None the result is returned
            // with ErrCode and ErrMsg untouched and no lookup runs, so even an unknown card number
            // gets no error set.
            CardAuthType authType = CardBindCheckItem.GetAuthType();
            if (authType == CardAuthType.None)
            {
                return res;
            }

            try
            {
                CardConditionModel cond = new CardConditionModel();
                cond.CardCode = cardNo;
                List<CardModel> l = CardDao.GetCardList(cond);

                if (null != l && l.Count == 1)
                {
                    // The switch checks against the same GetAuthType value that
                    // GetCardBindCheckItem hands out, so the item a client was shown and the check
                    // applied here agree as long as that value does not change between the two
                    // calls.
                    switch (authType)
                    {
                        case CardAuthType.Mobile:
                            // The user's Mobile must equal authValue exactly, using ordinal,
                            // case-sensitive string equality. A card without UserInfo gets the
                            // mismatch message. A null Mobile, or a UserInfo that is not a
                            // UserBase, throws, and the catch below turns that into the general
                            // validation failure.
                            if (null != l[0].UserInfo && (l[0].UserInfo as UserBase).Mobile.Equals(authValue))
                            {
                                // Success sets only ErrMsg; ErrCode keeps the value it had when
                                // the result was created.
                                res.ErrMsg = "验证成功";
                            }
                            else
                            {
                                res.ErrCode = 1;
                                res.ErrMsg = "手机号不匹配";
                            }
                            break;
                        case CardAuthType.IdentityCard:
                        case CardAuthType.IDImage:
                            res.ErrCode = 1;
                            res.ErrMsg = "未实现的验证方式";
                            break;
                        // Any other auth type value, including enum members added later, gets
                        // ErrCode 1 with the undefined-method message.
                        default:
                            res.ErrCode = 1;
                            res.ErrMsg = "未定义的验证方式";
                            break;
                    }
                }
                else if (null != l && l.Count > 1)
                {
                    res.ErrCode = 40;
                    res.ErrMsg = "卡号不唯一";
                }
                else
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception ex)
            {
                // As in GetCardBindCheckItem, the card number goes only into the log and the
                // caller receives a fixed message.
                res.ErrCode = 1;
                res.ErrMsg = "无法验证卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("验证门禁卡【{0}】绑定的检查项目时出现错误。", cardNo), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新卡信息的上传状态
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns>更新结果</returns>
        public ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus)
        {
            ResResult res = new ResResult();

            try
            {
                // Neither argument is checked here; both go straight to the DAO, and only an
                // exception marks failure, with its message copied into ErrMsg.
                CardDao.UpdateCardInfoUploadStatus(cardNo, uploadStatus);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新门禁卡卡信息的上传状态时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据第三方系统的人员ID失效与该人员关联的卡
        /// </summary>
        /// <param name="personCode">第三方系统的人员ID</param>
        /// <returns>失效结果</returns>
        public ResResult InvalidateCardInfo(string personCode)
        {
            ResResult res = new ResResult();

            try
            {
                // Success is judged only by the absence of an exception; nothing the DAO call
                // might report is inspected.
                CardDao.InvalidateCardInfo(personCode);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据第三方系统的人员ID失效与该人员关联的卡时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 保存卡信息
        /// </summary>
        /// <param name="model">数据模型</param>
        /// <returns>操作结果</returns>
        public ResResult SaveCard(CardModel model)
        {
            ResResult res = new ResResult();

            try
            {
                // Unlike the update methods, the DAO's boolean is mapped as well: true gives
                // ErrCode 0, and false gives ErrCode 1 with ErrMsg left unset.
                bool isSuccess = CardDao.SaveCard(model);
                res.ErrCode = isSuccess ? 0 : 1;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("保存门禁卡卡信息出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据序列号获取进出记录
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>进出记录的数据模型</returns>
        public IORecordModel GetIORecord(long seqNo)
        {
            // The in/out record lookups below pass straight through to the record DAO with no
            // wrapping or argument checks.
            return IORecordDao.GetIORecord(seqNo);
        }

        /// <summary>
        /// 获取卡的最后一次进出记录
        /// </summary>
        /// <param name="cardID">卡ID</param>
        /// <returns>进出记录的数据模型</returns>
        public IORecordModel GetLastIORecordByCardID(string cardID)
        {
            return IORecordDao.GetLastIORecordByCardID(cardID);
        }

        /// <summary>
        /// 获取用户的最后一次进出记录
        /// </summary>
        /// <param name="userNo">用户ID</param>
        /// <returns>进出记录的数据模型</returns>
        public IORecordModel GetLastIORecordByUserNo(string userNo)
        {
            return IORecordDao.GetLastIORecordByUserNo(userNo);
        }

        /// <summary>
        /// 获取最后的进出记录列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>进出记录列表</returns>
        public List<IORecordModel> GetLastIORecordList(IORecordConditionModel condition)
        {
            return IORecordDao.GetLastIORecordList(condition);
        }

        /// <summary>
        /// 根据卡ID获取进出记录列表
        /// </summary>
        /// <param name="cardID">卡ID</param>
        /// <returns>进出记录列表</returns>
        public List<IORecordModel> GetIORecordListByCardID(string cardID)
        {
            return IORecordDao.GetIORecordListByCardID(cardID);
        }

        /// <summary>
        /// 根据用户ID获取进出记录列表
        /// </summary>
        /// <param name="userNo">用户ID</param>
        /// <returns>进出记录列表</returns>
        public List<IORecordModel> GetIORecordListByUserNo(string userNo)
        {
            return IORecordDao.GetIORecordListByUserNo(userNo);
        }

        /// <summary>
        /// 获取进出记录列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>进出记录列表</returns>
        public List<IORecordModel> GetIORecordList(IORecordConditionModel condition)
        {
            return IORecordDao.GetIORecordList(condition);
        }

        /// <summary>
        /// 获取未上传的进出记录列表
        /// </summary>
        /// <returns>进出记录列表</returns>
        public ResResult GetUnuploadIORecordList()
        {
            ResResult res = new ResResult();

            try
            {
                // The DAO list is copied into a new List<ResultData>, which requires IORecordModel
                // to be a ResultData. A null or empty list leaves res.List as ResResult set it up,
                // so an empty result is not guaranteed to carry an empty list.
                List<IORecordModel> list = IORecordDao.GetUnuploadIORecordList();
                if (null != list && list.Count > 0)
                {
                    res.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的进出记录"), ex);
            }

            return res;
        }
        /// <summary>
        /// 获取未上传的进出记录列表
        /// </summary>
        /// <param name="num">数量</param>
        /// <returns>进出记录列表</returns>
        public ResResult GetUnuploadIORecordList(int num)
        {
            ResResult res = new ResResult();

            try
            {
                // Same pattern as the parameterless overload, with num passed on as the requested
                // count.
                List<IORecordModel> list = IORecordDao.GetUnuploadIORecordList(num);
                if (null != list && list.Count > 0)
                {
                    res.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的访客进出记录"), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <param name="uploadStatus">上传状态</param>
        /// <returns>更新结果</returns>
        public ResResult UpdateUploadStatus(long seqNo, int uploadStatus)
        {
            ResResult res = new ResResult();

            try
            {
                // Keyed on the record's sequence number; only an exception produces ErrCode 1 and
                // the exception message.
                IORecordDao.UpdateUploadStatus(seqNo, uploadStatus);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新门禁卡出入记录的上传状态时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <param name="status">已上传状态</param>
        /// <returns>更新结果</returns>
        public ResResult UpdateUploadedAttendance(long seqNo, int status)
        {
            ResResult res = new ResResult();

            try
            {
                // Separate from UpdateUploadStatus: this status value is written by a different
                // DAO method, so the general upload status and this one are tracked apart for the
                // same seqNo.
                IORecordDao.UpdateUploadedAttendance(seqNo, status);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新门禁卡考勤记录的上传状态时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 获取未上传的用户人脸出入记录列表
        /// </summary>
        /// <param name="num">数量</param>
        /// <returns>人脸出入记录列表</returns>
        public ResResult GetUnuploadVIORecord(int num)
        {
            ResResult res = new ResResult();

            try
            {
                // Face records go through the same copy-into-ResultData step, so VIORecordModel
                // must be a ResultData as well.
                List<VIORecordModel> list = IORecordDao.GetUnuploadVIORecord(num);
                if (null != list && list.Count > 0)
                {
                    res.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的人脸出入记录异常"), ex);
            }

            return res;
        }

        /// <summary>
        /// 获取用户人脸出入记录列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>人脸出入记录列表</returns>
        public ResResult GetVIORecordList(VIORecordConditionModel condition)
        {
            ResResult res = new ResResult();

            try
            {
                // The filter is the caller's condition object, passed unchanged; the wrapping and
                // the empty-list handling are the same as for the unuploaded lists.
                List<VIORecordModel> list = IORecordDao.GetVIORecordList(condition);
                if (null != list && list.Count > 0)
                {
                    res.List = new List<ResultData>(list);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的人脸出入记录异常"), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新用户人脸出入记录的上传状态
        /// </summary>
        /// <param name="autoID">自增序号</param>
        /// <returns>更新结果</returns>
        public ResResult UpdateUpload_Pub_VIORecord(long autoID)
        {
            ResResult res = new ResResult();

            try
            {
                // The face record is identified by its auto-increment id alone; no status value is
                // passed, so the DAO decides what the new state is.
                IORecordDao.UpdateUpload_Pub_VIORecord(autoID);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新人脸出入记录的上传状态时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 实时获取门禁卡报警进出记录列表
        /// </summary>
        /// <returns>进出记录列表</returns>
        public List<IORecordModel> GetRealtimeAlarmIORecordList(int num)
        {
            List<IORecordModel> ioRecordList = null;
            // Pending alarm records, requested with count num, form the return value; the rest of
            // the method only adds fields to these same objects.
            ioRecordList = IORecordDao.GetUnuploadAlarmIORecordList(num);

            if (null != ioRecordList)
            {
                // 需要报警的报警设备列表
                Hashtable controltable = new Hashtable();

                // 已上报的报警进出记录
                List<IORecordModel> ioRecordUploadedList = IORecordDao.GetUploadedAlarmIORecordList();
                if (null != ioRecordUploadedList)
                {
                    foreach (IORecordModel item in ioRecordUploadedList)
                    {
                        // controltable maps a device number to its latest already-uploaded alarm
                        // record. Hashtable.Add throws on a repeated key, so this step relies on
                        // the DAO giving at most one uploaded record per MonDeviceNo.
                        controltable.Add(item.MonDeviceNo, item);
                    }
                }

                // Records are handled in list order, and each new record replaces its device's
                // table entry. Example: uploaded seq 10 for device D, pending seq 11 and 12 for D;
                // 11 gets 10 as Backup, then 12 gets 11 as Backup.
                foreach (IORecordModel ioNewItem in ioRecordList)
                {
                    IORecordModel ioOldItem = controltable[ioNewItem.MonDeviceNo] as IORecordModel;
                    // 检查报警记录的设备号
                    if (null != ioOldItem)
                    {
                        // 如果报警记录的自增序列号一致，则跳过
                        if (ioNewItem.SeqNo == ioOldItem.SeqNo)
                        {
                            // The skipped record stays in the returned list; it just receives no
                            // Backup and no old open mode.
                            continue;
                        }

                        // 设置当前状态及备份的原始状态
                        ioNewItem.Backup = ioOldItem;
                        // Copying the previous record's open mode and its id onto the new record
                        // gives the returned item both the before and after values without
                        // following Backup.
                        ioNewItem.OldOpenMode = ioOldItem.OpenMode;
                        ioNewItem.OldOpenModeID = ioOldItem.OpenModeID;
                        controltable[ioNewItem.MonDeviceNo] = ioNewItem;
                    }
                    else
                    {
                        // The first record for a device that has no uploaded predecessor only
                        // enters the table; its Backup and old open mode stay unset.
                        controltable.Add(ioNewItem.MonDeviceNo, ioNewItem);
                    }
                }
            }

            // The table is dropped here; the visible effect is the fields set on the records. A
            // null DAO result is returned as null.
            return ioRecordList;
        }

        /// <summary>
        /// 获取进出记录报警列表
        /// </summary>
        /// <param name="num">数量</param>
        public List<IORecordModel> GetUnuploadAlarmIORecordList(int num)
        {
            // Returns the same DAO list as GetRealtimeAlarmIORecordList, but without linking
            // records to their predecessors.
            return IORecordDao.GetUnuploadAlarmIORecordList(num);
        }

        /// <summary>
        /// 获取进出记录报警列表
        /// </summary>
        /// <param name="num">数量</param>
        public virtual List<VIORecordModel> GetUnuploadAlarmVIORecordList(int num)
        {
            return IORecordDao.GetUnuploadAlarmVIORecordList(num);
        }

        /// <summary>
        /// 更新进出记录报警上传状态
        /// </summary>
        /// <param name="seqNo">记录的ID</param>
        /// <param name="alarmUploadStatus">报警上传状态</param>
        public virtual bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus)
        {
            // The DAO's boolean is returned directly, with no try/catch, unlike the ResResult
            // update methods above.
            return IORecordDao.UpdateAlarmIOUploadStatus(seqNo, alarmUploadStatus);
        }

        /// <summary>
        /// 更新进出记录报警上传状态
        /// </summary>
        /// <param name="seqNo">记录的ID</param>
        /// <param name="alarmUploadStatus">报警上传状态</param>
        public virtual bool UpdateAlarmVIOUploadStatus(long seqNo, int alarmUploadStatus)
        {
            return IORecordDao.UpdateAlarmVIOUploadStatus(seqNo, alarmUploadStatus);
        }

        /// <summary>
        /// 获取进出记录抓拍列表
        /// </summary>
        /// <param name="num">数量</param>
        public List<VIORecordModel> GetUnuploadSnapVIORecordList(int num)
        {
            // Snapshot records come from their own DAO query, separate from the alarm and plain
            // unuploaded face lists.
            return IORecordDao.GetUnuploadSnapVIORecordList(num);
        }

        /// <summary>
        /// 更新进出记录抓拍上传状态
        /// </summary>
        /// <param name="seqNo">记录的ID</param>
        /// <param name="snapUploadStatus">抓拍上传状态</param>
        public bool UpdateSnapVIOUploadStatus(long seqNo, int snapUploadStatus)
        {
            // Like the alarm status updates, returns the DAO's boolean and lets exceptions
            // through.
            return IORecordDao.UpdateSnapVIOUploadStatus(seqNo, snapUploadStatus);
        }
    }
}
