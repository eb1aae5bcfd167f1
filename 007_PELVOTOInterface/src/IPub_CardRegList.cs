/*
 * Offers only a paged list of Pub_CardRegList records and a removal call that takes a single
 * DeviceID.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_CardRegList
    {
        void DeleteByDeviceID(int DeviceID);

        IList<Pub_CardRegList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
