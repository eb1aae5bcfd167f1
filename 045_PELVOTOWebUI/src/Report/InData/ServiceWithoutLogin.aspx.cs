/*
 * Page that takes the request's method parameter and invokes the matching public, parameterless
 * instance method declared on this class, with no login check of its own. GetInDataListScreenData
 * reads one page of in-park vehicle records and writes them with their total as JSON.
 */
using System;
using TordeNia.CardSystem.Function;
using PELVOTO.BLL;
using System.Collections;
using PELVOTO.Entity;
using Utils = TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.Report.InData
{
    public partial class ServiceWithoutLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            System.Type t = typeof(ServiceWithoutLogin);
            System.Reflection.MethodInfo mInfo = t.GetMethod(method,
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            // DeclaredOnly leaves out inherited Page methods, and any method with parameters is
            // rejected. A missing method parameter makes GetMethod throw ArgumentNullException.
            if (mInfo == null || mInfo.GetParameters().Length != 0) throw new Exception("method is null");
            mInfo.Invoke(this, null);
        }

        /// <summary>
        /// 获取场内车辆大屏显示数据
        /// </summary>
        public void GetInDataListScreenData()
        {
            Hashtable res = new Hashtable();
            try
            {
                // A missing or non-numeric pageSize or pageIndex throws here and falls into the
                // catch, which returns the error JSON.
                int pageSize = int.Parse(System.Web.HttpContext.Current.Request["pageSize"]);
                int pageIndex = int.Parse(System.Web.HttpContext.Current.Request["pageIndex"]);
                int total = 0;
                var inDatas = PELVOTO.BLL.Park_InData.Instance().GetList(pageSize, pageIndex, "", "order by InDateTime", ref total);
                res.Add("data", inDatas);
                res.Add("total", total);
            }
            catch (Exception ex)
            {
                // The client receives error -1 and a fixed message with an empty stack trace; the
                // exception itself goes only to the log.
                res["error"] = -1;
                res["message"] = "无法获取场内车辆数据";
                res["stackTrace"] = string.Empty;
                PELVOTO.Common.Log.Error("获取场内车辆大屏显示数据时出错：", ex);
            }
            string json = Utils.JSON.Encode(res);
            Response.Write(json);
        }
    }
}
