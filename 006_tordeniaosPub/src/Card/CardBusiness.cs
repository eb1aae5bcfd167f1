/*
 * Exposes card lookups and card-binding checks on top of a CardDao that is created on first use
 * and then shared by every method. The plain lookups hand the DAO's result straight back to the
 * caller. The other methods wrap their DAO call in a ResResult, so the caller receives an error
 * code and message instead of an exception. The two check-item methods first look the card up by
 * card code and branch on how many rows match. The authentication type they apply comes from
 * CardBindCheckItem.GetAuthType(), not from the card itself.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Card
{
    public class CardBusiness : CardService
    {
        #region 成员变量

        /// <summary>
        /// 卡Dao
        /// </summary>
        private CardDao _cardDao;
        /// <summary>
        /// Created through ObjectFactory on the first read and then reused, so every method in this
        /// class works through the same DAO instance.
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

        #endregion

        /// <summary>
        /// 查询卡信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡信息</returns>
        public CardModel GetCard(string cardNo)
        {
            // Returns whatever the DAO returns, including null, with no argument check or
            // try/catch, so DAO exceptions reach the caller; the ResResult methods below catch
            // theirs instead.
            return CardDao.GetCard(cardNo);
        }

        /// <summary>
        /// 根据第三方系统的人员ID查询卡信息
        /// </summary>
        /// <param name="userNo">人员ID（会员代码）</param>
        /// <returns>卡信息</returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            return CardDao.GetCardByUserNo(userNo);
        }

        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡列表</returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            return CardDao.GetCardList(condition);
        }


        #region 卡通道控制器绑定检查项目相关

        /// <summary>
        /// 获取卡绑定的检查项目
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡检查项目结果</returns>
        public ResResult GetCardBindCheckItem(string cardNo)
        {
            // One result object is built up front and every exit path returns it, filled in only
            // by the branch that applies.
            ResResult res = new ResResult();
            //判断参数
            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = 1;
                res.ErrMsg = "卡号不能为空";
                return res;
            }
            //获取卡
            try
            {
                CardConditionModel condModel = new CardConditionModel();
                condModel.CardCode = cardNo;
                // Uses the list query filtered by CardCode rather than GetCard, so the number of
                // matching rows can be checked for duplicates.
                List<CardModel> cardList = CardDao.GetCardList(condModel);
                if (cardList != null && cardList.Count == 1)
                {
                    //根据参数配置决定根据什么绑定进行检查。
                    CardBindCheckItem authModel = new CardBindCheckItem();
                    // The auth type comes from the static GetAuthType(), not from the card that
                    // was found, so every valid card gets the same check type. None of the card's
                    // data is placed in the result.
                    authModel.AuthType = CardBindCheckItem.GetAuthType();
                    res.Data2 = authModel;
                }
                else if (cardList != null && cardList.Count > 1)
                {
                    // Duplicate card numbers get code 40, which lets a caller tell them apart from
                    // the code 1 used for the other failures here.
                    res.ErrCode = 40;
                    res.ErrMsg = "卡号不唯一";
                }
                else
                {
                    // A null list and an empty list both end up here and are reported as a card
                    // that does not exist.
                    res.ErrCode = 1;
                    res.ErrMsg = "卡号不存在";
                }
            }
            catch (Exception ex)//获取卡失败。
            {
                res.ErrCode = 1;
                res.ErrMsg = "无法获取卡绑定的检查项目";
                // Exception details go only to the log; the caller gets a generic message with
                // code 1.
                Logger.GetRoot().Error(string.Format("获取通道卡【{0}】绑定的检查项目时出现错误。", cardNo), ex);
            }
            return res;
        }

        /// <summary>
        /// 验证卡绑定的检查项目
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="authValue">验证值：如通过手机号验证的手机号码值</param>
        /// <returns></returns>
        public ResResult ValidateCardBindCheckItem(string cardNo, string authValue)
        {
            ResResult res = new ResResult();
            //判断参数
            if (string.IsNullOrEmpty(cardNo))
            {
                res.ErrCode = 1;
                res.ErrMsg = "卡号不能为空";
                return res;
            }
            //判读是否需要验证
            CardAuthType authType = CardBindCheckItem.GetAuthType();
            // Returns before any database lookup, so when no check is configured even an unknown
            // card number passes with an untouched result.
            if (authType == CardAuthType.None)
            {
                return res;
            }

            //获取卡
            try
            {
                CardConditionModel condModel = new CardConditionModel();
                condModel.CardCode = cardNo;
                List<CardModel> cardList = CardDao.GetCardList(condModel);
                if (cardList != null && cardList.Count == 1)
                {
                    switch (authType)
                    {
                        case CardAuthType.CardBindMobileAuth:
                            // The card's mobile is compared to authValue with string.Equals, which
                            // is exact and case-sensitive. For example, a stored mobile "123" with
                            // authValue "123" succeeds, while authValue "123 " fails. A card with
                            // no UserInfo fails.
                            if (cardList[0].UserInfo != null && cardList[0].UserInfo.Mobile.Equals(authValue))
                            {
                                res.ErrMsg = "验证成功";
                            }
                            else
                            {
                                res.ErrCode = 1;
                                res.ErrMsg = "手机号不匹配";
                            }
                            break;
                        // Both of these configured types are rejected outright, so any card fails
                        // validation while either one is active.
                        case CardAuthType.CardBindIdCode:
                        case CardAuthType.CardBindName:
                            res.ErrCode = 1;
                            res.ErrMsg = "未实现的验证方式";
                            break;
                        // Any other enum value that reaches here is rejected as undefined.
                        default:
                            res.ErrCode = 1;
                            res.ErrMsg = "未定义的验证方式";
                            break;
                    }
                }
                else if (cardList != null && cardList.Count > 1)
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
            catch (Exception ex)//获取卡失败。
            {
                res.ErrCode = 1;
                res.ErrMsg = "无法验证卡绑定的检查项目";
                Logger.GetRoot().Error(string.Format("验证通道卡【{0}】绑定的检查项目时出现错误。", cardNo), ex);
            }
            return res;
        }

        #endregion


        #region 更新卡信息
        /// <summary>
        /// 更新卡信息的上传状态
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="uploadStatus">1-成功,-1-失败</param>
        /// <returns>0-成功</returns>
        public ResResult UpdateCardInfoUploadStatus(string cardNo, int uploadStatus)
        {
            ResResult res = new ResResult();
            try
            {
                // There is no argument check here; cardNo and uploadStatus go to the DAO exactly
                // as passed in.
                CardDao.UpdateCardInfoUploadStatus(cardNo, uploadStatus);
            }
            catch (Exception ex)//更新失败。
            {
                res.ErrCode = 1;
                // Unlike the check-item methods, this puts the raw exception message into ErrMsg
                // for the caller.
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("更新卡信息的上传状态时出现错误"), ex);
            }
            return res;
        }
        #endregion

        #region 根据第三方系统的人员ID失效与该人员关联的卡
        /// <summary>
        /// 根据第三方系统的人员ID失效与该人员关联的卡
        /// </summary>
        /// <param name="personCode">第三方系统的人员ID（会员代码）</param>
        /// <returns>0-成功</returns>
        public ResResult InvalidateCardInfoByPersonCode(string personCode)
        {
            ResResult res = new ResResult();
            try
            {
                // personCode is passed through unchecked, and any DAO exception is turned into
                // code 1 with its message.
                CardDao.InvalidateCardInfoByPersonCode(personCode);
            }
            catch (Exception ex)//更新失败。
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("根据第三方系统的人员ID失效与该人员关联的卡时出现错误"), ex);
            }
            return res;
        }
        #endregion

        #region 注销卡通道卡
        /// <summary>
        /// 注销卡通道卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>0-成功</returns>
        public ResResult LogoutCard(string cardNo)
        {
            ResResult res = new ResResult();
            try
            {
                // cardNo is passed through unchecked, and any DAO exception is turned into code 1
                // with its message.
                CardDao.LogoutCard(cardNo);
            }
            catch (Exception ex)//更新失败。
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("注销卡出现错误"), ex);
            }
            return res;
        }
        #endregion
    }
}
