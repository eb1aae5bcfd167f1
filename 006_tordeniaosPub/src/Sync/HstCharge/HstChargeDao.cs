using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// Current and history (His) records have separate save and fetch pairs.
    /// </summary>
    public partial interface HstChargeDao
    {
        int SaveHstChargeSuccess(HstChargeModel uploadModel);
        List<HstChargeModel> GetUnuploadList();
        int SaveHisHstChargeSuccess(HstChargeModel model);
        List<HstChargeModel> GetUnuploadHisList();
    }
}
