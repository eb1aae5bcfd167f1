// DAL interface, its members taken from the data-access class Elev_Controller that implements it.
using ALROREN.AC.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AC.Interface
{
    public interface IElev_Controller
    {
        bool Exists(string WorkStationNo,int Address,string MainCtrlNo,string ControllerNo);
        void Add(ALROREN.AC.Entity.Elev_Controller model);
        bool Update(ALROREN.AC.Entity.Elev_Controller model);
        bool Delete(string ControllerNo);
        ALROREN.AC.Entity.Elev_Controller GetModel(string ControllerNo);
        IList<ALROREN.AC.Entity.Elev_Controller> GetList();
        List<string> GetFloos(int cellId);
        List<string> GetFloos(int cellId,string controllerNo);
        IList<ALROREN.AC.Entity.VW_Elev_ControllerAndNode> GetListVW(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
        IList<ALROREN.AC.Entity.Elev_Controller> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}
