// DAL interface, its members taken from the data-access class Acss_ACtrlGroup that implements it.
using ALROREN.AM.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.Interface
{
    public interface IAcss_ACtrlGroup
    {
        bool Exists(string GroupName);
        bool Add(ALROREN.AM.Entity.Acss_ACtrlGroup model);
        bool Update(ALROREN.AM.Entity.Acss_ACtrlGroup model);
        bool Delete(int autoID);
        ALROREN.AM.Entity.Acss_ACtrlGroup GetModel(int autoID);
        IList<ALROREN.AM.Entity.Acss_ACtrlGroup> GetList();
    }
}
