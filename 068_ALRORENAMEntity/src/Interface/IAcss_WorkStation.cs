// DAL interface, its members taken from the data-access class Acss_WorkStation that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Keyed by a string WorkStationNo; Add is void and returns no key. Exists checks that number
    /// together with a COMIP.
    /// </summary>
    public interface IAcss_WorkStation
    {
        bool Exists(string WorkStationNo , string COMIP);
        void Add(Entity.Acss_WorkStation model);
        bool Update(Entity.Acss_WorkStation model);
        bool Delete(string WorkStationNo);
        /// <summary>
        /// DeleteCheck takes the same WorkStationNo as Delete and returns its own bool.
        /// </summary>
        bool DeleteCheck(string WorkStationNo);
        Entity.Acss_WorkStation GetModel(string WorkStationNo);
        IList<Entity.Acss_WorkStation> GetList();
        IList<Entity.Acss_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
