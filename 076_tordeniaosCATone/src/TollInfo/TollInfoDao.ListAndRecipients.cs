/*
 * Declares data-access contracts for toll records and their recipients. One contract lists a
 * user's toll entries and adds an entry, returning a long key. The other adds, deletes and lists
 * recipients.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Util;
using tordenia.os.Common;


namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// 收费信息
    /// </summary>
    public partial interface TollInfoDao
    {
        /// <summary>
        /// 获取收费信息列表
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        List<tordenia.os.CATone.TollInfo.TollInfoModel> GetTollInfoList(int userID);

        long AddTollInfo(tordenia.os.CATone.TollInfo.TollInfoModel tollInfo);
    }

    public interface TollInfoRecipientsDao
    {             
        bool AddTollInfoRecipients(TollInfoRecipients model);

        bool DelTollInfoRecipients(long autoId);

        /// <summary>
        /// Takes an int autoId, while deletion takes a long one.
        /// </summary>
        List<TollInfoRecipients> GetTollInfoRecList(int autoId);        
    }
}
