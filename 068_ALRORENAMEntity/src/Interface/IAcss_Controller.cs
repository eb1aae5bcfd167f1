// DAL interface, its members taken from the data-access class Acss_Controller that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using ALROREN.AM.Entity;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Controllers are deleted and fetched by a string ControllerNo, while Add returns an int, and
    /// Exists, ExistsIP, ExistsSeqNo and Exists16IP each take an int autoID beside the value
    /// checked.
    /// </summary>
    public interface IAcss_Controller
    {
        bool Exists(string FullName, int Address, string NodeNo, int AutoID);
        bool ExistsIP(string ip, int autoID);
        bool ExistsSeqNo(string seqno, int autoID);
        bool HasFireAlert(string controllerNo);
        int Add(ALROREN.AM.Entity.Acss_Controller model);
        bool Update(ALROREN.AM.Entity.Acss_Controller model);
        /// <summary>
        /// The two-argument Update overloads differ only in their second type: a call such as
        /// Update(no, 5) binds here, because an int converts implicitly to long but never to bool,
        /// so setting the flag needs a real bool value.
        /// </summary>
        bool Update(string controllerNo, long controllerLastRecordIndex);
        bool Update(string controllerNo, bool fireAlert);
        bool UpdateDelapTime(string controllerNo, int openDelay);
        bool UnifyQueryInterval(int queryInterval);
        bool ClearOldSysPsw(string controllerNo);
        bool Delete(string ControllerNo);
        ALROREN.AM.Entity.Acss_Controller GetModel(string ControllerNo);
        IList<ALROREN.AM.Entity.Acss_Controller> GetList();
        IList<ALROREN.AM.Entity.Acss_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// Returns VW_Acss_ControllerAndNode rows rather than Acss_Controller, with the same paging
        /// and ref RecordCount shape as GetList.
        /// </summary>
        IList<VW_Acss_ControllerAndNode> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        bool Exists16IP(string ip, int autoID);
    }
}
