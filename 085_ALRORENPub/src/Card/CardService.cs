/*
 * Wraps card lookups and changes behind one service object that hands each call to a card DAO
 * built over the DbContext supplied at construction. Most methods pass their arguments straight
 * through and return the DAO's result unchanged. AddCardInfo, UpdateCardInfo and DeleteCard
 * combine several DAO calls: they write the main card row, then the optional parking, access or
 * elevator sub-records, each stamped with the parent's CardNo, and return the summed counts. The
 * DAO is created on first use and shared by every later call on the same instance, so all of them
 * run against that one DbContext.
 */
using System.Collections.Generic;
using TordeNia.Common.Data;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// 一卡通相关服务
    /// </summary>
    public class CardService : ICardService
    {
        /// <summary>
        /// Context given to the constructor; it is handed to the DAO factory when the DAO is first
        /// needed and is never replaced.
        /// </summary>
        private DbContext _db;
        /// <summary>
        /// Cached card DAO, despite its name; it stays null until the CardDao property first runs.
        /// </summary>
        private CardDao _userDao;

        protected DbContext Db
        {
            get { return _db; }
        }

        /// <summary>
        /// Creates the DAO from Db on first access and returns the same instance afterwards, so
        /// every service method works through one DAO bound to one context.
        /// </summary>
        private CardDao CardDao
        {
            get
            {
                // Only the first access builds the DAO; later accesses skip PubFactory entirely.
                if (_userDao == null)
                {
                    _userDao = PubFactory.GetDao<CardDao>(Db);
                }
                return _userDao;
            }
        }

        /// <summary>
        /// 车场使用的数据库实体构造
        /// </summary>
        /// <param name="db"></param>
        public CardService(DbContext db)
        {
            // No DAO is built here; construction only stores the context, so an unused service
            // never touches PubFactory.
            _db = db;
        }

        /// <summary>
        /// 检查是否存在该卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public bool Exists(string cardNo)
        {
            // The pass-through methods below add no checks of their own; null, empty or unknown
            // arguments behave as the matching CardDao method decides.
            return CardDao.Exists(cardNo);
        }

        /// <summary>
        /// 检查是否存在该卡ID
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ExistsCardID(string cardID)
        {
            return CardDao.ExistsCardID(cardID);
        }

        /// <summary>
        /// 检查是否存在该卡物理ID
        /// </summary>
        /// <param name="numNo"></param>
        /// <returns></returns>
        public bool ExistsNumNo(string numNo)
        {
            return CardDao.ExistsNumNo(numNo);
        }

        public bool ExistsTariffID(int tariffID)
        {
            return CardDao.ExistsTariffID(tariffID);
        }

        public bool ExistsParkingArea(string parkingArea)
        {
            return CardDao.ExistsParkingArea(parkingArea);
        }

        public bool ExistsStoredLtdCarTypeID(int chargeCarType)
        {
            return CardDao.ExistsStoredLtdCarTypeID(chargeCarType);
        }

        public bool ExistsTimeLtdCarTypeID(int chargeCarType)
        {
            return CardDao.ExistsTimeLtdCarTypeID(chargeCarType);
        }

        public bool ExistsDiscountSet(int discountSetID)
        {
            return CardDao.ExistsDiscountSet(discountSetID);
        }

        public bool ExistsDiscountSet(int businessID, int discountID)
        {
            return CardDao.ExistsDiscountSet(businessID, discountID);
        }

        /// <summary>
        /// 读取卡信息
        /// </summary>
        /// <param name="numNo"></param>
        /// <returns></returns>
        public CardModel GetCardInfoByNumNo(string numNo)
        {
            return CardDao.GetCardInfoByNumNo(numNo);
        }

        /// <summary>
        /// 根据车牌号查询卡信息
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CardModel GetCardInfoByLicensePlate(string licensePlate)
        {
            return CardDao.GetCardInfoByLicensePlate(licensePlate);
        }

        /// <summary>
        /// 读取卡信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public List<CardModel> GetCardInfosByUserNo(string userNo)
        {
            return CardDao.GetCardInfosByUserNo(userNo);
        }

        /// <summary>
        /// 获取指定过期时间内需要入二维码库的月卡
        /// </summary>
        /// <param name="validDays">用户使用月卡系统时的过期月卡天数标准</param>
        /// <returns></returns>
        public List<CardModel> GetQrcodeCardInfos(int validDays)
        {
            return CardDao.GetQrcodeCardInfos(validDays);
        }

        /// <summary>
        /// 获取已经过期且状态依然为正常状态的卡信息
        /// </summary>
        /// <returns></returns>
        public List<CardModel> GetExpireParkCardInfos()
        {
            return CardDao.GetExpireParkCardInfos();
        }

        /// <summary>
        /// 读取停车卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public ParkCardModel GetParkCardInfo(string cardNo)
        {
            return CardDao.GetParkCardInfo(cardNo);
        }

        /// <summary>
        /// 读取门禁信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public AcssCardModel GetAcssCardInfo(string cardNo)
        {
            return CardDao.GetAcssCardInfo(cardNo);
        }

        /// <summary>
        /// 读取消费卡信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public ElevCardModel GetElevCardInfo(string cardNo)
        {
            return CardDao.GetElevCardInfo(cardNo);
        }

        /// <summary>
        /// 读取最大卡
        /// </summary>
        /// <returns></returns>
        public string GetMaxCardNo()
        {
            return CardDao.GetMaxCardNo();
        }

        /// <summary>
        /// 产生卡号
        /// </summary>
        /// <returns></returns>
        public string GetNewCardNo()
        {
            return CardDao.GetNewCardNo();
        }

        public string  GetMonthTariffName(int monthTariffID)
        {
            return CardDao.GetMonthTariffName(monthTariffID);
        }

        public bool ExistsTariffByCartypeId(short carTypeId)
        {
            return CardDao.ExistsTariffByCartypeId(carTypeId);
        }

        public int AddTariffId(string tariffName, short carTypeId)
        {
            return CardDao.AddTariffId(tariffName,carTypeId);
        }
        
        public short GetTariffIdByCarTypeId(short carTypeId)
        {
            return CardDao.GetTariffIdByCarTypeId(carTypeId);
        }

        /// <summary>
        /// 读取缺省月卡收费标准ID
        /// </summary>
        /// <returns></returns>
        public int GetDefaultMonthTariffID()
        {
            return CardDao.GetDefaultMonthTariffID();
        }

        /// <summary>
        /// 停车车场优惠名称
        /// </summary>
        /// <param name="grantID"></param>
        /// <returns></returns>
        public string GetParkGrantName(int grantID)
        {
            return CardDao.GetParkGrantName(grantID);
        }

        /// <summary>
        /// 门禁车场优惠名称
        /// </summary>
        /// <param name="grantID"></param>
        /// <returns></returns>
        public string GetAcssGrantName(int grantID)
        {
            return CardDao.GetAcssGrantName(grantID);
        }

        /// <summary>
        /// 读取车位组已经使用的数量
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public int GetUsedBerthNum(int groupID)
        {
            return CardDao.GetUsedBerthNum(groupID);
        }

        /// <summary>
        /// 杭州IDE卡车场：绑定用户信息与车辆信息(入关时)
        /// </summary>
        /// <returns></returns>
        public int BindUser(string userNo, string licensePlate)
        {
            return CardDao.BindUser(userNo, licensePlate);
        }

        public int AddCardInfo(CardModel cardInfo)
        {
            int rowsAffected = 0;
            // Overwrites whatever Status the caller set with 3 before the row is written, so every
            // card created here starts in that status.
            cardInfo.Status = 3;
            // The main card row is written first; the sub-records that follow take the CardNo
            // found on cardInfo after this call returns.
            rowsAffected += CardDao.AddCardInfo(cardInfo);
            if (cardInfo.ParkCardInfo != null)
            {
                // Copies the parent's card number onto the parking record so both rows share one
                // key, whatever CardNo the sub-model held before.
                cardInfo.ParkCardInfo.CardNo = cardInfo.CardNo;
                rowsAffected += CardDao.AddParkCardInfo(cardInfo.ParkCardInfo);
            }
            if (cardInfo.AcssCardInfo != null)
            {
                cardInfo.AcssCardInfo.CardNo = cardInfo.CardNo;
                // Access and elevator records follow the same pattern; each is written only when
                // its model is present.
                rowsAffected += CardDao.AddAcssCardInfo(cardInfo.AcssCardInfo);
            }
            if (cardInfo.ElevCardInfo != null)
            {
                cardInfo.ElevCardInfo.CardNo = cardInfo.CardNo;
                rowsAffected += CardDao.AddElevCardInfo(cardInfo.ElevCardInfo);
            }
            // Sum of the counts from every insert made. For example, a card with parking and
            // access models but no elevator model gives 1 + 1 + 1 = 3 if each insert reports one
            // row.
            return rowsAffected;
        }

        public int AddParkCardInfo(ParkCardModel parkCardInfo)
        {
            return CardDao.AddParkCardInfo(parkCardInfo);
        }

        public int AddAcssCardInfo(AcssCardModel acssCardInfo)
        {
            return CardDao.AddAcssCardInfo(acssCardInfo);
        }

        public int AddElevCardInfo(ElevCardModel elevCardInfo)
        {
            return CardDao.AddElevCardInfo(elevCardInfo);
        }

        /// <summary>
        /// Updates the main row and then only the parking and access sub-records; ElevCardInfo is
        /// not written here, so elevator changes need UpdateElevCardInfo.
        /// </summary>
        public int UpdateCardInfo(CardModel cardInfo)
        {
            int rowsAffected = 0;
            rowsAffected += CardDao.UpdateCardInfo(cardInfo);
            if (cardInfo.ParkCardInfo != null)
            {
                // Re-stamps the sub-record with the parent's CardNo, so the update targets the
                // same card even if the sub-model carried a different number.
                cardInfo.ParkCardInfo.CardNo = cardInfo.CardNo;
                rowsAffected += CardDao.UpdateParkCardInfo(cardInfo.ParkCardInfo);
            }
            if (cardInfo.AcssCardInfo != null)
            {
                cardInfo.AcssCardInfo.CardNo = cardInfo.CardNo;
                rowsAffected += CardDao.UpdateAcssCardInfo(cardInfo.AcssCardInfo);
            }
            // Sum of the counts from the main update and whichever sub-record updates ran.
            return rowsAffected;
        }

        public int UpdateParkCardInfo(ParkCardModel parkCardInfo)
        {
            return CardDao.UpdateParkCardInfo(parkCardInfo);
        }

        public int UpdateAcssCardInfo(AcssCardModel acssCardInfo)
        {
            return CardDao.UpdateAcssCardInfo(acssCardInfo);
        }

        public int UpdateElevCardInfo(ElevCardModel elevCardInfo)
        {
            return CardDao.UpdateElevCardInfo(elevCardInfo);
        }

        public int UpdateLicensePlate(string cardNo, string newLicensePlate)
        {
            return CardDao.UpdateLicensePlate(cardNo, newLicensePlate);
        }

        public int CancelCard(string cardNo)
        {
            // Same as the two-argument overload with a null reason.
            return CardDao.CancelCard(cardNo, null);
        }

        public int CancelCard(string cardNo, string reason)
        {
            return CardDao.CancelCard(cardNo, reason);
        }

        /// <summary>
        /// Deletes the main card row, then the parking row only when ParkCardInfo is set; access
        /// and elevator records are not removed by this method.
        /// </summary>
        public int DeleteCard(CardModel cardInfo)
        {
            int rowsAffected = 0;
            rowsAffected += CardDao.DeleteCard(cardInfo);
            if (cardInfo.ParkCardInfo != null)
            {
                // The parking row is deleted by the parent's card number, which is copied onto the
                // sub-model first.
                cardInfo.ParkCardInfo.CardNo = cardInfo.CardNo;
                rowsAffected += CardDao.DeleteParkCard(cardInfo.ParkCardInfo.CardNo);
            }
            // Sum of the counts from the card delete and the optional parking delete.
            return rowsAffected;
        }

        public int DeleteParkCard(string cardNo)
        {
            return CardDao.DeleteParkCard(cardNo);
        }

        public string GetCardNoByLicenseplate(string licenseplate)
        {
            return CardDao.GetCardNoByLicenseplate(licenseplate);
        }
        public string GetCardNoByUserNo(string userNo)
        {
            return CardDao.GetCardNoByUserNo(userNo);
        }

        public short GetCardStatus(string cardNo)
        {
            return CardDao.GetCardStatus(cardNo);
        }

        /// <summary>
        /// Returns a bool rather than a number; its meaning is whatever the DAO's
        /// GetCardCountByUserNo decides.
        /// </summary>
        public bool GetCardCountByUserNo(string userno)
        {
            return CardDao.GetCardCountByUserNo(userno);
        }

        public string GetCardNoByFstName(string userNo)
        {
            return CardDao.GetCardNoByFstName(userNo);
        }

        public bool ExistsGroupName(string groupName)
        {
            return CardDao.ExistsGroupName(groupName);
        }

        /// <summary>
        /// Both the group id and the model are handed over, so the row chosen is set by groupId,
        /// not by any id inside userGroupM.
        /// </summary>
        public int UpdateByGroupId(int groupId, ParkUserGroupMModel userGroupM)
        {
            return CardDao.UpdateByGroupId(groupId, userGroupM);
        }

        public bool ExistsGroupId(int groupId)
        {
            return CardDao.ExistsGroupId(groupId);
        }


        public int AddUserGroupM(ParkUserGroupMModel parkUserGroupM)
        {

            return CardDao.AddUserGroupM(parkUserGroupM);
        }

        public short GetGroupId(string groupName)
        {
            return CardDao.GetGroupId(groupName);
        }

        public ParkUserGroupMModel GetUserGroupModel(int groupId)
        {
            return CardDao.GetUserGroupModel(groupId);
        }

        public int DeleteUserGroupM(int groupId)
        {
            return CardDao.DeleteUserGroupM(groupId);
        }


        /// <summary>
        /// Sets both the group and the group type for one card in a single DAO call.
        /// </summary>
        public int UpdateUserGroupId(string cardNo, int groupId, int groupTypeId)
        {
            return CardDao.UpdateUserGroupId(cardNo, groupId, groupTypeId);
        }

        public short GetCardGroupType(string cardNo)
        {
            return CardDao.GetCardGroupType(cardNo);
        }

        public bool IsUserGroupId(int groupId)
        {
            return CardDao.IsUserGroupId(groupId);
        }

        /// <summary>
        /// The six string bounds go to the DAO unchanged; no parsing or range check is made here.
        /// </summary>
        public List<BrarivexIoRecordModel> GetBrarivexIoRecordModels(string start, string end,string amFirst, string amLast,string pmFirst, string pmLast)
        {
            return CardDao.GetBrarivexIoRecordModels(start, end, amFirst, amLast,pmFirst, pmLast);
        }

        public int UpdateBrarivexIoRecordModel(long autoId)
        {
            return CardDao.UpdateBrarivexIoRecordModel(autoId);
        }

        /// <summary>
        /// Takes the same six bounds as GetBrarivexIoRecordModels but returns a list of strings
        /// from the DAO.
        /// </summary>
        public List<string> GetUser(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast)
        {
            return CardDao.GetUser(start,end, amFirst, amLast,pmFirst,pmLast);
        }


        public int UpdateIoRecordByFstname(string fstName)
        {
            return CardDao.UpdateIoRecordByFstname(fstName);
        }

        /// <summary>
        /// Passes the four time strings in order: morning first, morning last, afternoon first,
        /// afternoon last.
        /// </summary>
        public int InsertAcssIorecord(string fstName, string amFirstTime, string amLastTime, string pmFirstTime, string pmLastTime)
        {
            return CardDao.InsertAcssIorecord(fstName,amFirstTime,amLastTime,pmFirstTime,pmLastTime);
        }

        /// <summary>
        /// Answers whether the given id belongs to a charge card, as CardDao.IsChargeCard decides.
        /// </summary>
        public bool IsChargeCard(string id)
        {
            return CardDao.IsChargeCard(id);
        }
    }
}
