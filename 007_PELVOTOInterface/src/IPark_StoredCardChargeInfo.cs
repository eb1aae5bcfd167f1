using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Read-only data-access contract for Park_StoredCardChargeInfo rows, keyed by AutoID.
    /// </summary>
    public interface IPark_StoredCardChargeInfo
    {
        Park_StoredCardChargeInfo GetModel(int autoId);
        IList<Park_StoredCardChargeInfo> GetList();
        IList<Park_StoredCardChargeInfo> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
