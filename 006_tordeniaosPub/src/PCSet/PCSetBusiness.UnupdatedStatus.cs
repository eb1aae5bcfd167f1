/*
 * Passes lastDate straight to PCSetDao.GetUnupdatedStatusPCSet and returns its list unchanged,
 * adding no logic of its own.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.PCSet
{
    public partial class PCSetBusiness : PCSetService
    {

        public List<PCSetModel> GetUnupdatedStatusPCSet(System.DateTime lastDate)
        {
            return PCSetDao.GetUnupdatedStatusPCSet(lastDate);
        }

    }
}
