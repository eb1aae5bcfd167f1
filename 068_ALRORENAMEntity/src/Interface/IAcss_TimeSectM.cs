// DAL interface, its members taken from the data-access class Acss_TimeSectM that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Groups are keyed by an int GroupID, which Delete, GetModel and both CtrlTimeSection methods
    /// take, while CopyAcssTimeSectM takes an id with a COperID.
    /// </summary>
    public interface IAcss_TimeSectM
    {
        /// <summary>
        /// GroupID defaults to 0 in the caller's compiled code, so Exists(name) passes 0.
        /// </summary>
        bool Exists(string GroupName, int GroupID = 0);
        int Add(ALROREN.AM.Entity.Acss_TimeSectM model);
        bool Update(ALROREN.AM.Entity.Acss_TimeSectM model);
        bool UpdateCtrlTimeSection(int groupID, int ctrlTimeSection);
        bool Delete(int GroupID);
        bool CopyAcssTimeSectM(int id, int COperID);
        ALROREN.AM.Entity.Acss_TimeSectM GetModel(int GroupID);
        /// <summary>
        /// Returns an int for a groupID, the same type that UpdateCtrlTimeSection takes as
        /// ctrlTimeSection.
        /// </summary>
        int GetCtrlTimeSection(int groupID);
        IList<ALROREN.AM.Entity.Acss_TimeSectM> GetList();
        IList<ALROREN.AM.Entity.Acss_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
