/*
 * Records merchant discounts against a vehicle's current parking stay and keeps the merchant's
 * prepaid discount balance in step. The stay is found through CardDao and CarInDao, either by card
 * short code or by license plate. The private Discount method then builds one toll record and
 * inserts it once for each comma-separated discount ID, all inside a transaction opened on
 * TollDataDao, deducting the amount or time balance before each insert. The remaining public
 * methods pass straight to TollDataDao, log any failure, and rethrow it wrapped in a new
 * Exception. All five DAOs are created lazily from ObjectFactory on first use.
 */
using System;
using tordenia.os.Util;
using System.Collections.Generic;
using tordenia.os.Park.TollData;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Park.DiscountSet;
using tordenia.os.Park.BusinessSet;

namespace tordenia.os.Park.TollData
{
    public class TollDataBusiness : TollDataService
    {

        private TollDataDao _tollDataDao;
        private TollDataDao TollDataDao
        {
            get
            {
                if (_tollDataDao == null)
                {
                    _tollDataDao = ObjectFactory.GetDao<TollDataDao>();
                }
                return _tollDataDao;
            }
        }

        private CardDao _cardDao;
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
        private CarInDao _carInDao;
        private CarInDao CarInDao
        {
            get
            {
                if (_carInDao == null)
                {
                    _carInDao = ObjectFactory.GetDao<CarInDao>();
                }
                return _carInDao;
            }
        }

        private BusinessSetDao _businessSetDao;
        private BusinessSetDao BusinessSetDao
        {
            get
            {
                if (_businessSetDao == null)
                {
                    _businessSetDao = ObjectFactory.GetDao<BusinessSetDao>();
                }
                return _businessSetDao;
            }
        }
        private DiscountSetDao _discountSetDao;
        private DiscountSetDao DiscountSetDao
        {
            get
            {
                if (_discountSetDao == null)
                {
                    _discountSetDao = ObjectFactory.GetDao<DiscountSetDao>();
                }
                return _discountSetDao;
            }
        }

        /// <summary>
        /// Returns -998 when no card matches the short code and -999 when the card has no current
        /// car-in. Otherwise it returns the summed insert results. Only cards with CardMaterialID 4
        /// pass their CardNo on as the license plate; other cards pass null.
        /// </summary>
        public int DiscountByCardID(string userID, int tollDevID, string cardID, string discountID)
        {
            CardModel card = CardDao.GetCardByShortCardCode(cardID);
            if (card == null)
            {
                return -998;
            }

            CarInModel carIn = CarInDao.GetCurrCarInByCardNo(card.CardNo);
            if (carIn == null)
            {
                return -999;
            }

            return Discount(userID, tollDevID, card.CardID, card.CardNo, discountID, card.CardMaterialID == 4 ? card.CardNo : null, carIn.SeqNo);
        }

        /// <summary>
        /// Returns -999 when the plate has no current car-in. If the stay's card number matches no
        /// card, the plate is used as both card ID and card number, so the record still carries an
        /// identifier.
        /// </summary>
        public int DiscountByLicensePlate(string userID, int tollDevID, string licensePlate, string discountID)
        {
            CarInModel carIn = CarInDao.GetCurrCarInByLicensePlate(licensePlate);
            if (carIn == null)
            {
                return -999;
            }

            CardModel card = CardDao.GetCard(carIn.CardNo);
            return Discount(userID, tollDevID, card == null ? licensePlate : card.CardID, card == null ? licensePlate : card.CardNo, discountID, licensePlate, carIn.SeqNo);
        }

        /// <summary>
        /// Inserts a single record directly, with no balance check and no transaction. A failure is
        /// logged and rethrown with the original exception kept as InnerException.
        /// </summary>
        public int InsertTollData(TollDataModel tollData)
        {
            try
            {
                return this.TollDataDao.InsertTollData(tollData);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("添加优惠记录时出现错误。"), ex);
                throw new Exception(string.Format("添加优惠记录时出现错误。"), ex);
            }
        }

        public int DeleteTollDataByBarCode(string barcode)
        {
            try
            {
                return this.TollDataDao.DeleteTollDataByBarCode(barcode);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("根据条码【{0}】删除优惠记录时出现错误。", barcode), ex);
                throw new Exception(string.Format("根据条码【{0}】删除优惠记录时出现错误。", barcode), ex);
            }
        }

        public int DeleteTollDataByCardId(string cardId)
        {
            try
            {
                return this.TollDataDao.DeleteTollDataByCardId(cardId);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("根据卡原始编号【{0}】删除优惠记录时出现错误。", cardId), ex);
                throw new Exception(string.Format("根据卡原始编号【{0}】删除优惠记录时出现错误。", cardId), ex);
            }
        }

        public List<TollDataModel> GetTollDataList(string userID)
        {
            try
            {
                return this.TollDataDao.GetTollDataList(userID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取优惠记录列表{0}时出现错误。", userID), ex);
                throw new Exception(string.Format("获取优惠记录列表{0}时出现错误。", userID), ex);
            }
        }

        public TollDataModel GetTollDataByBarCode(string barcode)
        {
            try
            {
                return this.TollDataDao.GetTollDataByBarCode(barcode);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("根据条码【{0}】获取优惠记录时出现错误。", barcode), ex);
                throw new Exception(string.Format("根据条码【{0}】获取优惠记录时出现错误。", barcode), ex);
            }
        }

        /// <summary>
        /// userID must be numeric, because Int32.Parse throws otherwise before anything is written.
        /// A positive business ID must match an existing business set, or the call fails before the
        /// transaction starts. A business ID of zero or below skips the merchant lookup and every
        /// balance check.
        /// </summary>
        private int Discount(string userID, int tollDevID, string cardID, string cardNo, string discountID, string licensePlate = null, long cardInId = 0)
        {
            TollDataModel tollData = new TollDataModel();
            tollData.CardInId = cardInId;
            tollData.CardID = cardID;
            tollData.CardNo = cardNo;
            tollData.BusinessID = Int32.Parse(userID);
            tollData.TollDevID = tollDevID;
            tollData.RecordType = 1;
            tollData.TollDateTime = DateTime.Now;
            tollData.LicensePlate = licensePlate;

            // Empty entries are dropped: "3,,5" yields two records, with DiscountID 3 and 5. An
            // empty string yields no records and the method returns 0, while a null discountID
            // throws here.
            string[] discountIDs = discountID.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            int result = 0;
            BusinessSetModel businessSet = null;
            if (tollData.BusinessID > 0)
            {
                businessSet = BusinessSetDao.GetBusinessSet(tollData.BusinessID);
                if (businessSet == null)
                {
                    throw new Exception(string.Format("商家【{0}】不存在", userID));
                }
            }

            ((DaoBase)this.TollDataDao).BeginTransaction();
            try
            {

                // The same tollData object is reused for every insert with only DiscountID
                // changed, so all records share the card, device, time and stay.
                foreach (string eachDiscount in discountIDs)
                {
                    tollData.DiscountID = Int32.Parse(eachDiscount);
                    UpdateDiscountBalance(businessSet, tollData.DiscountID);
                    result += this.TollDataDao.InsertTollData(tollData);
                }

                ((DaoBase)this.TollDataDao).CommitTransaction();
            }
            catch (Exception ex)
            {
                ((DaoBase)this.TollDataDao).RollbackTransaction();
                // A failed balance update or insert rolls back the TollDataDao transaction before
                // the exception propagates. This undoes the earlier inserts made in the loop.
                throw ex;
            }
            // Sum of the InsertTollData return values across all discount IDs.
            return result;
        }

        /// <summary>
        /// Applies only when a business set exists and NeedPurchaseDiscount is true. A missing
        /// discount definition throws, which rolls back the caller's transaction. PresentType 1
        /// draws on the amount balance and 2 on the time balance; any other type changes nothing.
        /// </summary>
        private void UpdateDiscountBalance(BusinessSetModel businessSet, int discountID)
        {
            if ((businessSet == null) || (!businessSet.NeedPurchaseDiscount))
            {
                return;
            }

            DiscountSetModel discountSet = DiscountSetDao.GetDiscountSet(businessSet.BusinessID, discountID);
            if (discountSet == null)
            {
                throw new Exception(string.Format("优惠类型【{0}】不存在", discountID));
            }

            int result;
            if (discountSet.PresentType == 1) // 赠送金额
            {
                // The in-memory balance is reduced first, so several discounts in one call add up.
                // With a balance of 10 and two discounts of rate 6, the first leaves 4 and the
                // second reaches -2 and throws. DiscountRate is cast to int before it is
                // subtracted.
                businessSet.DiscountAmountBalance -= (int)discountSet.DiscountRate;
                if (businessSet.DiscountAmountBalance < 0)
                {
                    throw new Exception("赠送金额余额不足");
                }
                // The stored balance is then changed by a negative delta, and a result of 0 or
                // less is treated as an insufficient balance.
                result = BusinessSetDao.AddDiscountAmount(businessSet.BusinessID, -(int)discountSet.DiscountRate);
                if (result <= 0)
                {
                    throw new Exception("赠送金额余额不足");
                }
            }
            else if (discountSet.PresentType == 2)  // 赠送时间
            {
                // Follows the same check-then-update sequence as the amount case, applied to
                // DiscountTimeBalance through AddDiscountTime.
                businessSet.DiscountTimeBalance -= (int)discountSet.DiscountRate;
                if (businessSet.DiscountTimeBalance < 0)
                {
                    throw new Exception("赠送时间余额不足");
                }
                result = BusinessSetDao.AddDiscountTime(businessSet.BusinessID, -(int)discountSet.DiscountRate);
                if (result <= 0)
                {
                    throw new Exception("赠送时间余额不足");
                }
            }
        }
    }
}
