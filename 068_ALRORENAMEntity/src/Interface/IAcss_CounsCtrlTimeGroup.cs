// DAL interface, its members taken from the data-access class Acss_CounsCtrlTimeGroup that implements it.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    public interface IAcss_CounsCtrlTimeGroup
    {
        /// <summary>
        /// The groupId default of 0 is compiled into each call site, so Exists(no) sends 0, while a
        /// call such as Exists(3) binds to the int-only overload because there is no int-to-string
        /// conversion.
        /// </summary>
        bool Exists(string controllerNo, int groupId = 0);
        bool Exists(int groupId);
        int Add(ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup model);
        bool Update(ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup model);
        bool Delete(int autoID);
        ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup GetModel(int autoID);
        /// <summary>
        /// The same split applies here: GetModel(7) reaches the int autoID version, and any string
        /// argument reaches this one, with groupID 0 unless one is given.
        /// </summary>
        ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup GetModel(string controllerNo, int groupID = 0);
        IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> GetList();
        IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
