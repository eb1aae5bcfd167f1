/*
 * Passes day-filtered user-info lookups and open-date lookups straight through to BrirafenDao,
 * adding no logic of its own.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    public partial class BrirafenBusiness : BrirafenService
    {

        public List<BrirafenUserinfo> GetBrirafenUserinfos(string day)
        {
            return this.BrirafenDao.GetBrirafenUserinfos(day);
        }

        public List<BrirafenOpendate> GetBrirafenOpendate()
        {
            return this.BrirafenDao.GetBrirafenOpendate();
        }
    }
}
