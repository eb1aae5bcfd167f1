// DAL interface, its members taken from the data-access class Acss_CameraSet that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_CameraSet
    {
        /// <summary>
        /// Exists takes Name, IP and an AutoID together, not a single key.
        /// </summary>
        bool Exists(string Name, string IP, int AutoID);
        /// <summary>
        /// Add returns the int key that Delete and the first GetModel take.
        /// </summary>
        int Add(ALROREN.AM.Entity.Acss_CameraSet model);
        bool Update(ALROREN.AM.Entity.Acss_CameraSet model);
        bool Delete(int AutoID);
        ALROREN.AM.Entity.Acss_CameraSet GetModel(int AutoID);
        /// <summary>
        /// A second lookup by the string No, beside the lookup by AutoID.
        /// </summary>
        ALROREN.AM.Entity.Acss_CameraSet GetModel(string No);
        IList<ALROREN.AM.Entity.Acss_CameraSet> GetList();
        IList<ALROREN.AM.Entity.Acss_CameraSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
