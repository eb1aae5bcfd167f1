/*
 * Serves report data as JSON. Page_Load reads the request's method value and uses reflection to
 * invoke a public, parameterless instance method declared on Service. Each query method decodes a
 * data array of begin/end conditions and writes one JSON object per condition directly to the
 * response. Failures inside the invoked method are reported as a JSON error object.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using TordeNia.CardSystem.Function;
using PELVOTO.BLL;
using PELVOTO.Common;
using TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.Report.Customization.Ledger
{
    /// <summary>
    /// 报表数据服务，按请求参数 method 调用同名方法
    /// </summary>
    public partial class Service : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type thisType = typeof(Service);
            // DeclaredOnly plus Public and Instance limits dispatch to QueryLedgerList and
            // QueryLedgerLasterList. Inherited page members and the protected Page_Load cannot be
            // reached this way.
            System.Reflection.MethodInfo theMethod = thisType.GetMethod(method,
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);

            // This throw is outside the try block, so an unknown method name is not converted into
            // the JSON error object.
            if (theMethod == null || theMethod.GetParameters().Length != 0)
            {
                throw new Exception("method is null");
            }
            try
            {
                theMethod.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // Exceptions raised by the invoked method arrive wrapped in
                // TargetInvocationException, so message and stackTrace describe the wrapper.
                Hashtable resultObj = new Hashtable();
                resultObj["error"] = -1;
                resultObj["message"] = ex.Message;
                resultObj["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(resultObj));
            }
            finally
            {
            }
        }

        #region 进场明细 出场明细 json格式 实现两个列表的查询访问
        public void QueryLedgerList()
        {
            //提取请求参数
            string datastr = Request["data"];
            // The data must be a JSON array of objects with begin and end. Two elements produce
            // two JSON objects written back to back.
            ArrayList param = (ArrayList)JSON.Decode(datastr); //从数组数据中解出条件
            foreach (Hashtable temp in param)
            {
                DateTime begin = Convert.ToDateTime(temp["begin"]);
                DateTime end = Convert.ToDateTime(temp["end"]);
                // Adding one second makes an end of 23:59:59 reach the following 00:00:00, so the
                // whole final second is covered.
                end = end.AddSeconds(1);
                var resultobj = new Hashtable();
                var m = VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_Query_TelneVia(begin, end);

                resultobj.Add("data", m);
                // total is added only when the query returns a list, so a null result yields data
                // alone.
                if (m != null)
                    resultobj.Add("total", m.Count);
                Response.Write(JSON.Encode(resultobj));
            }

        }
        #endregion

        #region 进场员工台账
        /// <summary>
        /// Follows the same request and response shape as QueryLedgerList, but fetches the
        /// per-workstation query.
        /// </summary>
        public void QueryLedgerLasterList()
        {
            //提取请求参数
            string datastr = Request["data"];
            ArrayList param = (ArrayList)JSON.Decode(datastr); //从数组数据中解出条件
            foreach (Hashtable temp in param)
            {
                DateTime begin = Convert.ToDateTime(temp["begin"]);
                DateTime end = Convert.ToDateTime(temp["end"]);
                end = end.AddSeconds(1);
                var resultobj = new Hashtable();
                var m = VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryWorkStationNo_TelneVia(begin, end);
                resultobj.Add("data", m);
                if (m != null)
                    resultobj.Add("total", m.Count);
                Response.Write(JSON.Encode(resultobj));
            }

        }
        #endregion
    }
}
