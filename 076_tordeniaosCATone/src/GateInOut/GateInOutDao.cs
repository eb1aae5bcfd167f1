/*
 * Data access for entry/exit records: paged list by condition, a matching total count, single
 * lookup and insert.
 */
using tordenia.os.Util;
using System.Collections.Generic;
namespace tordenia.os.CATone.GateInOut
{
   public interface GateInOutDao
    {
        //查询出入口
        List<GateInOutModel> GetList(GateInOutCondition condition, int rowCount, int pageNo);
        GateInOutModel Get(int autoId);
        int GetListCount(GateInOutCondition condition);
        int Add(GateInOutModel model);
    }
}
