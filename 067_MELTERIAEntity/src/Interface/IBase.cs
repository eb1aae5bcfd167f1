// MELTERIA.Interface.IBase<T>: the generic data-access shape the upload-sync DAL classes (015) implement beside their own interface.
using System.Collections.Generic;

namespace MELTERIA.Interface
{
    public interface IBase<T>
    {
        bool Update(T model);
        T GetModel(long AutoID);
        bool Delete(long AutoID);
        IList<T> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
