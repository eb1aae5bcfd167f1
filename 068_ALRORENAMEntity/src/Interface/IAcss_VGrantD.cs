// DAL interface written for the build from the calls its business-layer class makes; no data-access class implements it yet, so the factory hands back null for it.
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Interface
{
    public interface IAcss_VGrantD
    {
        int GetMaxId();
        bool Exists(int AutoID);
        int Add(ALROREN.AM.Entity.Acss_VGrantD model);
        bool Update(ALROREN.AM.Entity.Acss_VGrantD model);
        bool Delete(int AutoID);
        bool DeleteByGrantID(int grantID);
        ALROREN.AM.Entity.Acss_VGrantD GetModel(int AutoID);
        DataSet GetList(string strWhere);
        DataSet GetList(int Top, string strWhere, string filedOrder);
        ALROREN.AM.Entity.Acss_VGrantD DataRowToModel(DataRow row);
        List<ALROREN.AM.Entity.Acss_VGrantD> GetListByGrantID(int grantID);
    }
}
