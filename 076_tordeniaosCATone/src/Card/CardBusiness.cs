/*
 * Handles card binding, card lookups, monthly-card charge approvals, recharge amounts and
 * monthly-card online payment on top of CardService. Work goes either to lazily created data
 * access objects for local records or to remote calls: CaCenterUtil card-center queries configured
 * per park through WSProxyFactory, a per-park SOAP client, and older per-park card web services. A
 * binding passes in order through ValidateCardBind, then ValidateCardBindCheckItem (SMS code,
 * remote card lookup, card type and mobile match), and is saved through CardBindDao only when both
 * succeed. The LorbeNex park has its own path through the SOAP member-card service, and
 * GetCardBind uses that service to refresh the stored card type. Results come back as ResResult,
 * with ErrCode 0 for success and 1 or a remote code for failure, and most methods log an exception
 * and report it rather than rethrow it.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.WSModel;
using tordenia.os.WSProxy;
using tordenia.os.Common;
using tordenia.os.Pub.User;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Card;
using tordenia.os.Park.Area;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ResultInfo = tordenia.CATone.WSModel.ResultInfo;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// The only state is the three cached DAO references below, so calls on one instance share the
    /// same DAO objects and nothing else.
    /// </summary>
    public class CardBusiness : CardService
    {
        /// <summary>
        /// Backing field for the MonthlyCardOnlinePayDao property further down; it stays null until
        /// that property is first read.
        /// </summary>
        private MonthlyCardOnlinePayDao _mCardCardOnlinePayDao;

        /// <summary>
        /// 车主与卡绑定的数据访问对象
        /// </summary>
        private CardBindDao _CardBindDao;
        /// <summary>
        /// The DAO is created through ObjectFactory on first access and then reused for the life of
        /// this instance.
        /// </summary>
        private CardBindDao CardBindDao
        {
            get
            {
                // A null field means no binding method has run yet on this instance.
                if (_CardBindDao == null)
                {
                    _CardBindDao = ObjectFactory.GetDao<CardBindDao>();
                }
                return _CardBindDao;
            }
        }

        /// <summary>
        /// 月卡充值审批数据访问对象
        /// </summary>
        private MCardChargeApprovalDao _mCardChargeApprovalDao;
        /// <summary>
        /// Same lazy pattern as CardBindDao. It serves both the approval records and the fixed
        /// recharge amounts further down.
        /// </summary>
        private MCardChargeApprovalDao MCardChargeApprovalDao
        {
            get
            {
                // Created on first read and kept afterwards.
                if (_mCardChargeApprovalDao == null)
                {
                    _mCardChargeApprovalDao = ObjectFactory.GetDao<MCardChargeApprovalDao>();
                }
                return _mCardChargeApprovalDao;
            }
        }

        /// <summary>
        /// 月卡在线缴费数据访问对象
        /// </summary>
        private MonthlyCardOnlinePayDao MonthlyCardOnlinePayDao
        {
            get
            {
                // Only GetMonthlyCardOnlinePayList reads this property, so the DAO is created only
                // when that list is first requested.
                if (_mCardCardOnlinePayDao == null)
                {
                    _mCardCardOnlinePayDao = ObjectFactory.GetDao<MonthlyCardOnlinePayDao>();
                }
                return _mCardCardOnlinePayDao;
            }
        }

        /// <summary>
        /// 绑定卡
        /// </summary>
        /// <param name="cardBind">卡绑定信息</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult BindCard(CardBindModel cardBind)
        {
            // The structural checks run first and need no network. The SMS and card-center checks
            // in the next call are reached only when they pass.
            ResResult rr = ValidateCardBind(cardBind);
            if (rr.ErrCode != 0)
            {
                return rr;
            }
            // AuthPassword is passed as the SMS verification code and AuthMobile as the phone
            // number that must match the card owner. On success rr carries the matched CardModel
            // in Data2 and the message 验证成功, and this same object is returned after saving, so the
            // caller also receives the remote card.
            rr = ValidateCardBindCheckItem(cardBind.AreaId, cardBind.CardFuncType, cardBind.CardNo, cardBind.AuthMobile, cardBind.AuthPassword);
            if (rr.ErrCode != 0)
            {
                return rr;
            }
            try
            {
                // The row is written only after both checks above pass. If the DAO throws, ErrCode
                // becomes 1 but Data2 still holds the card found during validation.
                this.CardBindDao.BindCard(cardBind);
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法保存卡绑定信息。";
                // The log line records user, area, card number and mobile so that a failed save
                // can be traced without the request.
                Logger.GetRoot().Error(string.Format("【{0}】无法保存卡绑定信息【{1},{2},{3}】。",
                    cardBind.UserId, cardBind.AreaId, cardBind.CardNo, cardBind.AuthMobile), e);
            }
            return rr;
        }

        /// <summary>
        /// 删除用户在指定车场下指定卡的绑定
        /// </summary>
        /// <param name="parkId">操作所在的车场区域编号</param>
        /// <param name="cardNo">所要删除的卡卡号</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult DeleteCardBind(int parkId, string cardNo)
        {
            // A null or empty card number is rejected before the DAO is touched. parkId is not
            // range-checked here.
            ResResult rr = new ResResult();
            if (string.IsNullOrEmpty(cardNo))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }

            try
            {
                // No row count is read, so ErrCode stays 0 whenever this call returns without
                // throwing.
                this.CardBindDao.DeleteCardBind(parkId, cardNo);
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "删除卡绑定信息失败。";
                Logger.GetRoot().Error(string.Format("删除车场【{0}】卡【{1}】绑定时出现错误。",
                    parkId, cardNo), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取用户在指定车场下指定卡的绑定信息
        /// </summary>
        /// <param name="parkId">操作所在的车场区域编号</param>
        /// <param name="cardNo">指定的卡号</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetCardBind(int parkId, string cardNo)
        {
            ResResult rr = new ResResult();
            // Null and empty card numbers get the same message as in the other card-number checks
            // in this class.
            if (string.IsNullOrEmpty(cardNo))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }
            try
            {
                // A missing binding is not an error: Data2 stays unset and ErrCode stays 0.
                CardBindModel cardBind = this.CardBindDao.GetCardBind(parkId, cardNo);
                if (cardBind != null)
                {
                    rr.Data2 = cardBind;
                    // The binding's user id, not the card number, drives the lookup. For LorbeNex
                    // this makes a remote SOAP call on every read; for other parks it yields null
                    // and the stored values are returned as they are.
                    CardTypeInfo cardTypeInfo = GetSpecialParkCardTypeInfo(parkId, cardBind.UserId);
                    if (cardTypeInfo != null)
                    {
                        // Name and description are copied onto the returned object only and are
                        // never written back.
                        cardBind.CardTypeName = cardTypeInfo.CardTypeName;
                        cardBind.CardTypeDesc = cardTypeInfo.CardTypeDesc;
                        // Reading has a side effect. When the remote type differs from the stored
                        // one, both the returned object and the stored row are updated, so a later
                        // read with the same remote type makes no write.
                        if (cardBind.CardType != cardTypeInfo.CardType)
                        {
                            cardBind.CardType = cardTypeInfo.CardType;
                            // If this update throws, the catch reports 获取卡绑定信息失败 even though Data2
                            // was already assigned.
                            CardBindDao.UpdateCardType(parkId, cardNo, cardTypeInfo.CardType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取卡绑定信息失败。";
                // Both park and card number go into the log so the failing binding can be found.
                Logger.GetRoot().Error(string.Format("获取车场【{0}】指定卡【{1}】的绑定信息时出现错误", parkId, cardNo), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取用户在指定车场绑定的卡列表
        /// </summary>
        /// <param name="parkId">操作所在的车场区域编号</param>
        /// <param name="userId">指定的用户编号</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetCardBindListInPark(int parkId, int userId){
            ResResult rr = new ResResult();
            try
            {
                // Filtering by park and user happens in the DAO. A null or empty list leaves
                // rr.List untouched, not set to an empty list.
                List<CardBindModel> list = this.CardBindDao.GetCardBindList(parkId, userId);
                if (list != null && list.Count > 0)
                {
                    // ConvertAll builds a new list, casting each CardBindModel to ResultData
                    // element by element. A cast failure would be an exception caught below.
                    rr.List = (list.ConvertAll<ResultData>(test => (ResultData)test));
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取用户在指定车场的卡绑定列表";
                Logger.GetRoot().Error(string.Format("获取用户【{0}】在指定车场的卡绑定列表时出现错误", userId), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取用户绑定的的卡列表
        /// </summary>
        /// <param name="userId">指定的用户编号</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetCardBindList(int userId)
        {
            ResResult rr = new ResResult();
            try
            {
                // This overload takes no park id and returns the user's bindings as the DAO
                // selects them by user only.
                List<CardBindModel> list = this.CardBindDao.GetCardBindList(userId);
                if (list != null && list.Count > 0)
                {
                    // Same per-element conversion as in GetCardBindListInPark.
                    rr.List = (list.ConvertAll<ResultData>(test => (ResultData)test));
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取所有的卡绑定信息失败。";
                Logger.GetRoot().Error(string.Format("获取用户【{0}】所有的卡绑定信息时出现错误", userId), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取储值卡的数据
        /// </summary>
        /// <param name="userId">指定的用户编号</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetStoreCardBindList(int userId)
        {
            ResResult rr = new ResResult();
            try
            {
                // Choosing the stored-value cards is done entirely by the DAO. This layer only
                // wraps the list and reports failures.
                List<CardBindModel> list = this.CardBindDao.GetStoreCardBindList(userId);
                if (list != null && list.Count > 0)
                {
                    rr.List = (list.ConvertAll<ResultData>(test => (ResultData)test));
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取储值卡绑定信息失败。";
                Logger.GetRoot().Error(string.Format("获取用户【{0}】储值卡绑定信息时出现错误", userId), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取审批记录
        /// </summary>
        /// <param name="autoId">编号</param>
        /// <returns></returns>
        public ResResult GetMCardChargeApproval(long autoId)
        {
            ResResult rr = new ResResult();
            try
            {
                // A lookup by the record's auto id. A record that is not found leaves Data2 empty
                // and still returns ErrCode 0.
                MCardChargeApprovalModel mcam = this.MCardChargeApprovalDao.GetMCardChargeApproval(autoId);
                if (mcam != null)
                {
                    rr.Data2 = mcam;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取审批记录。";
                Logger.GetRoot().Error(string.Format("获取编号为{0}的当前和历史审批记录信息时出现错误", autoId), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取审批记录列表
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="condition">查询条件</param>
        /// <returns>审批记录列表</returns>
        public ResResult GetCurrMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition)
        {
            ResResult rr = new ResResult();
            try
            {
                // This variant passes no query format and sets neither RowIndex nor Total, so
                // callers get the whole list the DAO returns.
                List<MCardChargeApprovalModel> mcaList = this.MCardChargeApprovalDao.GetCurrMCardChargeApprovalList(areaid, condition);
                if (mcaList != null && mcaList.Count > 0)
                {
                    rr.List = (mcaList.ConvertAll<ResultData>(test => (ResultData)test));
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取审批记录列表失败。";
                Logger.GetRoot().Error(string.Format("获取车场【{0}】的当前审批记录列表时出现错误", areaid), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取审批记录列表
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>审批记录列表</returns>
        public ResResult GetMCardChargeApprovalList(int areaid, MCardChargeApprovalModel condition, DBQueryFormat queryFormat)
        {
            ResResult rr = new ResResult();
            try
            {
                // A paged query. The DAO receives the query format and returns the page together
                // with its position and overall count.
                DBQueryResult<MCardChargeApprovalModel> dbResult = this.MCardChargeApprovalDao.GetMCardChargeApprovalList(areaid, condition, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        rr.List = dbResult.List.ConvertAll<ResultData>(test => (ResultData)test);
                    }
                    // RowIndex and Total are copied even when the page is empty, so a caller can
                    // still show the overall count.
                    rr.RowIndex = dbResult.RowIndex;
                    rr.Total = dbResult.Total;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取审批记录列表失败。";
                Logger.GetRoot().Error(string.Format("获取车场【{0}】当前和历史的审批记录列表时出现错误", areaid), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取卡的当前审批记录
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="cardno">卡号</param>
        /// <returns></returns>
        public ResResult GetCurrMCardChargeApproval(int areaid, string cardno)
        {
            ResResult rr = new ResResult();
            // Without a card number there is nothing to select a current record for, so the DAO is
            // not called.
            if (string.IsNullOrEmpty(cardno))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }
            try
            {
                // The DAO chooses which record is current for this park and card. If there is
                // none, Data2 is left empty with ErrCode 0.
                MCardChargeApprovalModel mcam = this.MCardChargeApprovalDao.GetCurrMCardChargeApproval(areaid, cardno);
                if (mcam != null)
                {
                    rr.Data2 = mcam;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取当前审批记录失败。";
                Logger.GetRoot().Error(string.Format("获取车场【{0}】卡号【{1}】的审批记录时出现错误", areaid, cardno), e);
            }
            return rr;
        }

        /// <summary>
        /// 添加审批记录
        /// </summary>
        /// <param name="mcam">审批记录</param>
        /// <returns></returns>
        public ResResult AddMCardChargeApproval(MCardChargeApprovalModel mcam)
        {
            ResResult rr = new ResResult();
            try
            {
                // Both timestamps are filled in only when the caller left them unset. A null
                // ApproveTime becomes now, and a null UpdateDate takes the approval time.
                if (!mcam.ApproveTime.HasValue)
                {
                    // DateTime.Now is local server time, and UpdateDate below copies this same
                    // value when it is also unset.
                    mcam.ApproveTime = DateTime.Now;
                }

                if (!mcam.UpdateDate.HasValue)
                {
                    mcam.UpdateDate = mcam.ApproveTime;
                }

                // The DAO returns a long. Zero or below is turned into an exception so one catch
                // handles both a failed insert and a DAO error, and ErrMsg ends up as the
                // exception text, for example 添加审批记录失败 when r is 0.
                long r = this.MCardChargeApprovalDao.AddMCardChargeApproval(mcam);
                if (r <= 0)
                {
                    throw new Exception("添加审批记录失败");
                }
                // Set explicitly, although a new ResResult is expected to start at 0, so the
                // success path leaves no doubt.
                rr.ErrCode = 0;
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = e.Message;
                // The message format has no arguments, so the log line gives no record details;
                // only the exception carries them.
                Logger.GetRoot().Error(string.Format("添加审批记录时出现错误。"), e);
            }
            return rr;
        }

        /// <summary>
        /// 应用审批
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="cardno">卡号</param>
        /// <returns></returns>
        public ResResult UseMCardChargeApproval(int areaid, string cardno)
        {
            ResResult rr = new ResResult();
            // The card number identifies which approval to apply, so an empty one returns at once.
            if (string.IsNullOrEmpty(cardno))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }
            try
            {
                // r is the number the DAO returns. Zero or below means no matching record and is
                // reported as 审批记录不存在 instead of as an exception.
                int r = this.MCardChargeApprovalDao.UseMCardChargeApproval(areaid, cardno);
                if (r <= 0)
                {
                    rr.ErrCode = 1;
                    rr.ErrMsg = "审批记录不存在。";
                    return rr;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "应用审批失败。";
                // Area and card go into the log; a DAO exception yields the generic 应用审批失败
                // message.
                Logger.GetRoot().Error(string.Format("在车场{0}为卡号{1}应用审批时出现错误。", areaid, cardno), e);
            }
            return rr;
        }

        /// <summary>
        /// 取消审批
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="cardno">卡号</param>
        /// <returns></returns>
        public ResResult CancelMCardChargeApproval(int areaid, string cardno)
        {
            ResResult rr = new ResResult();
            // Same guard as UseMCardChargeApproval, with the same message.
            if (string.IsNullOrEmpty(cardno))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }
            try
            {
                // As in UseMCardChargeApproval, a result of zero or below is read as no matching
                // record rather than as a failure of the DAO.
                int r = this.MCardChargeApprovalDao.CancelMCardChargeApproval(areaid, cardno);
                if (r <= 0)
                {
                    rr.ErrCode = 1;
                    rr.ErrMsg = "审批记录不存在。";
                    return rr;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "取消审批失败。";
                Logger.GetRoot().Error(string.Format("在车场{0}为卡号{1}取消审批时出现错误。", areaid, cardno), e);
            }
            return rr;
        }

        #region 月卡合账

        /// <summary>
        /// 关联车安通停车场月卡
        /// </summary>
        /// <param name="cardBindModel">月卡信息</param>
        /// <param name="verifiedMobile">验证手机号</param>
        /// <returns>返回关联结果</returns>
        private ResResult BindBraneroMonthlyCard(CardBindModel cardBindModel, string verifiedMobile)
        {
            ResResult rr = new ResResult();
            // The request is logged before the remote call, so the attempt is recorded even when
            // the call then fails.
            Logger.GetRoot().Info(string.Format("用户【{0}】关联会员卡{1}【手机号：{2}】",
            cardBindModel.UserId.ToString(), cardBindModel.CardNo, verifiedMobile));
            try
            {
                // The SOAP client is chosen by AreaId, so the association is sent to that park's
                // own service.
                OrderHanddleSoapClient client = WSProxyFactory.GetOrderHanddleSoap(cardBindModel.AreaId);
                //关联会员卡
                string res = client.BindScoreCardID(cardBindModel.UserId.ToString(), verifiedMobile, cardBindModel.CardNo, 1);
                // The raw response is logged before parsing, so a malformed reply can still be
                // inspected when deserialization throws.
                Logger.GetRoot().Info("会员卡关联结果："+res);
                // If deserialization returns null, reading rslt.Msg throws and the catch reports
                // 会员卡关联失败.
                ResultInfo rslt = ObjectFactory.JsonDeserialize<ResultInfo>(res);
                // The remote message is passed through in every case, so a success also carries
                // the remote text.
                rr.ErrMsg = rslt.Msg;
                // Result 1 becomes ErrCode 0, and 0 becomes 1 so it still reads as a failure. Any
                // other value passes through unchanged: a Result of 5 gives ErrCode 5, and -1
                // gives -1.
                if (rslt.Result == 1)
                {//关联成功
                    rr.ErrCode = 0;
                }
                else if (rslt.Result == 0)
                {
                    rr.ErrCode = 1;
                }
                else
                {
                    rr.ErrCode = rslt.Result;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the client or from parsing all collapse into ErrCode 1 with one
                // fixed message.
                rr.ErrCode = 1;
                rr.ErrMsg = "会员卡关联失败。";
                Logger.GetRoot().Error(rr.ErrMsg, e);
            }
            return rr;
        }

        /// <summary>
        /// 车安通绑定月卡
        /// </summary>
        /// <param name="cardBindModel">月卡信息</param>
        /// <param name="verifiedMobile">验证手机号</param>
        /// <returns>返回绑定结果</returns>
        public ResResult BindMonthlyCard(CardBindModel cardBindModel, string verifiedMobile)
        {
            // The remote association runs first, and the local row is written only when the park
            // accepted it. A rejection by the park therefore never leaves a local binding.
            ResResult rr = BindBraneroMonthlyCard(cardBindModel, verifiedMobile);
            if (rr.ErrCode == 0)
            {
                //关联成功，再插入本地库
                try
                {
                    // The same CardBindModel is stored locally. On a DAO exception the remote
                    // success message is replaced and ErrCode becomes 1.
                    this.CardBindDao.BindCard(cardBindModel);
                }
                catch (Exception e)
                {
                    rr.ErrCode = 1;
                    rr.ErrMsg = "车安通保存会员卡关联信息时出现错误。";
                    Logger.GetRoot().Error(rr.ErrMsg, e);
                }
            }
            return rr;
        }

        /// <summary>
        /// 车安通获取月卡信息
        /// </summary>
        /// <param name="parkId">操作所在的车场区域编号</param>
        /// <param name="userID">用户ID</param>
        /// <returns>返回月卡信息</returns>
        public ResResult GetBindMonthlyCard(int parkId, string userID)
        {
            // Success here only means the remote call and parsing did not throw; Data2 holds
            // whatever the deserializer produced.
            ResResult rr = new ResResult();
            Logger.GetRoot().Info(string.Format("用户【{0}】正在从车场【{1}】获取会员卡信息...",
                userID, parkId));
            try
            {
                // The SOAP client is chosen per park, as in BindBraneroMonthlyCard.
                OrderHanddleSoapClient client = WSProxyFactory.GetOrderHanddleSoap(parkId);

                //获取关联信息
                string info = client.GetBindScoreCardID(userID);
                // The raw JSON is logged at debug level before it is parsed.
                Logger.GetRoot().Debug(info);
                // GetSpecialParkCardTypeInfo casts this Data2 to Park_ScoreCard and reads its
                // fields directly.
                rr.Data2 = ObjectFactory.JsonDeserialize<Park_ScoreCard>(info);

            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                // The message names the park so the caller can tell which park's service failed.
                rr.ErrMsg = string.Format("无法从车场【{0}】获取会员卡信息", parkId);
                Logger.GetRoot().Error(rr.ErrMsg, e);
            }
            return rr;
        }

        #endregion 月卡合账

        /// <summary>
        /// 获取卡绑定的检查项目（废弃）
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="cardFuncType">卡功能类型</param>
        /// <param name="cardNo">卡号</param>
        /// <returns>返回卡绑定的检查项目</returns>
        public ResResult GetCardBindCheckItem2(int parkId, CatCardFuncType cardFuncType, string cardNo)
        {
            // Null here means no park-specific override. Only LorbeNex gets one from
            // GetSpecialCardBindCheckItem.
            ResResult rr = null;
            try
            {
                rr = GetSpecialCardBindCheckItem(parkId);
            }
            catch (Exception e)
            {
                // An exception from the special lookup produces a non-null error result, which the
                // check below returns at once.
                rr = new ResResult();
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取卡【{1},{2}】绑定的检查项目时出现错误。",
                    parkId, cardNo, cardFuncType), e);
            }

            // A non-null result, either the LorbeNex SMS check item or the error from the catch
            // above, ends the method before the card number is even checked.
            if (rr != null)
            {
                return rr;
            }

            rr = new ResResult();
            // The card number is checked only for parks without a special check item.
            if (string.IsNullOrEmpty(cardNo))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }
       
            try
            {
                switch (cardFuncType)
                {
                    case CatCardFuncType.UNKNOWN:
                        rr.ErrCode = 1;
                        rr.ErrMsg = "必须指定卡功能类型";
                        break;
                    case CatCardFuncType.J2:          //ACSS门禁卡（身份卡）
                        Acss.Card.CardService accSvr = WSProxyFactory.GetAcssCardWebService(parkId);
                        // The remote service's result replaces rr entirely, ErrCode included, so
                        // its message is what the caller sees.
                        rr = accSvr.GetCardBindCheckItem(cardNo);
                        break;
                    case CatCardFuncType.STORE:          //储值卡
                        Park.Card.CardService cardSvr = WSProxyFactory.GetCardWebService(parkId);
                        // Store and monthly cards use the same park card service and differ only
                        // in the ParkCardType passed.
                        rr = cardSvr.GetCardBindCheckItem(ParkCardType.CTYPE_PURSE, cardNo);
                        break;
                    case CatCardFuncType.MONTH:           //月卡
                        Park.Card.CardService cardSvr2 = WSProxyFactory.GetCardWebService(parkId);
                        rr = cardSvr2.GetCardBindCheckItem(ParkCardType.CTYPE_MONTH, cardNo);
                        break;
                    // SECCARD is not handled in this variant and falls into this default as
                    // undefined.
                    default:
                        rr.ErrCode = 1;
                        rr.ErrMsg = "未定义的卡功能类型";
                        break;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取卡【{1},{2}】绑定的检查项目时出现错误。",
                    parkId, cardNo, cardFuncType), e);
            }

            return rr;
        }

        /// <summary>
        /// 获取卡绑定的检查项目
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="cardFuncType">卡功能类型</param>
        /// <param name="cardNo">卡号</param>
        /// <returns>返回卡绑定的检查项目</returns>
        public ResResult GetCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo)
        {
            // Unlike GetCardBindCheckItem2, there is no park-specific shortcut: every park goes
            // through the card center.
            ResResult rr = new ResResult();
            ResJsonPacket jsonData = null;

            // A null or empty card number returns before any park settings are loaded.
            if (string.IsNullOrEmpty(cardNo))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }

            #region

            try
            {
                // The park's AppSecret, protocol and area id come from AreaParamsModel and are
                // passed to whichever card-center query runs.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // STORE and MONTH share one park-card query. The card's actual type is not checked
                // here, only in ValidateCardBindCheckItem.
                switch (cardFuncType)
                {
                    case CatCardFuncType.UNKNOWN:
                        rr.ErrCode = 1;
                        rr.ErrMsg = "必须指定卡功能类型";
                        break;
                    case CatCardFuncType.J2:          //ACSS门禁卡（身份卡）
                        // Among the filters only cardNo is filled. "3" is passed in the status
                        // position as in the other single-card queries, and false asks for no QR
                        // code string.
                        jsonData = CaCenterUtil.GetAcssCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;
                    case CatCardFuncType.STORE:           //储值卡
                    case CatCardFuncType.MONTH:           //月卡
                        jsonData = CaCenterUtil.GetParkCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;
                    case CatCardFuncType.SECCARD:        //直通卡
                        jsonData = CaCenterUtil.GetGateCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;
                    default:
                        rr.ErrCode = 1;
                        rr.ErrMsg = "未定义的卡功能类型";
                        break;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取卡【{1},{2}】绑定的检查项目时出现错误。",
                    parkId, cardNo, cardFuncType), e);
            }

            // UNKNOWN, an undefined type, or a failure to load settings or to query returns here
            // before the packet is read.
            if (rr.ErrCode != 0)
            {
                return rr;
            }
            #endregion

            // A packet with Status not true returns the remote code and message. A code of 0
            // becomes 1 so the failure never reads as success, while a code of 30 stays 30.
            if (jsonData != null && 
                jsonData.Status != true
                )
            {
                rr.ErrCode = (jsonData.Code == 0 ? 1 : jsonData.Code);
                rr.ErrMsg = jsonData.Message;
                return rr;
            }

            try
            {
                // Data must be a JArray. Any other type makes the as-cast null and Count throws,
                // which the catch reports as 无法获取卡绑定的检查项目.
                if (jsonData != null &&
                jsonData.Data != null &&
                (jsonData.Data as JArray).Count == 1)
                {
                    // With exactly one match, the check item carries that card's CardID and an
                    // auth type from the static GetAuthType, the same for every park and card.
                    CardBindCheckItem bc = new CardBindCheckItem();
                    bc.AuthType = CardBindCheckItem.GetAuthType();
                    bc.CardID = (jsonData.Data as JArray)[0]["CardID"].ToString();
                    rr.Data2 = bc;
                }
                else if (jsonData != null &&
                    jsonData.Data != null &&
                    (jsonData.Data as JArray).Count > 1)
                {//卡号不唯一
                    // 40 marks an ambiguous card number, kept apart from the generic 1 so callers
                    // can tell the two cases apart.
                    rr.ErrCode = 40;
                    rr.ErrMsg = "卡号不唯一";
                }
                else
                {
                    // A null packet, null Data or an empty array all end up here as 卡号不存在.
                    rr.ErrCode = 1;
                    rr.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法获取卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("获取卡【{0}】绑定的检查项目时出现错误。",
                    cardNo), e);
            }

            return rr;
        }

        /// <summary>
        /// 验证卡绑定的检查项目（废弃）
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="cardFuncType">卡功能类型</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="authValue">验证值</param>
        /// <returns></returns>
        public ResResult ValidateCardBindCheckItem2(int parkId, CatCardFuncType cardFuncType, string cardNo, string authValue)
        {
            // Unlike the other checks, no card number or mobile is validated here before the park
            // switch.
            ResResult rr = new ResResult();
            try
            {
                // For AreaID.LorbeNex nothing is validated here and an empty success result is
                // returned.
                switch (parkId)
                {
                    case ((int)AreaID.LorbeNex):          //该车场有自定义的绑定接口
                        break;
                    default:
                        switch (cardFuncType)
                        {
                            case CatCardFuncType.UNKNOWN:
                                rr.ErrCode = 1;
                                rr.ErrMsg = "必须指定卡功能类型";
                                break;
                            case CatCardFuncType.J2:          //ACSS门禁卡（身份卡）
                                Acss.Card.CardService accSvr = WSProxyFactory.GetAcssCardWebService(parkId);
                                // The remote result replaces rr, so its ErrCode and message are
                                // what the caller sees.
                                rr = accSvr.ValidateCardBindCheckItem(cardNo, authValue);
                                break;
                            case CatCardFuncType.STORE:          //储值卡
                                Park.Card.CardService cardSvr = WSProxyFactory.GetCardWebService(parkId);
                                // CTYPE_PURSE and CTYPE_MONTH tell the shared park card service
                                // which kind of card to check.
                                rr = cardSvr.ValidateCardBindCheckItem(ParkCardType.CTYPE_PURSE, cardNo, authValue);
                                break;
                            case CatCardFuncType.MONTH:           //月卡
                                Park.Card.CardService cardSvr2 = WSProxyFactory.GetCardWebService(parkId);
                                rr = cardSvr2.ValidateCardBindCheckItem(ParkCardType.CTYPE_MONTH, cardNo, authValue);
                                break;
                            // SECCARD is not handled in this variant and falls into this default.
                            default:
                                rr.ErrCode = 1;
                                rr.ErrMsg = "未定义的卡功能类型";
                                break;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法验证卡绑定的检查项目";
                // The log names card and type but not the park.
                Logger.GetRoot().Error(string.Format("验证卡【{0},{1}】绑定的检查项目时出现错误。", cardNo, cardFuncType), e);
            }
            return rr;
        }

        /// <summary>
        /// 验证卡绑定的检查项目
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <param name="cardFuncType">卡功能类型</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="mobile">手机号</param>
        /// <param name="mobileAuthNo">手机验证码</param>
        /// <returns>返回卡绑定的检查项目</returns>
        public ResResult ValidateCardBindCheckItem(int parkId, CatCardFuncType cardFuncType, string cardNo, string mobile, string mobileAuthNo)
        {
            // An early return with a new ResResult(1, message); the later failures instead modify
            // rrAuth.
            if (string.IsNullOrEmpty(cardNo))
            {
                return new ResResult(1, "卡号不能为空");
            }

            ResResult rrAuth = new ResResult();
            ResJsonPacket jsonData = null;

            try
            {
                // The SMS code is checked before any card-center call, so a failed code check
                // returns the SMS manager's own result and the park is never contacted.
                rrAuth = SmsManager.GetSmsManager().ValidateAuthNo(mobile, mobileAuthNo);
            }
            catch (Exception e)
            {
                // The exception text becomes the message returned to the caller.
                rrAuth = new ResResult(1, e.Message);
                Logger.GetRoot().Error(
                    string.Format("验证手机【{0}】验证码时出现错误"
                    , mobile)
                    , e);
            }

            // From here on rrAuth is the SMS manager's result, reused and modified by the card
            // checks below.
            if (rrAuth.ErrCode != 0)
            {
                return rrAuth;
            }

            #region
            try
            {
                // Settings and query selection follow the same pattern as GetCardBindCheckItem.
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                switch (cardFuncType)
                {
                    case CatCardFuncType.UNKNOWN:
                        rrAuth.ErrCode = 1;
                        rrAuth.ErrMsg = "必须指定卡功能类型";
                        break;
                    case CatCardFuncType.J2:          //ACSS门禁卡（身份卡）
                        jsonData = CaCenterUtil.GetAcssCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;

                    case CatCardFuncType.STORE:          //储值卡
                    case CatCardFuncType.MONTH:           //月卡
                        jsonData = CaCenterUtil.GetParkCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;
                    case CatCardFuncType.SECCARD:        //直通卡
                        jsonData = CaCenterUtil.GetGateCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, false);
                        break;
                    default:
                        rrAuth.ErrCode = 1;
                        rrAuth.ErrMsg = "未定义的卡功能类型";
                        break;
                }
            }
            catch (Exception e)
            {
                rrAuth.ErrCode = 1;
                // Failures while loading settings or querying carry this fixed message; the
                // details go only to the log.
                rrAuth.ErrMsg = "无法从场区获取卡信息";
                Logger.GetRoot().Error(string.Format("无法从场区获取卡信息【{0},{1},{2}】。",
                    parkId, cardNo, mobile), e);
            }

            if (rrAuth.ErrCode != 0)
            {
                return rrAuth;
            }
            #endregion

            #region

            // A code of 0 becomes 1, the same mapping as in GetCardBindCheckItem.
            if (jsonData!=null&&
                jsonData.Status!=true
                )
            {
                rrAuth.ErrCode = (jsonData.Code == 0 ? 1 : jsonData.Code);
                rrAuth.ErrMsg = jsonData.Message;
                return rrAuth;
            }

            try
            {
                JArray cardList = null;
                if (jsonData!=null &&
                    jsonData.Data!=null)
                {
                    // The as-cast gives null for non-array Data, which then falls through to 卡号不存在
                    // instead of throwing.
                    cardList = jsonData.Data as JArray;
                }

                if (cardList != null &&
                    cardList.Count == 1)
                {
                    // CardModel.From maps the raw JSON card, and its ParkCardTypeID is compared
                    // below with the requested function type.
                    var card = CardModel.From(cardList[0]);
                    // Only STORE and MONTH are type-checked. A monthly card number submitted as
                    // STORE is rejected here, while J2 and SECCARD go straight to the mobile
                    // check.
                    if (cardFuncType == CatCardFuncType.STORE && card.ParkCardTypeID != ((int)ParkCardType.CTYPE_PURSE))
                    {
                        rrAuth.ErrCode = ((int)ResultStatus.Error);
                        rrAuth.ErrMsg = "绑定的卡为非储值卡，请检查输入的卡号或车牌号";
                        return rrAuth;
                    }
                    else if (cardFuncType == CatCardFuncType.MONTH && card.ParkCardTypeID != ((int)ParkCardType.CTYPE_MONTH))
                    {
                        rrAuth.ErrCode = ((int)ResultStatus.Error);
                        rrAuth.ErrMsg = "绑定的卡为非月卡，请检查输入的卡号或车牌号";
                        return rrAuth;
                    }

                    // The mobile must equal the owner's stored mobile exactly, compared as an
                    // ordinal string. A card without UserInfo fails as 手机号不匹配.
                    if (card.UserInfo != null &&
                        mobile.Equals(card.UserInfo.Mobile))
                    {//匹配
                        // ErrCode stays at the 0 left by the SMS check. Data2 carries the matched
                        // card back to the caller, which in BindCard is the result returned after
                        // saving.
                        rrAuth.ErrMsg = "验证成功";
                        rrAuth.Data2 = card;
                    }
                    else
                    {
                        rrAuth.ErrCode = 1;
                        rrAuth.ErrMsg = "手机号不匹配";
                    }
                }
                else if (cardList != null &&
                    cardList.Count > 1)
                {//卡号不唯一
                    // The same code 40 as GetCardBindCheckItem for an ambiguous card number.
                    rrAuth.ErrCode = 40;
                    rrAuth.ErrMsg = "卡号不唯一";
                }
                else
                {
                    rrAuth.ErrCode = 1;
                    rrAuth.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception e)
            {
                rrAuth.ErrCode = 1;
                rrAuth.ErrMsg = "无法验证卡信息";
                Logger.GetRoot().Error(string.Format("无法验证卡信息【{0},{1},{2}】。",
                    parkId, cardNo, mobile), e);
            }

            #endregion

            return rrAuth;
        }

        /// <summary>
        /// 获取特殊车场的特殊卡绑定验证方式
        /// </summary>
        /// <param name="parkId">车场ID</param>
        /// <returns></returns>
        private ResResult GetSpecialCardBindCheckItem(int parkId)
        {
            // Null means the park has no override. LorbeNex alone gets a ready-made SMS-code check
            // item, and HouseAcss is listed but returns null like any other park.
            ResResult rr = null;
            switch (parkId)
            {
                case (int)AreaID.LorbeNex:
                    rr = new ResResult();
                    CardBindCheckItem item = new CardBindCheckItem();
                    // Only the auth type is set; no CardID is looked up for this park.
                    item.AuthType = CardAuthType.SMSCODE;
                    rr.Data2 = item;
                    break;
                case (int)AreaID.HouseAcss:
                    break;
            }
            return rr;
        }

        /// <summary>
        /// 获取卡片信息
        /// </summary>
        /// <param name="parkId">车场区域编号</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="includeQrcode">是否包含二维码串</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetCardInfo(int parkId, string cardNo, bool includeQrcode)
        {
            // When the lookup finds nothing and no error occurs, the result is ErrCode 0 with
            // Data2 unset.
            ResResult rr = new ResResult();
            ResJsonPacket packet = null;
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // A local binding, if present, decides which card-center query is used. Without
                // one, the method tries park, ACSS and gate cards in turn.
                CardBindModel cardBindModel = this.CardBindDao.GetCardBind(parkId, cardNo);
                if (cardBindModel == null)
                {
                    packet = CaCenterUtil.GetParkCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                    // The next query runs only when the previous packet is null or its Data is
                    // null. A non-null Data, even an empty array, stops the chain.
                    if (packet == null || packet.Data == null)
                    {
                        packet = CaCenterUtil.GetAcssCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                    }

                    if (packet == null || packet.Data == null)
                    {
                        packet = CaCenterUtil.GetGateCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                    }
                }
                else if (cardBindModel.CardFuncType == CatCardFuncType.J2)
                {
                    // A bound J2 card uses the ACSS query only; there is no fallback to the other
                    // queries.
                    packet = CaCenterUtil.GetAcssCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                }
                else if (cardBindModel.CardFuncType == CatCardFuncType.SECCARD)
                {
                    packet = CaCenterUtil.GetGateCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                }
                else
                {
                    // STORE, MONTH and any other bound type use the park-card query.
                    packet = CaCenterUtil.GetParkCards(serviceUrl, areaParams.AppSecret, "", "", cardNo, "", "", "", "", "3", areaParams.Protocol, areaParams.AreaID, includeQrcode);
                }

                if (packet != null &&
                    packet.Data != null
                    )
                {
                    // Only the first element is mapped into Data2, and further matches are
                    // ignored. Non-array Data makes list null, so the foreach throws and the catch
                    // reports the error.
                    JArray list = packet.Data as JArray;
                    foreach (var obj in list)
                    {
                        rr.Data2 = CardModel.From(obj);
                        break;
                    }
                }

                // Status not true marks the result as an error even if Data2 was already set from
                // the same packet.
                if (packet != null && packet.Status != true
                    )
                {
                    rr.ErrCode = ((int)ResultStatus.Error);
                    rr.ErrMsg = packet.Message;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取卡信息时出现错误";
                Logger.GetRoot().Error(string.Format("获取卡【{0},{1}】信息时出现错误。",
                    parkId, cardNo), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="parkId">车场区域编号</param>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns>返回操作执行结果</returns>
        public ResResult GetCardList(int parkId, CardConditionModel condition, DBQueryFormat queryFormat)
        {
            ResResult rr = new ResResult();
            ResJsonPacket packet = null;
            // Both paging values stay 0 when queryFormat is null, and they are passed to
            // GetPubCards as they are.
            long rowIndex = 0;
            long maxRowCount = 0;
            if (queryFormat != null)
            {
                rowIndex = queryFormat.RowIndex;
                maxRowCount = queryFormat.MaxRowCount;
            }
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(parkId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // condition must be non-null: a null condition throws inside the try and is
                // reported as a list error. An empty Statuses falls back to "3", the same status
                // value the single-card queries pass.
                packet = CaCenterUtil.GetPubCards(
                    serviceUrl
                    , areaParams.AppSecret
                    , condition.CardNo, condition.CardID, condition.CardCode, condition.UserNo, ""
                    , condition.CardMaterialIDs, string.IsNullOrEmpty(condition.Statuses) ? "3" : condition.Statuses
                    , condition.IssueDateStart, condition.IssueDateEnd, condition.Mobile
                    , rowIndex, maxRowCount, areaParams.Protocol, areaParams.AreaID);

                if (packet != null &&
                    packet.Data != null
                    )
                {
                    JArray list = packet.Data as JArray;
                    // A fresh list is built whenever Data is present, so an empty array yields an
                    // empty List rather than leaving it unset.
                    rr.List = new List<ResultData>();
                    foreach (var obj in list)
                    {
                        rr.List.Add(CardModel.From(obj));
                    }
                    // Paging position and total come from the packet, not from the count of items
                    // mapped here.
                    rr.RowIndex = packet.RowIndex;
                    rr.Total = packet.Total;
                }

                // Status not true turns the result into an error even after the list has been
                // filled.
                if (packet != null && packet.Status != true
                    )
                {
                    rr.ErrCode = ((int)ResultStatus.Error);
                    rr.ErrMsg = packet.Message;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "从车场获取卡列表时出现错误";
                Logger.GetRoot().Error(string.Format("从车场【{0}】获取卡列表时出现错误。",
                    parkId), e);
            }
            return rr;
        }

        /// <summary>
        /// 检查绑定卡的参数
        /// </summary>
        /// <param name="cardBind">绑定卡的参数</param>
        /// <returns></returns>
        private ResResult ValidateCardBind(CardBindModel cardBind)
        {
            ResResult rr = new ResResult();
            // A null model is rejected first, because every later check reads its fields.
            if (cardBind == null)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "绑定卡信息不能为空";
                return rr;
            }

            // The function type is checked before the card number, so a model missing both reports
            // the type error.
            if (cardBind.CardFuncType == CatCardFuncType.UNKNOWN)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "必须指定卡功能类型";
                return rr;
            }

            if (string.IsNullOrEmpty(cardBind.CardNo))
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "卡号不能为空";
                return rr;
            }

            // Required fields depend on AuthType. REALNAME needs nothing more, PASSWORD needs
            // AuthPassword, SMSCODE and SMSCODEANDPASSWORD need both mobile and password, and any
            // other value fails.
            switch (cardBind.AuthType)
            {
                case CardAuthType.REALNAME:
                    break;
                case CardAuthType.SMSCODE:
                    if (string.IsNullOrEmpty(cardBind.AuthMobile))
                    {
                        rr.ErrCode = 1;
                        rr.ErrMsg = "验证手机号不能为空";
                    }
                    // This check comes after the mobile check, so when both fields are empty the
                    // returned message is 手机验证码不能为空.
                    if (string.IsNullOrEmpty(cardBind.AuthPassword))
                    {
                        rr.ErrCode = 1;
                        rr.ErrMsg = "手机验证码不能为空";
                    }
                    break;
                case CardAuthType.PASSWORD:
                    if (string.IsNullOrEmpty(cardBind.AuthPassword))
                    {
                        rr.ErrCode = 1;
                        rr.ErrMsg = "验证密码不能为空";
                    }
                    break;
                case CardAuthType.SMSCODEANDPASSWORD:
                    // One combined check, so a single message covers either field being missing.
                    if (string.IsNullOrEmpty(cardBind.AuthMobile) ||
                        string.IsNullOrEmpty(cardBind.AuthPassword))
                    {
                        rr.ErrCode = 1;
                        rr.ErrMsg = "必须同时验证手机号和密码";
                    }
                    break;
                default:
                    rr.ErrCode = 1;
                    rr.ErrMsg = "未定义的验证方式";
                    break;
            }

            return rr;
        }

        /// <summary>
        /// 特殊车场的特殊卡绑定（废弃）（如果有更高优先级的绑定或者验证方法，使用该方法）
        /// </summary>
        /// <param name="cardBindModel">卡绑定信息</param>
        /// <returns>返回绑定成功与否</returns>
        private ResResult BindSpecialParkCard(CardBindModel cardBindModel)
        {
            ResResult rr = null;
            // Returns null for parks other than LorbeNex, which callers must treat as "no special
            // binding".
            switch (cardBindModel.AreaId)
            {
                case (int)AreaID.LorbeNex:          //该车场有自定义的绑定接口
                    // AuthMobile is used as the verified mobile for the remote association.
                    rr = BindBraneroMonthlyCard(cardBindModel, cardBindModel.AuthMobile);
                    break;
                case (int)AreaID.HouseAcss:
                    break;
            }
            return rr;
        }

        /// <summary>
        /// 获取特殊车场的特殊卡类型信息（如果有更高优先级的绑定或者验证方法，使用该方法）
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        private CardTypeInfo GetSpecialParkCardTypeInfo(int parkId, int userID)
        {
            // Null for any park without a special member scheme, and for LorbeNex when the remote
            // lookup fails.
            CardTypeInfo rr = null;
            switch (parkId)
            {
                case (int)AreaID.LorbeNex:          //该车场有特殊会员
                    // A remote lookup. On any reported error the method returns null, and the
                    // caller keeps the stored type.
                    ResResult rrMc = GetBindMonthlyCard(parkId, userID.ToString());
                    if (rrMc.ErrCode == 0)
                    {
                        // If Data2 is not a Park_ScoreCard, the as-cast gives null and the next
                        // lines throw. This method has no catch, so the exception reaches the
                        // caller's.
                        var mc = rrMc.Data2 as Park_ScoreCard;
                        rr = new CardTypeInfo();
                        rr.CardTypeName = mc.ScorecardTypeDesc;
                        rr.CardTypeDesc = mc.ScorecardTypeInfo;
                        // Only the three listed scorecard types set CardType. Any other value
                        // leaves CardType as a new CardTypeInfo starts it.
                        switch (mc.ScorecardType)
                        {
                            case 101:
                                rr.CardType = ParkCardType.HH;
                                break;
                            case 102:
                                rr.CardType = ParkCardType.LT;
                                break;
                            case 103:
                                rr.CardType = ParkCardType.QZ;
                                break;
                        }
                    }
                    break;
                case (int)AreaID.HouseAcss:
                    break;
            }
            return rr;
        }


        /// <summary>
        /// 判断月卡充值绝对金额是否存在
        /// </summary>
        /// <param name="rechargeAmount">充值绝对金额</param>
        /// <returns>操作执行结果（ErrCode=0成功;ErrCode=2金额已存在;ErrCode=1异常）</returns>
        public ResResult IsExistsRecharge(int rechargeAmount,int areaId)
        {
            ResResult rr = new ResResult();
            try
            {
                // The amount is checked per area. Success means it is not configured yet, and
                // Warning means it already exists.
                bool isExists = MCardChargeApprovalDao.IsExistsRecharge(rechargeAmount,areaId);
                if (!isExists)
                {
                    rr.ErrCode = ((int)ResultStatus.Success);
                }
                else
                {
                    rr.ErrCode = ((int)ResultStatus.Warning);
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = ((int)ResultStatus.Error);
                // On failure ErrMsg carries the stack trace rather than the exception message, and
                // only the stack trace is logged.
                rr.ErrMsg = e.StackTrace;

                Logger.GetRoot().Error(e.StackTrace);
            }
            return rr;
        }

        /// <summary>
        /// 添加储值卡充值绝对金额
        /// </summary>
        /// <param name="rechargeAmount">充值绝对金额</param>
        /// <returns>操作执行结果（ErrCode=0成功;ErrCode=1异常）</returns>
        public ResResult AddRecharge(int rechargeAmount, int areaId)
        {
            ResResult rr = new ResResult();
            try
            {
                // A DAO result above 0 counts as success. A result of 0 or below gives Error with
                // a fixed message.
                if (MCardChargeApprovalDao.AddRecharge(rechargeAmount, areaId) > 0)
                {
                    rr.ErrCode = ((int)ResultStatus.Success);
                }
                else
                {
                    rr.ErrCode = ((int)ResultStatus.Error);
                    rr.ErrMsg = "添加储值卡充值固定额度失败";
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = ((int)ResultStatus.Error);
                // As in IsExistsRecharge, the stack trace is what both the caller and the log
                // receive.
                rr.ErrMsg = e.StackTrace;

                Logger.GetRoot().Error(e.StackTrace);
            }
            return rr;
        }

        /// <summary>
        /// 删除储值卡充值绝对金额
        /// </summary>
        /// <param name="rechargeAmount">充值绝对金额</param>
        /// <returns>操作执行结果（ErrCode=0成功;ErrCode=1异常）</returns>
        public ResResult DeleteRecharge(int rechargeAmount, int areaId)
        {
            ResResult rr = new ResResult();
            try
            {
                // The same rule as AddRecharge: the DAO result must be above 0, otherwise a fixed
                // failure message is returned.
                if (MCardChargeApprovalDao.DeleteRecharge(rechargeAmount, areaId) > 0)
                {
                    rr.ErrCode = ((int)ResultStatus.Success);
                }
                else
                {
                    rr.ErrCode = ((int)ResultStatus.Error);
                    rr.ErrMsg = "删除储值卡充值固定额度失败";
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = ((int)ResultStatus.Error);
                rr.ErrMsg = e.StackTrace;

                Logger.GetRoot().Error(e.StackTrace);
            }
            return rr;
        }

        /// <summary>
        /// 获取固定充值绝对金额信息
        /// </summary>
        /// <returns>操作执行结果（ErrCode=0成功;ErrCode=1异常）</returns>
        public ResResult GetRechargeAmount(int areaId)
        {
            ResResult rr = new ResResult();
            try
            {
                // The amounts configured for one area, as the DAO returns them.
                List<RechargeAmountModel> moneyList = MCardChargeApprovalDao.GetRechargeAmount(areaId);
                if(moneyList!=null && moneyList.Count > 0)
                {
                    rr.List = moneyList.ConvertAll<ResultData>(a => (ResultData)a);
                }
                else
                {
                    // On success the caller always gets a non-null List, empty when the area has
                    // no amounts.
                    rr.List = new List<ResultData>(new List<RechargeAmountModel>());
                }
                // Total is the list's own count, 0 when the DAO returned null.
                rr.Total = moneyList == null ? 0 : moneyList.Count;
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = e.Message;
                // The log message is a fixed string with no arguments; the exception carries the
                // details.
                Logger.GetRoot().Error(string.Format("获取当前分区内的收费管理员信息有误"), e);
            }
            return rr;
        }

        /// <summary>
        /// 获取指定车场所有的月卡缴费类型
        /// </summary>
        /// <param name="areaId">停车场ID</param>
        /// <returns></returns>
        public ResResult GetMonthTariff(int areaId)
        {
            ResResult res = new ResResult();
            Logger.GetRoot().Debug(string.Format("正在从车场【{0}】获取所有的月卡缴费类型...",
                areaId));

            // Entries are collected here first and wrapped into res.List only after every item has
            // parsed.
            List<MonthTariffModel> list=new List<MonthTariffModel>();

            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);


                // A null packet throws when Status is read and is reported through the catch as
                // ErrCode 1.
                ResJsonPacket packet = CaCenterUtil.GetMonthtariff(serviceUrl,areaParams.AppSecret,  areaParams.Protocol, areaParams.AreaID);
                if (!packet.Status)
                {
                    // A code of 0 becomes 1, so a failed packet is never read as success.
                    res.ErrCode = (packet.Code == 0 ? 1 : packet.Code);
                    res.ErrMsg = packet.Message;
                }
                else
                {
                    // Null Data with Status true returns success with neither List nor Total set.
                    if (packet.Data == null)
                    {
                        return res;
                    }

                    // Each item must have TariffName and a numeric TariffID. A missing key or a
                    // non-integer id throws, and the whole call fails, discarding items already
                    // read.
                    foreach (JToken item in packet.Data)
                    {
                        MonthTariffModel monthTariff = new MonthTariffModel();
                        monthTariff.TariffName = item["TariffName"].ToString();
                        monthTariff.TariffID = Convert.ToInt32(item["TariffID"].ToString());
                        list.Add(monthTariff);
                    }
                    res.List = new List<ResultData>(list);
                    // Total equals the number of items parsed, since the service returns no
                    // separate count here.
                    res.Total = res.List.Count;
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取指定车场【{0}】的所有月卡缴费类型时出现错误",
                    areaId), ex);
            }
            return res;
        }

        /// <summary>
        /// 获取月卡在线缴费统计信息列表
        /// </summary>
        /// <param name="areaid">车场区域ID</param>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询格式</param>
        /// <returns></returns>
        public ResResult GetMonthlyCardOnlinePayList(int areaid, MonthlyCardOnlinePayModel condition, DBQueryFormat queryFormat)
        {
            ResResult rr = new ResResult();
            try
            {
                // A paged query like GetMCardChargeApprovalList, but on the online-pay records for
                // the area.
                DBQueryResult<MonthlyCardOnlinePayModel> dbResult = this.MonthlyCardOnlinePayDao.GetMonthlyCardOnlinePayList(areaid, condition, queryFormat);
                if (dbResult != null)
                {
                    if (dbResult.List != null && dbResult.List.Count > 0)
                    {
                        rr.List = dbResult.List.ConvertAll<ResultData>(test => (ResultData)test);
                    }
                    // Set whenever the DAO returns a result, even with an empty page.
                    rr.RowIndex = dbResult.RowIndex;
                    rr.Total = dbResult.Total;
                }
            }
            catch (Exception e)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "获取审批记录列表失败。";
                Logger.GetRoot().Error(string.Format("获取车场【{0}】当前的审批记录列表时出现错误", areaid), e);
            }
            return rr;
        }

        /// <summary>
        /// 月卡在线办理申请
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="name">会员姓名</param>
        /// <param name="tariffID">月卡在线缴费类型ID</param>
        /// <param name="mobile">手机号码</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="tariffName">月卡缴费类型名称</param>
        /// <returns></returns>
        public ResResult MonthlyCardOnlinePay(int areaId, string name, int tariffID, string mobile, string licensePlate, string tariffName)
        {
            ResResult res = new ResResult();
            Logger.GetRoot().Debug(string.Format("正在从车场【{0}】进行月卡在线办理申请...车主姓名：{1}，月卡缴费类型ID：{2}，手机号码：{3},车牌号码：{4}",
                areaId,name,tariffID,mobile,licensePlate));
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // Only Status is checked. A successful packet gives ErrCode 0, and nothing from
                // its Data is copied into the result.
                ResJsonPacket packet = CaCenterUtil.MonthlyCardOnlinePay(serviceUrl, areaParams.AppSecret, name, tariffID, mobile, licensePlate, tariffName,areaParams.Protocol, areaParams.AreaID);
                if (!packet.Status)
                {
                    // The same code mapping as GetMonthTariff: a code of 0 becomes 1.
                    res.ErrCode = (packet.Code == 0 ? 1 : packet.Code);
                    res.ErrMsg = packet.Message;
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("从车场【{0}】进行月卡在线办理申请时出现错误",
                    areaId), ex);
            }
            return res;
        }

        /// <summary>
        /// 获取月卡实时是否存在临时缴费信息
        /// </summary>
        /// <param name="areaId">车场ID</param>
        /// <param name="plateNo">车牌号</param>
        /// <returns></returns>
        public ResResult GetMCardTempFee(int areaId,string plateNo)
        {
            ResResult res = new ResResult();
            Logger.GetRoot().Debug(string.Format("正在从车场【{0}】获取月卡【{1}】是否存在临停缴费信息",
                areaId,plateNo));
            try
            {
                AreaParamsModel areaParams = WSProxyFactory.GetAreaParams(areaId);
                string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParams);
                // The plate number is the lookup key. The outcome is read from Data["parkcost"] as
                // a decimal: a nonzero cost gives ErrCode 0 and zero gives 1, so a parkcost of
                // 5.00 yields 0.
                ResJsonPacket packet = CaCenterUtil.CalcParkChargeInfo(serviceUrl, areaParams.AppSecret, 1, plateNo, "", areaParams.Protocol, areaParams.AreaID, 0);
                if (!packet.Status)
                {
                    res.ErrCode = (packet.Code == 0 ? 1 : packet.Code);
                    res.ErrMsg = packet.Message;
                }
                res.ErrCode = (Convert.ToDecimal(packet.Data["parkcost"]) != 0) ? 0 : 1;
            }
            catch (Exception ex)
            {
                // Any exception, including missing Data or a parkcost that cannot be converted,
                // ends as ErrCode 1 carrying the exception message.
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("从车场【{0}】根据车牌查询当前月卡是否存在临停费用时出现错误",
                    areaId), ex);
            }
            return res;
        }

    }
}
