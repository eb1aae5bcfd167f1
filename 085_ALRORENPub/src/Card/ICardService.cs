/*
 * Declares the card contract: existence checks on cards, tariffs, parking areas and discount sets,
 * plus lookups that return CardModel and its park, Acss and Elev variants. It also covers
 * card-number getters, add, update and cancel writes that return int, user-group maintenance, and
 * queries over Brarivex IO records. The interface holds no state and fixes no call order; both
 * rest with the implementing class.
 */
using System;
using System.Collections.Generic;

using TordeNia;


namespace ALROREN.Pub.Card
{
    public interface ICardService
    {
        bool Exists(string cardNo);
        bool ExistsCardID(string cardID);
        bool ExistsNumNo(string numNo);
        bool ExistsTariffID(int tariffID);
        bool ExistsTariffByCartypeId(short carTypeId);
        /// <summary>
        /// Returns the tariff ID as an int, whereas GetTariffIdByCarTypeId gives a short, so a
        /// value moving from this method to a short needs an explicit cast.
        /// </summary>
        int AddTariffId(string tariffName, short carTypeId);
        short GetTariffIdByCarTypeId(short carTypeId);
        bool ExistsParkingArea(string parkingArea);

        bool ExistsStoredLtdCarTypeID(int chargeCarType);
        bool ExistsTimeLtdCarTypeID(int chargeCarType);

        bool ExistsDiscountSet(int discountSetID);
        /// <summary>
        /// Overload that also takes a businessID, so a discount set can be checked within one
        /// business rather than by its ID alone.
        /// </summary>
        bool ExistsDiscountSet(int businessID, int discountSetID);

        CardModel GetCardInfoByNumNo(string numNo);
        CardModel GetCardInfoByLicensePlate(string licensePlate);
        List<CardModel> GetCardInfosByUserNo(string userNo);
        List<CardModel> GetQrcodeCardInfos(int validDays);
        List<CardModel> GetExpireParkCardInfos();

        ParkCardModel GetParkCardInfo(string cardNo);
        AcssCardModel GetAcssCardInfo(string cardNo);
        ElevCardModel GetElevCardInfo(string cardNo);

        string GetMaxCardNo();
        string GetNewCardNo();
        string GetMonthTariffName(int monthTariffID);
        int GetDefaultMonthTariffID();
        string GetParkGrantName(int grantID);
        string GetAcssGrantName(int grantID);

        int GetUsedBerthNum(int groupID);

        int BindUser(string userNo, string licensePlate);
        int AddCardInfo(CardModel cardInfo);
        int AddParkCardInfo(ParkCardModel parkCardInfo);
        int AddAcssCardInfo(AcssCardModel acssCardInfo);
        int AddElevCardInfo(ElevCardModel elevCardInfo);

        int UpdateCardInfo(CardModel cardInfo);
        int UpdateParkCardInfo(ParkCardModel parkCardInfo);
        int UpdateAcssCardInfo(AcssCardModel acssCardInfo);
        int UpdateElevCardInfo(ElevCardModel elevCardInfo);

        int UpdateLicensePlate(string cardNo, string newLicensePlate);
        int CancelCard(string cardNo);
        /// <summary>
        /// Overload of CancelCard that also takes a reason string; the one-argument form takes no
        /// reason.
        /// </summary>
        int CancelCard(string cardNo, string reason);

        string GetCardNoByLicenseplate(string licenseplate);//get card no by license plate
        string GetCardNoByUserNo(string userNo);//get cardno by userno
        short GetCardStatus(string cardNo);//get card status by card no
        /// <summary>
        /// Returns bool despite its name, so callers learn only a yes or no for the user, not a
        /// number of cards.
        /// </summary>
        bool GetCardCountByUserNo(string userno);
        string GetCardNoByFstName(string userNo);
        bool ExistsGroupName(string groupName);
        bool ExistsGroupId(int groupId);
        int AddUserGroupM(ParkUserGroupMModel parkUserGroupM);
        short GetGroupId(string groupName);
        ParkUserGroupMModel GetUserGroupModel(int groupId);
        int UpdateByGroupId(int groupId, ParkUserGroupMModel userGroupM);
        int DeleteUserGroupM(int groupId);
        /// <summary>
        /// Takes both a group ID and a group type ID; GetCardGroupType reads the type back as a
        /// short.
        /// </summary>
        int UpdateUserGroupId(string cardNo, int groupId, int groupTypeId);
        short GetCardGroupType(string cardNo);
        bool IsUserGroupId(int groupId);

        /// <summary>
        /// The time bounds are all strings: an overall start and end, plus first and last marks for
        /// the morning and the afternoon. GetUser takes the same six, and InsertAcssIorecord takes
        /// the four am/pm marks with a fstName.
        /// </summary>
        List<BrarivexIoRecordModel> GetBrarivexIoRecordModels(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast);
        List<String> GetUser(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast);
        int UpdateIoRecordByFstname(string fstName);
        /// <summary>
        /// Targets one record by its long autoId, while UpdateIoRecordByFstname matches by a name
        /// string instead.
        /// </summary>
        int UpdateBrarivexIoRecordModel(long autoId);
        int InsertAcssIorecord(string fstName, string amFirstTime, string amLastTime, string pmFirstTime, string pmLastTime);
        bool IsChargeCard(string id);
    }
}
