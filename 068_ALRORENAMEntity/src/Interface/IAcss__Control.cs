// DAL interface written for the build from the calls its business-layer class makes; no data-access class implements it yet, so the factory hands back null for it.
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Interface
{
    public interface IAcss__Control
    {
        bool Exists(string DeviceName);
        int Add(ALROREN.AM.Entity.Acss__Control model);
        bool Update(ALROREN.AM.Entity.Acss__Control model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss__Control GetModel(int AutoID);
        IList<ALROREN.AM.Entity.Acss__Control> GetList();
        IList<ALROREN.AM.Entity.Acss__Control> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
