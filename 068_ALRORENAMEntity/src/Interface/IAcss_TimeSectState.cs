// DAL interface, its members taken from the data-access class Acss_TimeSectState that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Covers two record sets: Acss_TimeSectState, found by AutoID, by ControllerNo with DoorNo and
    /// WeekNo, or by GroupID with WeekNo; and Acss_TimeSectStateBak, which has its own paging, add
    /// and delete.
    /// </summary>
    public interface IAcss_TimeSectState
    {
        bool Exists();
        int Add(ALROREN.AM.Entity.Acss_TimeSectState model);
        bool Update(ALROREN.AM.Entity.Acss_TimeSectState model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_TimeSectState GetModel(int AutoID);
        /// <summary>
        /// GetModel(5, 1) binds to the GroupID and WeekNo overload, so only a call with a string
        /// first argument and three arguments reaches this one.
        /// </summary>
        ALROREN.AM.Entity.Acss_TimeSectState GetModel(string ControllerNo, int DoorNo, int WeekNo);
        ALROREN.AM.Entity.Acss_TimeSectState GetModel(int GroupID, int WeekNo);
        IList<ALROREN.AM.Entity.Acss_TimeSectState> GetList();
        IList<ALROREN.AM.Entity.Acss_TimeSectState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// The parameter is named where, and the @ is only syntax, so named-argument callers write
        /// where: here and recordCount: in lowercase, unlike the other paged lists.
        /// </summary>
        IList<Acss_TimeSectStateBak> GetBakList(int pageSize, int pageIndex, string @where, string orderBy, ref int recordCount);
        int AddBak(Acss_TimeSectStateBak model);
        bool DeleteBak(int autoId);
    }
}
