// DAL interface, its members taken from the data-access class Acss_FaceAllowGroupTime that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Groups are keyed by an int GroupID for Delete, GetModel and both CtrlTimeSection methods,
    /// while GetModelByName finds one by its name string and Exists takes the name with an AllowID.
    /// </summary>
    public interface IAcss_FaceAllowGroupTime
    {
        /// <summary>
        /// AllowID defaults to 0, and that value is written into each calling assembly when it is
        /// compiled.
        /// </summary>
        bool Exists(string AllowName, int AllowID = 0);
        int Add(ALROREN.AM.Entity.Acss_FaceAllowGroupTime model);
        bool Update(ALROREN.AM.Entity.Acss_FaceAllowGroupTime model);
        /// <summary>
        /// Pairs with GetCtrlTimeSection: both take the same groupID, and the int ctrlTimeSection
        /// given here is the same type that the getter returns.
        /// </summary>
        bool UpdateCtrlTimeSection(int groupID, int ctrlTimeSection);
        bool Delete(int GroupID);
        bool CopyAcssTimeSectM(int id, int COperID);
        ALROREN.AM.Entity.Acss_FaceAllowGroupTime GetModelByName(string GroupName);
        ALROREN.AM.Entity.Acss_FaceAllowGroupTime GetModel(int GroupID);
        int GetCtrlTimeSection(int groupID);
        IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> GetList();
        IList<ALROREN.AM.Entity.Acss_FaceAllowGroupTime> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
