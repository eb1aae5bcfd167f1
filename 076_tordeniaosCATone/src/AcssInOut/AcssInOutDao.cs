/*
 * Declares data access for access in/out records: a paged listing with a separate total count, a
 * fetch by auto id, and an insert.
 */
using System.Collections.Generic;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.AcssInOut
{
    public interface AcssInOutDao
    {
        List<AcssInOutModel> GetList(AcssInOutCondition condition, int rowCount, int pageNo);
        AcssInOutModel Get(int autoId);
        int GetListCount(AcssInOutCondition condition);
        int Add(AcssInOutModel model);
    }
}
