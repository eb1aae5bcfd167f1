/*
 * Data access for bindings between physical cards and user accounts, keyed by park id and card
 * number. Bindings are listed by user, by park and user, or by user and plate, and writes can
 * update the card type or move bindings to another user id.
 */
using System.Collections.Generic;

namespace tordenia.os.CATone.Card
{
    public interface CardBindDao
    {
        int BindCard(CardBindModel cardBind);

        int DeleteCardBind(int parkId, string cardNo);

        CardBindModel GetCardBind(int parkId, string cardNo);

        List<CardBindModel> GetCardBindList(int userId);

        List<CardBindModel> GetStoreCardBindList(int userId); // 门店卡，根据出入场车辆上账号，查询该账号所有绑定物理卡

        List<CardBindModel> GetCardBindList(int parkId, int userId);

        List<CardBindModel> GetCardBindList(int userId, string licensePlate);

        int UpdateCardType(int parkId, string cardNo, tordenia.os.Common.ParkCardType cardType);

        int UpdateUserID(int replacedUserId, int replaceUserId);
    }
}
