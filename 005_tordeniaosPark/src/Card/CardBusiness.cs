/*
 * Serves park card operations by delegating to data-access objects that it creates lazily through
 * ObjectFactory and keeps in four fields for later calls. Most public methods pass straight
 * through to the park Card.CardDao. The bind-check methods look up a card by type and number,
 * require exactly one match, and report every outcome in a ResResult instead of throwing.
 * SyncCardInfo copies all cards from one connection to another inside a delete-then-insert
 * transaction. The public SaveCard builds or loads user, card and car models from plain values and
 * hands them to a private SaveCard, which writes all three under transactions begun on three DAOs.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub.Card;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using tordenia.os.Park.Car;

namespace tordenia.os.Park.Card
{
    public class CardBusiness : CardService
    {
        /// <summary>
        /// Each DAO field starts null and is filled on first use by its property below. The same
        /// instance then serves every later call on this object, including the transactions begun
        /// and committed in the private SaveCard.
        /// </summary>
        private Card.CardDao _cardDao;
        private Pub.Card.CardDao _pubCardDao;
        private Car.CarDao _carDao;
        private Pub.User.UserDao _userDao;

        private Card.CardDao CardDao
        {
            get
            {
                if (_cardDao == null)
                {
                    _cardDao = ObjectFactory.GetDao<Card.CardDao>();
                }
                return _cardDao;
            }
        }

        private Pub.Card.CardDao PubCardDao
        {
            get
            {
                if (_pubCardDao == null)
                {
                    // The private SaveCard draws new card numbers from this DAO, which is not
                    // among the three DAOs whose transactions SaveCard begins and commits.
                    _pubCardDao = ObjectFactory.GetDao<Pub.Card.CardDao>();
                }
                return _pubCardDao;
            }
        }

        private Car.CarDao CarDao
        {
            get
            {
                if (_carDao == null)
                {
                    _carDao = ObjectFactory.GetDao<Car.CarDao>();
                }
                return _carDao;
            }
        }

        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    // The user DAO is requested with the configured YktType value as its key, so
                    // the implementation returned follows that setting.
                    _userDao = ObjectFactory.GetDao<UserDao>(Config.YktType.ToString());
                }
                return _userDao;
            }
        }

        #region 得到版本号
        ///<summary>
        ///<para>功能： 得到版本号</para>
        /// </summary>
        public int GetVersion()
        {
            return CardDao.GetVersion();
        }
        #endregion

        #region 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）
        /// <summary>
        /// 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息</returns>
        public CardModel GetCard(string cardNo)
        {
            return CardDao.GetCard(cardNo);
        }
        #endregion

        #region 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等，支持多卡号）
        /// <summary>
        /// 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）
        /// </summary>
        /// <param name="cardNos">卡号列表</param>
        /// <returns>卡信息列表</returns>
        public List<CardModel> GetCards(List<string> cardNos)
        {
            return CardDao.GetCards(cardNos);
        }
        #endregion

        #region 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等，通过用户No得到）
        /// <summary>
        /// 通过用户No得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）
        /// </summary>
        /// <param name="userNo">用户No（由系统生成）</param>
        /// <returns>卡信息</returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            return CardDao.GetCardByUserNo(userNo);
        }
        #endregion

        #region 得到卡的部分基础信息 根据身份证号,手机号,用户卡号,车牌号
        /// <summary>
        /// 通过身份证号,手机号,用户卡号,车牌号得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）
        /// </summary>
        /// <param name="id">查询條件ID</param>
        /// <param name="idType">查询條件ID類型（1:身份证号 2:手机号 3:用户卡号 4:Mifare卡号 5:车牌号 6:部门+姓名）</param>
        /// <returns>卡信息</returns>
        public CardModel GetCardByID(string id, IDType idType)
        {
            return CardDao.GetCardByID(id, idType);
        }
        #endregion

        /// <summary>
        /// 得到卡列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡List</returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            return CardDao.GetCardList(condition);
        }

        #region 得到规定时间相同及之后变更过的卡列表
        /// <summary>
        /// 得到规定时间相同及之后变更过的卡列表
        /// </summary>
        /// <param name="syncVersion">卡的版本号</param>
        /// <returns></returns>
        public List<CardModel> GetCardListAfter(int syncVersion)
        {
            return CardDao.GetCardListAfter(syncVersion);
        }
        #endregion

        #region 取得指定卡数量相同及之后变更过的卡列表
        /// <summary>
        /// 取得指定卡数量相同及之后变更过的卡列表
        /// </summary>
        /// <param name="syncVersion">卡的版本号</param>
        /// <param name="maxReturnCount">要返回的卡数量</param>
        /// <returns>卡列表</returns>
        public List<CardModel> GetSpecCountCardListAfter(int syncVersion, int maxReturnCount)
        {
            return CardDao.GetSpecCountCardListAfter(syncVersion, maxReturnCount);
        }
        #endregion

        #region 得到卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）,包含车辅号牌
        ///<summary>
        ///<para>功能： 得到卡的部分基础信息，不包括属于车辅号牌的卡</para>
        ///<para>参数： cardNo      卡号</para>
        ///<para>返回值：cardModel</para>
        /// </summary>
        public CardModel GetMemberCard(string cardNo)
        {
            return CardDao.GetMemberCard(cardNo);
        }
        #endregion

        #region 得到会员卡的部分基础信息（卡类型、状态、出入记录、操作员、备注等）,包含车辅号牌,通过用户No得到
        ///<summary>
        ///<para>功能： 得到会员卡的部分基础信息，不包括属于车辅号牌的卡（通过用户No得到）</para>
        ///<para>参数： userNo      用户ID号（系统自动生成的一组编号）</para>
        /// </summary>
        public CardModel GetMemberCardByUserNo(string userNo)
        {
            return CardDao.GetMemberCardByUserNo(userNo);
        }
        #endregion

        #region 得到卡的部分基础信息(通过身份证号,手机号,用户ID还有车牌号),包含车辅号牌
        ///<summary>
        ///<para>功能： 得到卡的部分基础信息(通过身份证号,手机号,用户ID还有车牌号)，不包括属于车辅号牌的卡</para>
        ///<para>参数： id           查询條件ID</para>
        ///<para>参数： idType       查询條件ID類型（1:身份证号 2:手机号 3:用户卡号 4:IC卡号 5:车牌号 6:人员卡号）</para>
        /// </summary>
        public CardModel GetMemberCardByID(string id, IDType idType)
        {
            return CardDao.GetMemberCardByID(id, idType);
        }
        #endregion

        #region 得到会员卡列表 通过condition条件查找
        /// <summary>
        /// 得到会员卡列表 (通过条件)
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡List</returns>
        public List<CardModel> GetMemberCardList(CardConditionModel condition)
        {
            return CardDao.GetMemberCardList(condition);
        }
        #endregion

        #region 得到规定时间相比具有大版本的会员卡信息列表
        ///<summary>
        ///<para>功能： 得到规定时间相比具有大版本的会员卡信息列表</para>
        ///<para>参数： syncVersion</para>
        /// </summary>
        public List<CardModel> GetMemberCardListAfter(int syncVersion)
        {
            return CardDao.GetMemberCardListAfter(syncVersion);
        }
        #endregion

        #region 取得指定会员卡数量的离开某版本的会员卡列表
        ///<summary>
        ///<para>功能： 取得指定会员卡数量的离开某版本的会员卡列表</para>
        ///<para>参数： syncVersion      卡的版本号</para>
        ///<para>参数： maxReturnCount   要返回的卡数量</para>
        /// </summary>
        public List<CardModel> GetSpecCountMemberCardListAfter(int syncVersion, int maxReturnCount)
        {
            return CardDao.GetSpecCountMemberCardListAfter(syncVersion, maxReturnCount);
        }
        #endregion

        #region 通过userNo得到卡针对停车场的状态信息
        /// <summary>
        /// 通过userNo得到卡针对停车场的状态信息
        /// </summary>
        /// <param name="userNo">用户No</param>
        /// <returns>卡在停车场的状态</returns>
        public string GetCardStatusByUserNo(string userNo)
        {
            return CardDao.GetCardStatusByUserNo(userNo);
        }
        #endregion

        #region 通过卡号得到卡针对停车场的状态信息
        /// <summary>
        /// 通过卡号得到卡针对停车场的状态信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡在停车场的状态</returns>
        public string GetCardStatus(string cardNo)
        {
            return CardDao.GetCardStatus(cardNo);
        }
        #endregion

        #region 通过ID号查找相关联的卡针对停车场的状态信息
        /// <summary>
        /// 通过ID号查找相关联的卡针对停车场的状态信息
        /// </summary>
        /// <param name="id">查询條件ID（卡号，车牌号，用户ID号(系统自动生成的一组编号)和ICCARD卡号）</param>
        /// <param name="idType">查询條件ID類型</param>
        /// <returns>卡针对停车场的状态信息</returns>
        public string GetCardStatusByID(string id, IDType idType)
        {
            return CardDao.GetCardStatusByID(id, idType);
        }
        #endregion

        #region 通过停车场ID得到优惠规则
        /// <summary>
        /// 通过停车场ID得到优惠规则
        /// </summary>
        /// <param name="type">停车场ID</param>
        /// <returns>优惠规则</returns>
        public string GetDiscountRuleDesc(string type)
        {
            // 获得优惠规则
            return Config.Get("card.discount.rule.desc");
        }
        #endregion

        #region 得到所有卡号段
        /// <summary>
        /// 得到所有卡号段
        /// </summary>
        /// <returns>所有卡号段</returns>
        public string[] GetValidCardNumNos()
        {
            return CardDao.GetValidCardNumNos();
        }
        #endregion

        #region 卡绑定的检查项目

        /// <summary>
        /// 取得卡绑定的检查项目
        /// </summary>
        /// <param name="parkCardType">卡类型</param>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡绑定的检查项目</returns>
        public ResResult GetCardBindCheckItem(ParkCardType parkCardType, string cardNo)
        {
            // Every outcome is written to this one result. Data2 carries the check item only when
            // exactly one card matches.
            ResResult res = new ResResult();

            // 卡类型为空
            if (parkCardType == ParkCardType.Undefined)
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "必须指定车卡类型";
                return res;
            }

            // 卡号为空
            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "卡号不能为空";
                return res;
            }

            // Lookup errors are caught here and become a failure result, with a log entry naming
            // the card number and type, instead of an exception reaching the caller.
            try
            {

                CardConditionModel cardCondition = new CardConditionModel();
                // ToString("D") writes the enum's numeric value, so a type whose value is 26 is
                // passed as the string "26".
                cardCondition.ParkCardTypeIDs = parkCardType.ToString("D");
                cardCondition.CardCode = cardNo;
                // 通过卡类型和卡号获取卡信息
                List<CardModel> cardList = CardDao.GetCardList(cardCondition);

                // 符合条件的卡唯一
                if (cardList != null && cardList.Count == 1)
                {
                    CardBindCheckItem cardBindCheckItem = new CardBindCheckItem();

                    // Plates are copied only when car data is attached to the card; otherwise they
                    // stay at the item's defaults.
                    if (cardList[0].CarInfo != null)
                    {
                        cardBindCheckItem.LicensePlate = cardList[0].CarInfo.LicensePlate;
                        cardBindCheckItem.LicensePlate2 = cardList[0].CarInfo.LicensePlate2;
                    }

                    // The stored numeric ParkCardTypeID is cast back to ParkCardType, the reverse
                    // of the "D" formatting above.
                    cardBindCheckItem.CardType = (ParkCardType)cardList[0].ParkCardTypeID;

                    // 取得卡认证类型并向返回类中设置
                    cardBindCheckItem.AuthType = CardBindCheckItem.GetAuthType();

                    res.Data2 = cardBindCheckItem;
                }
                else if (cardList != null && cardList.Count > 1)
                {
                    // Several matches get ErrCode 40, which is distinct from Constants.FAILURE, so
                    // a caller can tell an ambiguous number from a missing one. An empty or null
                    // list falls through to the final branch.
                    res.ErrCode = 40;
                    res.ErrMsg = "卡号不唯一";
                }
                else
                {
                    res.ErrCode = Constants.FAILURE;
                    res.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "无法获取卡绑定的检查项目";

                Logger.GetRoot().Error(string.Format("获取卡【{0},{1}】绑定的检查项目时出现错误。", cardNo, parkCardType), e);
            }

            return res;
        }
        #endregion

        #region 验证卡绑定的检查项目

        /// <summary>
        /// 验证卡绑定的检查项目
        /// </summary>
        /// <param name="parkCardType">卡类型</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="authValue">验证值</param>
        /// <returns>卡绑定的检查项目</returns>
        public ResResult ValidateCardBindCheckItem(ParkCardType parkCardType, string cardNo, string authValue)
        {
            // Argument checks come first and return before any database work, in the same order as
            // GetCardBindCheckItem.
            ResResult res = new ResResult();

            // 卡类型为空
            if (parkCardType == ParkCardType.Undefined)
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "必须指定车卡类型";
                return res;
            }

            // 卡号为空
            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "卡号不能为空";
                return res;
            }

            // When the configured auth type is None, the untouched result is returned without
            // looking up the card, so every card number passes.
            CardAuthType authType = CardBindCheckItem.GetAuthType();
            if (authType == CardAuthType.None)
            {

                // 不认证
                return res;
            }

            try
            {
                CardConditionModel cardCondition = new CardConditionModel();
                cardCondition.ParkCardTypeIDs = parkCardType.ToString("D");
                cardCondition.CardCode = cardNo;
                // 通过卡类型和卡号获取卡信息
                List<CardModel> cardList = CardDao.GetCardList(cardCondition);
                // 符合条件的卡唯一
                if (cardList != null && cardList.Count == 1)
                {
                    // Only Mobile can succeed. It compares the stored mobile with authValue by
                    // exact, case-sensitive string equality, so a number written with spaces does
                    // not match. Password, TwoDimCodeAuth and any other type set
                    // Constants.FAILURE.
                    switch (authType)
                    {
                        case CardAuthType.Mobile:

                            // 通过卡类型验证额外的待检查项目
                            if (cardList[0].UserInfo != null && cardList[0].UserInfo.Mobile.Equals(authValue))
                            {
                                // Success leaves ErrCode as the new result had it and only sets
                                // the message.
                                res.ErrMsg = "验证成功";
                            }
                            else
                            {
                                res.ErrCode = Constants.FAILURE;
                                res.ErrMsg = "手机号不匹配";
                            }

                            break;

                        case CardAuthType.Password:

                            // 动态口令验证
                            res.ErrCode = Constants.FAILURE;
                            res.ErrMsg = "未实现的验证方式";
                            break;

                        case CardAuthType.TwoDimCodeAuth:

                            // 二维码扫描验证
                            res.ErrCode = Constants.FAILURE;
                            res.ErrMsg = "未实现的验证方式";
                            break;

                        default:
                            res.ErrCode = Constants.FAILURE;
                            res.ErrMsg = "未定义的验证方式";
                            break;

                    }
                }
                else if (cardList != null && cardList.Count > 1)
                {
                    // Uses the same codes as GetCardBindCheckItem: 40 for several matches and
                    // FAILURE for none.
                    res.ErrCode = 40;
                    res.ErrMsg = "卡号不唯一";
                }
                else
                {
                    res.ErrCode = Constants.FAILURE;
                    res.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = Constants.FAILURE;
                res.ErrMsg = "无法验证卡绑定的检查项目";

                Logger.GetRoot().Error(string.Format("验证卡【{0},{1}】绑定的检查项目时出现错误。", cardNo, parkCardType), e);
            }

            return res;
        }

        #endregion

        #region 更新卡信息、车辆信息
        /// <summary>
        /// 更新卡信息、车辆信息
        /// </summary>
        /// <param name="expiryDate">截至日期</param>
        /// <param name="cardNo">卡号</param>
        /// <returns>成功或失败</returns>
        public bool UpdateParkCardInfo(DateTime expiryDate, string cardNo)
        {
            return CardDao.UpdateParkCardInfo(expiryDate, cardNo);
        }
        #endregion

        #region 更新卡会员信息上传标志
        /// <summary>
        /// 更新卡会员信息上传标志
        /// </summary>
        /// <param name="expiryDate">截至日期</param>
        /// <param name="cardNo">卡号</param>
        /// <returns>成功或失败</returns>
        public bool UpdateParkCardInfoSendFlag(DateTime expiryDate, string cardNo)
        {
            return CardDao.UpdateParkCardInfoSendFlag(expiryDate, cardNo);
        }
        #endregion

        #region 获取卡和会员信息上传集合
        /// <summary>
        /// 获取卡信息和会员信息上传集合
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <returns>卡用户信息列表</returns>
        public List<CardModel> GetUploadCarUserInfoList(ParkCardType cardType)
        {
            return CardDao.GetUploadCarUserInfoList(cardType);
        }

        /// <summary>
        /// 获取卡和会员信息上传集合，可以指定取回的数据数量
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="dataCount">数据数量</param>
        /// <returns>卡用户信息列表</returns>
        public List<CardModel> GetUploadCarUserListDataCount(ParkCardType cardType, int dataCount)
        {
            return CardDao.GetUploadCarUserListDataCount(cardType, dataCount);
        }

        /// <summary>
        /// 获取卡和会员信息上传集合，按指定数量和时间范围
        /// </summary>
        /// <param name="cardType">卡类型</param>
        /// <param name="dataCount">数据数量</param>
        /// <param name="beginDate">起始时间范围</param>
        /// <param name="endDate">结束时间范围</param>
        /// <returns>卡用户信息列表</returns>
        public List<CardModel> GetUploadCarUserHistory(ParkCardType cardType, int dataCount, DateTime beginDate, DateTime endDate)
        {
            return CardDao.GetUploadCarUserHistory(cardType, dataCount, beginDate, endDate);
        }

        /// <summary>
        /// 更新卡会员信息漏发送数据集合
        /// </summary>
        /// <param name="cardNo">卡号，为空则更新全部未更新为已更新</param>
        /// <returns>成功或失败</returns>
        public bool UpdateUploadCarUserHistory(string cardNo)
        {
            return CardDao.UpdateUploadCarUserHistory(cardNo);
        }

        /// <summary>
        /// 更新卡会员信息上传集合
        /// </summary>
        /// <param name="cardNo">卡号，为空则更新全部未更新为已更新</param>
        /// <returns>成功或失败</returns>
        public bool UpdateUploadCarUser(string cardNo)
        {
            return CardDao.UpdateUploadCarUser(cardNo);
        }
        #endregion

        #region 同步车卡基础信息
        /// <summary>
        /// 卡信息同步
        /// </summary>
        /// <param name="pcModel"></param>
        /// <returns></returns>
        public ResResult SyncCardInfo(Pub.Code.PubCodeModel pcModel)
        {
            // Declared outside the try so the catch can tell whether the target DAO was created
            // and needs a rollback. A failure while reading the source leaves it null.
            CardDao parkCardDao = null;
            try
            {
                // pubCardDao is bound to SubDBConnection and is the source side. GetCardList with
                // a null condition supplies the cards to copy.
                CardDao pubCardDao = ObjectFactory.GetDao<Card.CardDao>(pcModel.SubDBConnection);
                List<CardModel> cardList = pubCardDao.GetCardList(null);
                // An empty or null source returns code 3 before the target is opened, so the
                // target's existing cards are not deleted when there is nothing to copy.
                if (cardList == null || cardList.Count < 1)
                {
                    return new ResResult(3, string.Format("未获取到需要同步的卡信息"));
                }
                parkCardDao = ObjectFactory.GetDao<Card.CardDao>(pcModel.DBConnection);
                ((DaoBase)parkCardDao).BeginTransaction();
                // Deletion and re-insertion share one transaction. If any AddCard throws, the
                // catch rolls it back instead of committing a partly refilled table.
                parkCardDao.DeleteAllCards();
                foreach (CardModel card in cardList)
                {
                    parkCardDao.AddCard(card);
                }
                ((DaoBase)parkCardDao).CommitTransaction();
                return new ResResult(0, "卡信息同步成功");
            }
            catch (Exception ex)
            {
                if (parkCardDao != null)
                {
                    ((DaoBase)parkCardDao).RollbackTransaction();
                }
                Logger.GetRoot().Error("卡信息同步失败：", ex);
                // The full exception is logged first, then its message is returned as ErrMsg with
                // Constants.FAILURE.
                return new ResResult(Constants.FAILURE, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 保存卡（OA同步专用）
        /// </summary>
        /// <param name="model">卡信息</param>
        /// <returns>成功或失败</returns>
        public bool SaveCard(CardModel model)
        {
            return this.CardDao.SaveCard(model);
        }

        /// <summary>
        /// 保存卡信息（OA同步专用）
        /// </summary>
        /// <param name="userName">姓名</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="startDate">启用日期</param>
        /// <param name="expiryDate">截至日期</param>
        /// <param name="grantId">权限ID</param>
        /// <param name="mobile">手机号</param>
        /// <returns>成功或失败</returns>
        public bool SaveCard(string userName, string licensePlate, DateTime startDate, DateTime expiryDate, int grantId, string mobile)
        {
            // Every check below throws, and the catch turns any exception into a logged false.
            // Callers therefore see only success or failure, and the reason appears only in the
            // log.
            try
            {
                if (string.IsNullOrEmpty(userName))
                    throw new Exception("姓名为空");

                if (string.IsNullOrEmpty(licensePlate))
                    throw new Exception("车牌号为空");

                if (DateUtil.IsEmpty(startDate))
                    throw new Exception("启用时间无效");

                if (DateUtil.IsEmpty(expiryDate))
                    throw new Exception("截止时间无效");

                // grantId 0 means all grants and skips the existence check. A positive value must
                // name a grant that GrantService reports as existing, and a negative value is
                // rejected here.
                if (grantId < 0)
                    throw new Exception("权限组ID无效");

                Park.Grant.GrantService gs;
                if (grantId > 0)
                {
                    gs = ObjectFactory.GetService<Park.Grant.GrantService>();
                    if (!(gs.ExistGrant(grantId)))
                        throw new Exception(string.Format("权限组不存在【{0}】", grantId));
                }

                // Existing records are looked up in three ways: the user by name, the member card
                // by licensePlate as a LicensePlate ID, and the car by plate. Each null result is
                // replaced by a new model below.
                UserModel userInfo = this.UserDao.GetUserByName(userName);
                CardModel cardModel = this.CardDao.GetMemberCardByID(licensePlate, IDType.LicensePlate);
                Car.CarModel carModel = this.CarDao.GetCarByLicensePlate(licensePlate);

                #region 用户信息
                // A new user gets fixed placeholder identity, census and gender values and a
                // Birthday of the current time. An existing user only has CarDot and Mobile
                // overwritten.
                if (userInfo == null)
                {
                    userInfo = new UserModel();
                    userInfo.FstName = userName;
                    userInfo.Mobile = mobile;
                    userInfo.IdentityNo = "证件号";
                    userInfo.IdentityTypeID = 2;
                    userInfo.Census = "中国";
                    userInfo.Gender = 1;
                    userInfo.OperDate = DateTime.Now;
                    userInfo.Birthday = DateTime.Now;
                    userInfo.CarDot = licensePlate;
                    userInfo.Remark = "来自OA同步";
                    userInfo.Status = 1;
                }
                else
                {
                    userInfo.CarDot = licensePlate;
                    userInfo.Mobile = mobile;
                }
                #endregion

                #region 卡信息
                // A new card uses the plate as both CardID and CardCode, with fixed material,
                // type, group and status codes. CardNo is not set here, so the private SaveCard
                // draws one. A default monthly tariff ID of 0 aborts the save.
                if (cardModel == null)
                {
                    cardModel = new CardModel();
                    cardModel.CardID = licensePlate;
                    cardModel.CardCode = licensePlate;
                    cardModel.CardMaterialID = 4;
                    cardModel.ParkCardTypeID = 26;
                    cardModel.CardGroupTypeID = 4;
                    cardModel.IssueDate = DateTime.Now;
                    cardModel.Status = 3;
                    cardModel.Remark = "来自OA同步";
                    cardModel.MonthTariffID = this.CardDao.GetDefaultMonthTariffID();
                    if (cardModel.MonthTariffID == 0)
                    {
                        throw new Exception("未指定默认月卡缴费类型");
                    }
                }
                // Dates and grant settings are written on new and existing cards alike, so an
                // existing card's validity period is replaced by the supplied one.
                cardModel.StartDate = startDate;
                cardModel.ExpiryDate = expiryDate;
                // For example, grantId 0 gives GrantID 0 with AllGrant true, while grantId 7 gives
                // GrantID 7 with AllGrant false.
                if (grantId == 0)
                {
                    cardModel.GrantID = 0;
                    cardModel.AllGrant = true;
                }
                else
                {
                    cardModel.GrantID = grantId;
                    cardModel.AllGrant = false;
                }
                #endregion

                #region 车辆信息
                // An existing car is passed on as loaded. The private SaveCard relinks it by plate
                // if it points to another card number.
                if (carModel == null)
                {
                    carModel = new Car.CarModel();
                    carModel.LicensePlate = licensePlate;
                    carModel.Description = "来自OA同步";
                }
                #endregion

                return this.SaveCard(userInfo, cardModel, carModel);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("增加/更新卡信息、用户信息时出现错误：", ex);
                return false;
            }
        }

        /// <summary>
        /// 保存卡信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="cardInfo">卡信息</param>
        /// <param name="carInfo">车辆信息</param>
        /// <returns>成功或失败</returns>
        private bool SaveCard(UserModel userInfo, CardModel cardInfo, Car.CarModel carInfo)
        {
            // Transactions are opened on the user, card and car DAOs in that order and committed
            // in the same order. Any exception rolls back all three and returns false after
            // logging.
            try
            {
                ((DaoBase)this.UserDao).BeginTransaction();
                ((DaoBase)this.CardDao).BeginTransaction();
                ((DaoBase)this.CarDao).BeginTransaction();

                #region 用户信息
                // An empty UserNo marks a user not yet stored. It gets a fresh number from
                // GetNewUserNo and identical create and update times; otherwise only UpdateDate is
                // refreshed before the update.
                if (string.IsNullOrEmpty(userInfo.UserNo))
                {
                    userInfo.UserNo = this.UserDao.GetNewUserNo();
                    userInfo.CreateDate = DateTime.Now;
                    userInfo.UpdateDate = userInfo.CreateDate;
                    this.UserDao.InsertUserInfo(userInfo);
                }
                else
                {
                    userInfo.UpdateDate = DateTime.Now;
                    this.UserDao.UpdateUserInfo(userInfo);
                }
                #endregion

                #region 卡信息
                if (string.IsNullOrEmpty(cardInfo.CardNo))
                {
                    // The user number is stamped on the card after this, so the card refers to the
                    // user just saved. That link is why users are written before cards.
                    cardInfo.CardNo = this.PubCardDao.GetNewCardNo();
                }
                cardInfo.UserNo = userInfo.UserNo;
                this.CardDao.AddCard(cardInfo);
                #endregion

                #region 车牌信息
                // CarId 0 marks a car not yet stored, and it is inserted already linked to this
                // card. A stored car is relinked by plate only when its CardNo differs, for
                // example when a car recorded on card A is now saved with card B.
                if (carInfo.CarId == 0)
                {
                    carInfo.CardNo = cardInfo.CardNo;
                    carInfo.CreateDate = DateTime.Now;
                    carInfo.UpdateDate = carInfo.CreateDate;
                    this.CarDao.AddCar(carInfo);
                }
                else if (!cardInfo.CardNo.Equals(carInfo.CardNo))
                {
                    this.CarDao.UpdateCardNo(carInfo.LicensePlate, cardInfo.CardNo);
                }
                #endregion

                ((DaoBase)this.UserDao).CommitTransaction();
                ((DaoBase)this.CardDao).CommitTransaction();
                ((DaoBase)this.CarDao).CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                ((DaoBase)this.UserDao).RollbackTransaction();
                ((DaoBase)this.CardDao).RollbackTransaction();
                ((DaoBase)this.CarDao).RollbackTransaction();
                Logger.GetRoot().Error("增加/更新卡信息、用户信息时出现错误：", ex);
                return false;
            }
        }
    }
}
