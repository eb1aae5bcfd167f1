// TordeNia.ParkLotSystem.Interface.IBase<T>: the generic data-access shape PLS_ParkLotDetectionDevItem (016) implements beside its own interface.
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IBase<T>
    {
        bool Add(T model);
        bool Update(T model);
        bool Delete(T model);
        T GetModel(T model);
        IList<T> GetListAll();
        IList<T> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
