// DAL interface, its members taken from the data-access class Acss_AreaParams that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_AreaParams
    {
        /// <summary>
        /// Exists takes the int AreaID as well as AreaNo, while Delete and GetModel use the string
        /// AreaNo alone as the key.
        /// </summary>
        bool Exists(string AreaNo, int AreaID);
        /// <summary>
        /// Add returns nothing, so a caller gets no generated key back and looks the record up
        /// again by AreaNo.
        /// </summary>
        void Add(ALROREN.AM.Entity.Acss_AreaParams model);
        bool Update(ALROREN.AM.Entity.Acss_AreaParams model);
        /// <summary>
        /// This second Update overload works from an AreaID and a string AreaIDS rather than a
        /// whole entity.
        /// </summary>
        bool Update(int AreaID, string AreaIDS);
        bool Delete(string AreaNo);
        ALROREN.AM.Entity.Acss_AreaParams GetModel(string AreaNo);
        System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> GetList();
        System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_AreaParams> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
