/*
 * Serves request-driven calls for monitoring groups and their linked monitor entries: Page_Load
 * reads a method name from the request and invokes the matching public method of this class by
 * reflection. Each handler reads its own request fields, calls the PELVOTO.BLL singletons to
 * query, add, update or delete records, and writes a plain string or JSON straight to the
 * response. Most handlers catch and log their own errors and write the exception message, and
 * Page_Load turns anything that still escapes into a JSON error object. Changes and reads are
 * gated by CheckAccess with the same code.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.DeviceDeploy;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using System.Collections;
using System.Reflection;
using PELVOTO.Common;
using PELVOTO.Recharge;
using TordeNia.CardSystem.Function;
using MELTERIA.BLL;
using MELTERIA.Entity;
using MELTERIA.WSProxy;
namespace PELVOTO.WebUI.Business.ParkVideoGroup
{
    public partial class Service : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The name must match a handler exactly, because GetMethod without IgnoreCase is
            // case-sensitive. A missing "method" value passes null to GetMethod, which throws
            // ArgumentNullException outside the try below.
            string method = Request["method"];
            Type t = this.GetType();
            // DeclaredOnly with Public and Instance limits dispatch to public instance methods
            // declared on Service itself, so members inherited from BasePage are not found.
            MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

            // Thrown before the try, so an unknown name does not produce the JSON error object.
            if (m == null)
                throw new Exception("method is null");

            try
            {
                // Null arguments fit only the parameterless handlers; a method with parameters
                // fails the call with an exception that the catch below reports.
                Object[] objs = null;
                m.Invoke(this, objs);
            }
            catch (Exception ex)
            {
                // Exceptions raised inside a handler reach here wrapped by reflection, so the
                // message is the wrapper's. The response becomes
                // {"error":-1,"message":...,"stackTrace":...}.
                Hashtable ht = new Hashtable();
                ht["error"] = -1;
                ht["message"] = ex.Message;
                ht["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(ht));
            }
        }

        
        /// <summary>
        /// 保存监控分组
        /// </summary>
        public void SaveVideoGroup()
        {
            try
            {
                string jsonData = Request["data"];
                // The data field must decode to a JSON array of objects; anything else fails the
                // cast and is caught below.
                ArrayList arrayList = (ArrayList)JSON.Decode(jsonData);
                foreach (Hashtable config in arrayList)
                {
                    PELVOTO.Entity.Park_VideoGroup model = new PELVOTO.Entity.Park_VideoGroup(config);
                    bool bRes = true;
                    // The duplicate-name check runs before CheckAccess, so a duplicate is reported
                    // even without rights; one duplicate stops the loop, and earlier items stay
                    // saved.
                    if (PELVOTO.BLL.Park_VideoGroup.Instance().Exists(model.GroupId, model.GroupName))
                    {
                        Response.Write("已存在相同名称，请重新输入!");
                        return;
                    }
                    base.CheckAccess("11022010");
                    // A GroupId of 0 means a new group. Add's result is ignored, so bRes stays
                    // true and "success" is written. Otherwise Update's result decides the reply.
                    if (model.GroupId == 0)
                    {
                        PELVOTO.BLL.Park_VideoGroup.Instance().Add(model);
                    }
                    else
                    {
                        bRes = PELVOTO.BLL.Park_VideoGroup.Instance().Update(model);
                    }
                    if (bRes)
                    {
                        // Written once per array item, so two items give "successsuccess".
                        Response.Write("success");
                    }
                    else
                    {
                        Response.Write("数据已不存在");
                    }
                }
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("保存监控分组时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// 删除监控分组
        /// </summary>
        public void DeleteVideoGroup()
        {
            try
            {
                base.CheckAccess("11022010");
                int lotId = int.Parse(Request["id"]);

                // The group's linked monitor rows are deleted first and are not restored if the
                // group delete then returns false.
                PELVOTO.BLL.Park_VideoGroupMonitor.Instance().DeleteByGroupId(lotId);
                bool bRes = PELVOTO.BLL.Park_VideoGroup.Instance().Delete(lotId);
                if (bRes)
                {
                    Response.Write("success");
                }
                else
                {
                    Response.Write("数据已不存在");
                }
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("删除监控分组时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// 获取监控分组
        /// </summary>
        public void GetVideoGroup()
        {
            try
            {
                base.CheckAccess("11022010");
                string jsonData = Request["id"];
                // A missing or non-numeric id makes int.Parse throw; the catch writes the message.
                // Unlike GetVideoGroupMonitor, there is no guard for empty or "0".
                PELVOTO.Entity.Park_VideoGroup model = PELVOTO.BLL.Park_VideoGroup.Instance().GetModel(int.Parse(jsonData));

                string rcdJson = JSON.Encode(model);
                Response.Write(rcdJson);

            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("获取监控分组信息时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

    
        /// <summary>
        /// 保存监控分组关联表
        /// </summary>
        public void SaveVideoGroupMonitor()
        {
            try
            {
                string jsonData = Request["data"];
                ArrayList arrayList = (ArrayList)JSON.Decode(jsonData);
                foreach (Hashtable config in arrayList)
                {
                    PELVOTO.Entity.Park_VideoGroupMonitor model = new PELVOTO.Entity.Park_VideoGroupMonitor(config);
                    bool bRes = true;
                    // Two duplicate checks run in turn: first the same controller number, then the
                    // same display serial number, both under the same group and workstation. The
                    // first match stops processing with its own message.
                    if (PELVOTO.BLL.Park_VideoGroupMonitor.Instance().Exists(model.AutoId, model.GroupId,model.WorkstationNo, model.ControllerNo))
                    {
                        Response.Write("已存在相同控制机，请重新输入!");
                        return;
                    }
                    if (PELVOTO.BLL.Park_VideoGroupMonitor.Instance().Exists(model.AutoId, model.GroupId,model.WorkstationNo, model.SerialNumber))
                    {
                        Response.Write("已存在相同显示序号，请重新输入!");
                        return;
                    }
                    base.CheckAccess("11022010");
                    // An AutoId of 0 adds a new row with bRes left true; otherwise bRes takes
                    // Update's result.
                    if (model.AutoId == 0)
                    {
                        PELVOTO.BLL.Park_VideoGroupMonitor.Instance().Add(model);
                    }
                    else
                    {
                        bRes = PELVOTO.BLL.Park_VideoGroupMonitor.Instance().Update(model);
                    }
                    if (bRes)
                    {
                        Response.Write("success");
                    }
                    else
                    {
                        Response.Write("数据已不存在");
                    }
                }
            }

            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("保存监控车道时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// 删除监控分组关联表
        /// </summary>
        public void DeleteVideoGroupMonitor()
        {
            try
            {
                base.CheckAccess("11022010");
                string id = Request["id"];
                
                // A false result from Delete is reported as the record no longer existing.
                bool bRes = PELVOTO.BLL.Park_VideoGroupMonitor.Instance().Delete(int.Parse(id));
                if (bRes)
                {
                    Response.Write("success");
                }
                else
                {
                    Response.Write("数据已不存在");
                }

                 
            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("删除监控车道时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// 获取监控分组关联表
        /// </summary>
        public void GetVideoGroupMonitor()
        {
            try
            {
                base.CheckAccess("11022010");
                string jsonData = Request["id"];
                // An empty id or "0" ends the call with an empty response body instead of a
                // lookup.
                if (string.IsNullOrEmpty(jsonData) || jsonData == "0")
                {
                    return;
                }
                PELVOTO.Entity.Park_VideoGroupMonitor model = PELVOTO.BLL.Park_VideoGroupMonitor.Instance().GetModel(int.Parse(jsonData));

                string rcdJson = JSON.Encode(model);
                Response.Write(rcdJson);

            }
            catch (Exception ex)
            {
                PELVOTO.Common.Log.Error("获取监控车道信息时出现错误：", ex);
                Response.Write(ex.Message);
            }
        }

        //获取控制机列表
        public void GetControllerList()
        {
            // Reads only the query string, not posted form fields, and writes nothing when "no" is
            // absent or empty.
            string workStationNo = Request.QueryString["no"];
            if (string.IsNullOrEmpty(workStationNo))
                return;

            // Doubles each single quote so it stays inside the SQL literal, e.g. ab'c becomes
            // WorkStationNo='ab''c'.
            string whereStr = string.Format("WorkStationNo='{0}'", workStationNo.Replace("'", "''"));
            int rowCount = 0;
            // Int32.MaxValue and 1 are passed with the filter so every matching controller comes
            // back in one call; rowCount is filled through ref. Without a try here, errors go to
            // Page_Load's JSON handler.
            IList<PELVOTO.Entity.Park_Controller> modelist = PELVOTO.BLL.Park_Controller.Instance().GetList(Int32.MaxValue, 1, whereStr, "", ref rowCount);
            // When no controller matches, the response body stays empty.
            if (rowCount > 0)
            {
                string strjson = JSON.Encode(modelist);
                Response.Write(strjson);
            }
        }
       
     
    }
}
