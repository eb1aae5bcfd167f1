/*
 * Carries card search criteria and implements card and gate in/out-record operations by delegating
 * to DAOs obtained lazily from ObjectFactory. CardConditionModel is the filter object the card DAO
 * turns into a WHERE clause. CardBusiness builds one for the bind-check lookups, which need
 * exactly one matching card. Most methods wrap DAO calls in a ResResult, with ErrCode 0 for
 * success and nonzero codes with ErrMsg text otherwise; GetCardList, GetCard and the alarm methods
 * return DAO results directly. The wrapping methods log exceptions and do not rethrow them.
 * GetRealtimeAlarmIORecordList fills in, on each pending alarm record, the record that came before
 * it for the same device.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Pub.Card;

namespace tordenia.os.Gate.Card
{
    /// <summary>
    /// Serializable filter extending CardBase; a member left at its default adds no condition. The
    /// DAO passes the string lists to SqlUtil.GetSqlWhere, skips a DateTime bound for which
    /// DateUtil.IsEmpty holds, and skips a nullable int that is null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CardConditionModel : CardBase
    {
        #region 卡相关查询条件
        private string _cardMaterialIDs;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardMaterialIDs
        {
            get { return _cardMaterialIDs; }
            set { _cardMaterialIDs = value; }
        }
        private string _cardTypeIDs;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardTypeIDs
        {
            get { return _cardTypeIDs; }
            set { _cardTypeIDs = value; }
        }
        /// <summary>
        /// Issue, start, expiry and update dates each come as a Start/End pair. The DAO compares
        /// the column with &gt;= Start and &lt;= End, so both bounds are inclusive and either can
        /// be set alone.
        /// </summary>
        private DateTime _issueDateStart;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime IssueDateStart
        {
            get { return _issueDateStart; }
            set { _issueDateStart = value; }
        }
        private DateTime _issueDateEnd;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime IssueDateEnd
        {
            get { return _issueDateEnd; }
            set { _issueDateEnd = value; }
        }

        private DateTime _startDateStart;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime StartDateStart
        {
            get { return _startDateStart; }
            set { _startDateStart = value; }
        }

        private DateTime _startDateEnd;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime StartDateEnd
        {
            get { return _startDateEnd; }
            set { _startDateEnd = value; }
        }

        private DateTime _expiryDateStart;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ExpiryDateStart
        {
            get { return _expiryDateStart; }
            set { _expiryDateStart = value; }
        }

        private DateTime _expiryDateEnd;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime ExpiryDateEnd
        {
            get { return _expiryDateEnd; }
            set { _expiryDateEnd = value; }
        }

        private string _statuses;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public string Statuses
        {
            get { return _statuses; }
            set { _statuses = value; }
        }
    
        private DateTime _updateDateStart;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime UpdateDateStart
        {
            get { return _updateDateStart; }
            set { _updateDateStart = value; }
        }

        private DateTime _updateDateEnd;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime UpdateDateEnd
        {
            get { return _updateDateEnd; }
            set { _updateDateEnd = value; }
        }

        /// <summary>
        /// Null means any upload status. 0 also matches rows whose UploadStatus is NULL; any other
        /// value must match exactly.
        /// </summary>
        private int? _uploadStatus;
          [System.Runtime.Serialization.DataMemberAttribute()]
        public int? UploadStatus
        {
            get { return _uploadStatus; }
            set { _uploadStatus = value; }
        }

        /// <summary>
        /// When set, the DAO puts TOP n before the select list, so at most n rows come back; null
        /// returns every match.
        /// </summary>
        private int? _topCount;

          [System.Runtime.Serialization.DataMemberAttribute()]
        public int? TopCount
        {
            get { return _topCount; }
            set { _topCount = value; }
        }
    
        #endregion
    }

    /// <summary>
    /// 控制器-卡-业务层
    /// </summary>
    public class CardBusiness : CardService
    {
        #region 属性
        private IORecordDao _ioRecordDao;
        private Gate.CardReader.GateReaderDao _gateReaderDao;

        private CardDao _cardDao;
        /// <summary>
        /// Resolves the card DAO from ObjectFactory on first access and keeps it in _cardDao;
        /// IORecordDao below works the same way.
        /// </summary>
        private CardDao CardDao
        {
            get
            {
                if (_cardDao == null)
                {
                    _cardDao = ObjectFactory.GetDao<CardDao>();
                }
                return _cardDao;
            }
        }
        private IORecordDao IORecordDao
        {
            get
            {
                if (_ioRecordDao == null)
                {
                    _ioRecordDao = ObjectFactory.GetDao<IORecordDao>();
                }
                return _ioRecordDao;
            }
        }
        #endregion

        #region Card
        /// <summary>
        /// 获取卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CardModel GetCard(string cardNo)
        {
            return CardDao.GetCard(cardNo);
        }
        /// <summary>
        /// 根据用户编号获取卡记录
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns></returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            return CardDao.GetCardByUserNo(userNo);
        }
        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            return CardDao.GetCardList(condition);
        }

        /// <summary>
        /// Looks the card up by CardCode, which the DAO matches against the NumNo column rather
        /// than CardNo. On exactly one match it returns in Data2 a check item holding the value of
        /// the static CardBindCheckItem.GetAuthType(), which takes no card argument, so the card
        /// only confirms the number is known and unique. Results: ErrCode 1 for an empty or unknown
        /// number, 40 for several matches, 1 with a logged error on exception.
        /// </summary>
        public ResResult GetCardBindCheckItem(string cardNo)
        {
            ResResult result = new ResResult();

            if (string.IsNullOrEmpty(cardNo))
            {
                result.ErrCode = 1;
                result.ErrMsg = "卡号不能为空";
                return result;
            }

            try
            {
                CardConditionModel condition = new CardConditionModel();
                condition.CardCode = cardNo;
                List<CardModel> cards = CardDao.GetCardList(condition);

                if (cards != null && cards.Count == 1)
                {
                    CardBindCheckItem checkItem = new CardBindCheckItem();
                    checkItem.AuthType = CardBindCheckItem.GetAuthType();
                    result.Data2 = (ResultData)checkItem;
                }
                else
                {
                    // A null list and an empty list both fall to the not-found branch.
                    if (cards != null && cards.Count > 1)
                    {
                        result.ErrCode = 40;
                        result.ErrMsg = "卡号不唯一";
                    }
                    else
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "卡号不存在";
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法获取卡绑定的检查项目";

                Logger.GetRoot().Error(string.Format("获取通道卡【{0}】绑定的检查项目时出现错误。",cardNo),ex);
            }

            return result;
        }

        /// <summary>
        /// Checks authValue against the card owner's data for the current auth type. With NoAuth
        /// the fresh ResResult is returned at once, before any lookup, so even an unknown card
        /// number passes. Only Mobile is actually compared; IDNO, Fingerprint and any other type
        /// end with ErrCode 1.
        /// </summary>
        public ResResult ValidateCardBindCheckItem(string cardNo,string authValue)
        {
            ResResult result = new ResResult();

            if (string.IsNullOrEmpty(cardNo))
            {
                result.ErrCode = 1;
                result.ErrMsg = "卡号不能为空";
                return result;
            }

            CardAuthType authType = CardBindCheckItem.GetAuthType();

            if (authType == CardAuthType.NoAuth) return result;
            
            try
            {
                CardConditionModel condition = new CardConditionModel();
                condition.CardCode = cardNo;
                List<CardModel> cards = CardDao.GetCardList(condition);

                if (cards != null && cards.Count == 1)
                {
                    switch (authType)
                    {
                        case CardAuthType.Mobile:
                            // String.Equals here is an ordinal, case-sensitive comparison. A
                            // missing UserInfo fails the check normally, while a null Mobile
                            // throws and is reported through the catch block instead.
                            if (cards[0].UserInfo != null && cards[0].UserInfo.Mobile.Equals(authValue))
                            {
                                result.ErrMsg = "验证成功";
                            }
                            else
                            {
                                result.ErrCode = 1;
                                result.ErrMsg = "手机号不匹配";
                            }
                            break;
                        case CardAuthType.IDNO:
                        case CardAuthType.Fingerprint:
                            result.ErrCode = 1;
                            result.ErrMsg = "未实现的验证方式";
                            break;
                        default:
                            result.ErrCode = 1;
                            result.ErrMsg = "未定义的验证方式";
                            break;
                    }
                }
                else
                {
                    if (cards != null && cards.Count > 1)
                    {
                        result.ErrCode = 40;
                        result.ErrMsg = "卡号不唯一";
                    }
                    else
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "卡号不存在";
                    }
                }

            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "无法验证卡绑定的检查项目";

                Logger.GetRoot().Error(string.Format("验证通道卡【{0}】绑定的检查项目时出现错误。", cardNo), ex);
            }

            return result;

        }
        /// <summary>
        /// Success is reported whenever the DAO call returns without throwing, whatever row count
        /// it returns. On exception ErrCode is 1 and ErrMsg carries the exception message.
        /// </summary>
        public ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus)
        {
            ResResult rs = new ResResult();
            try
            {
                CardDao.UpdateCardInfoUploadStatus(cardNo, uploadStatus);
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新卡信息的上传状态时出现错误"), ex);
            }
            return rs;
        }
        #endregion

        #region IORecord
        /// <summary>
        /// 获取需要上传的出入记录
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public ResResult GetUnuploadIORecord(int num)
        {
            ResResult rs = new ResResult();
            // Starting at 1 means a null or empty batch also reports ErrCode 1, with ErrMsg unset;
            // only a non-empty list sets 0. num is passed to the DAO unchanged.
            rs.ErrCode = 1;

            try
            {
                List<GateIORecordModel> list = IORecordDao.GetUnuploadIORecord(num);
                if (list != null && list.Count > 0)
                {
                    // Copies the typed list into a List<ResultData>, which relies on
                    // GateIORecordModel deriving from ResultData.
                    rs.List = new List<ResultData>(list);
                    rs.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取未上传的通道闸进出记录"), ex);
            }

            return rs;
        }
        /// <summary>
        /// 更新上传行状态
        /// </summary>
        /// <param name="autoID">AutoID</param>
        /// <returns></returns>
        public ResResult UpdateGat2IORecordUploaded(long autoID)
        {
            // A count of zero means no row matched autoID. That case is logged and returned as
            // ErrCode 1 with "failed", while an exception puts its own message in ErrMsg.
            ResResult rs = new ResResult();
            try
            {
                int count=IORecordDao.UpdateGat2IORecordUploaded(autoID);
                if (count > 0)
                {
                    rs.ErrCode = 0;
                    rs.ErrMsg = "success";
                }
                else
                {
                    rs.ErrCode = 1;
                    rs.ErrMsg = "failed";

                    Logger.GetRoot().Error(string.Format("更新通道闸出入记录的上传状态失败"));
                }
            }
            catch (Exception ex)
            {
                rs.ErrCode = 1;
                rs.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新通道闸出入记录的上传状态异常"), ex);
            }

            return rs;
        }


        /// <summary>
        /// 获取实时报警的闸机异常记录
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public List<GateIORecordModel> GetRealtimeAlarmIORecordList(int num)
        {
            // Returns the DAO's pending alarm records after filling Backup, OldOpenMode and
            // OldOpenModeName on each from the record that precedes it for the same MonDeviceNo.
            // The hashtable is local, so its only effect is this change to the returned objects.
            // Example: device D last uploaded AutoID 5 with OpenMode X. Pending 7 gets Backup 5
            // and old mode X. Pending 8 gets Backup 7 and 7's mode, because the entry for D is
            // replaced after each record.
            List<GateIORecordModel> lsIORecordUnupload = IORecordDao.GetUnuploadAlarmIORecordList(num);
            if (lsIORecordUnupload != null)
            {
                //查询刚上传的异常记录，对待上传列表赋值不可操作权限和异常方式开启，防止刚上传的记录重复上传
                Hashtable htIORecordUploaded = new Hashtable();
                List<GateIORecordModel> lsIORecordUploaded = IORecordDao.GetUploadedAlarmIORecordList();
                if (lsIORecordUploaded != null)
                {
                    foreach (GateIORecordModel record in lsIORecordUploaded)
                    {
                        // Hashtable.Add throws ArgumentException on a repeated key, so this needs
                        // at most one uploaded record per MonDeviceNo; nothing here catches it.
                        htIORecordUploaded.Add(record.MonDeviceNo, record);
                    }
                }

                foreach (GateIORecordModel record1 in lsIORecordUnupload)
                {
                    GateIORecordModel record2 = htIORecordUploaded[record1.MonDeviceNo] as GateIORecordModel;
                    if (record2 != null)
                    {
                        // A pending record that is the same row as the uploaded one gets no
                        // predecessor, and the table keeps the uploaded entry for the device.
                        if (record1.AutoID == record2.AutoID) continue;
                        
                        //为已上传待上传记录赋值上次开关方式   
                        record1.Backup = record2;
                        record1.OldOpenMode = record2.OpenMode; ;
                        record1.OldOpenModeName = record2.OpenModeName; ;
                        // Replacing the entry makes this record the predecessor of the next
                        // pending record for the same device.
                        htIORecordUploaded[record1.MonDeviceNo] = record1;
                    }
                    else
                    {
                        // The first pending record of a device with no uploaded record gets no old
                        // values, but it becomes the predecessor for later ones.
                        htIORecordUploaded.Add(record1.MonDeviceNo, record1);
                    }
                }
            }
            return lsIORecordUnupload;
        }

        /// <summary>
        /// Returns the DAO's boolean as is, with no ResResult wrapping or exception handling.
        /// </summary>
        public virtual bool UpdateAlarmIOUploadStatus(long seqNo, int alarmUploadStatus)
        {
            return IORecordDao.UpdateAlarmIOUploadStatus(seqNo, alarmUploadStatus);
        }
        #endregion


    }
}
