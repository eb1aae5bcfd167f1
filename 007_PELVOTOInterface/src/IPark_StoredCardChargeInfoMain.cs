using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    /// <summary>
    /// Read-only data-access contract for Park_StoredCardChargeInfoMain rows, keyed by AutoID.
    /// </summary>
    public interface IPark_StoredCardChargeInfoMain
    {
        Park_StoredCardChargeInfoMain GetModel(int autoId);
        IList<Park_StoredCardChargeInfoMain> GetList();
        IList<Park_StoredCardChargeInfoMain> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
