using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// Current and history (His) records have separate save and fetch pairs.
    /// Data-access contract for charge records. A success call saves the charge row and removes its
    /// pending entry. The His variants do the same for the history set.
    /// </summary>
    public interface HstChargeDao
    {
        int SaveHstChargeSuccess(HstChargeModel uploadModel);
        List<HstChargeModel> GetUnuploadList();
        int SaveHisHstChargeSuccess(HstChargeModel model);
        List<HstChargeModel> GetUnuploadHisList();
    }
}
