/*
 * Declares two interfaces with the same seven members for reading blacklist data. The members
 * cover a version number, current lists in a base or complete model form, and history lists chosen
 * either by card number or by a sync version. BlackListDao is the data-access side and
 * BlackListService the service side.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.BlackList
{
    public interface BlackListDao
    {
        int GetVersion();

        List<BlackListBase> GetBaseBlackList();

        List<BlackListModel> GetCompleteBlackList();

        List<BlackListBase> GetBaseHistoryBlackList(string cardNo);

        List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion);

        List<BlackListModel> GetCompleteHistoryBlackList(string cardNo);

        List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion);
    }

    public interface BlackListService
    {
        int GetVersion();

        List<BlackListBase> GetBaseBlackList();

        List<BlackListModel> GetCompleteBlackList();

        List<BlackListBase> GetBaseHistoryBlackList(string cardNo);

        List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion);

        List<BlackListModel> GetCompleteHistoryBlackList(string cardNo);

        List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion);
    }
}
