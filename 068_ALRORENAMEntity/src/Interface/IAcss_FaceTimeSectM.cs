// DAL interface written for the build from the calls its business-layer class makes; no data-access class implements it yet, so the factory hands back null for it.
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.Interface
{
    public interface IAcss_FaceTimeSectM
    {
        bool Exists(string GroupName, int GroupID);
        int Add(ALROREN.AM.Entity.Acss_FaceTimeSectM model);
        bool Update(ALROREN.AM.Entity.Acss_FaceTimeSectM model);
        bool UpdateCtrlTimeSection(int groupID, int ctrlTimeSection);
        bool Delete(int GroupID);
        bool CopyAcssTimeSectM(int id, int COperID);
        int GetCtrlTimeSection(int groupID);
        ALROREN.AM.Entity.Acss_FaceTimeSectM GetModel(int GroupID);
        ALROREN.AM.Entity.Acss_FaceTimeSectM GetModelByName(string GroupName);
        IList<ALROREN.AM.Entity.Acss_FaceTimeSectM> GetList();
        IList<ALROREN.AM.Entity.Acss_FaceTimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
