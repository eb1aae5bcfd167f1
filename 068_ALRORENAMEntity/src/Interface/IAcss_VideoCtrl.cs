// DAL interface, its members taken from the data-access class Acss_VideoCtrl that implements it.
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ALROREN.AM.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Video controllers are keyed by a string ControllerNo, with GetModelBySerialNo and IsExistsIP
    /// as other lookups; GetMaxControllerNo returns that key type as a string, and every list
    /// method returns List&lt;T&gt;.
    /// </summary>
    public interface IAcss_VideoCtrl
    {
        bool Add(ALROREN.AM.Entity.Acss_VideoCtrl model);
        bool Update(ALROREN.AM.Entity.Acss_VideoCtrl model);
        /// <summary>
        /// controllerNo defaults to null at the call site, so IsExistsIP(ip) passes null for it.
        /// </summary>
        bool IsExistsIP(string ipAddress, string controllerNo = null);
        /// <summary>
        /// UpdateLRFaceDateTime, UpdateLRIORecordDateTime and UpdateLDFaceDateTime take only a
        /// controllerNo and no time value, so whatever they store is chosen by the implementation.
        /// </summary>
        bool UpdateLRFaceDateTime(string controllerNo);
        bool UpdateLRIORecordDateTime(string controllerNo);
        bool UpdateLDFaceDateTime(string controllerNo);
        /// <summary>
        /// ClearEnrollStatus and GetEnrollCtrl take no arguments and name no controller.
        /// </summary>
        bool ClearEnrollStatus();
        bool Delete(string ControllerNo);
        ALROREN.AM.Entity.Acss_VideoCtrl GetModel(string ControllerNo);
        ALROREN.AM.Entity.Acss_VideoCtrl GetEnrollCtrl();
        ALROREN.AM.Entity.Acss_VideoCtrl GetModelBySerialNo(string serialNo);
        List<ALROREN.AM.Entity.Acss_VideoCtrl> GetAll();
        List<ALROREN.AM.Entity.Acss_VideoCtrlGrantStatus> GetVCGrantStatus(int grantId);
        List<ALROREN.AM.Entity.Acss_VideoCtrl> GetByGrantID(int grantID);
        string GetMaxControllerNo();
        /// <summary>
        /// String and string are the same type, so this Where matches the string-typed filters used
        /// elsewhere.
        /// </summary>
        List<ALROREN.AM.Entity.Acss_VideoCtrl> GetListByPage(int PageSize, int PageIndex, String Where, string OrderBy, ref int RecordCount);
        List<ALROREN.AM.Entity.Acss_VideoCtrl> Search(string keyWord);
        List<ALROREN.AM.Entity.Acss_VideoCtrl> GetList(List<string> controllerNos);
    }
}
