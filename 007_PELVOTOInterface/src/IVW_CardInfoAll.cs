/*
 * Gives read-only access to card views: one VW_CardInfoAll row by AutoID, or paged lists of
 * VW_CardInfoAll or VW_PubCardInfo limited to a SelectField string the caller chooses.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IVW_CardInfoAll
    {
        VW_CardInfoAll GetModel(long AutoID);
        IList<VW_CardInfoAll> GetList(int PageSize, int PageIndex, string Where,
            string OrderBy, ref int RecordCount, string SelectField);
        IList<VW_PubCardInfo> GetListByVWPubCardInfo(int PageSize, int PageIndex,
            string Where, string OrderBy, ref int RecordCount, string SelectField);
    }
}
