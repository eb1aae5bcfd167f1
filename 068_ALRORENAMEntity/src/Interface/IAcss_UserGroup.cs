// DAL interface, its members taken from the data-access class Acss_UserGroup that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// This file does not import System.Collections.Generic, so both GetList overloads spell out
    /// System.Collections.Generic.IList; groups are keyed by an int GroupID.
    /// </summary>
    public interface IAcss_UserGroup
    {
        /// <summary>
        /// Exists pairs the GroupName checked with a GroupID, the same int key that Add returns.
        /// </summary>
        bool Exists(string GroupName,int GroupID);
        int Add(ALROREN.AM.Entity.Acss_UserGroup model);
        bool Update(ALROREN.AM.Entity.Acss_UserGroup model);
        bool Delete(int GroupID);
        ALROREN.AM.Entity.Acss_UserGroup GetModel(int GroupID);
        System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> GetList();
        System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
