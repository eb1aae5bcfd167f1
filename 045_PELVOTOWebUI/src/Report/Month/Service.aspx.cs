/*
 * Serves monthly and daily parking report queries as JSON, choosing the handler by the request's
 * method parameter. Page_Load finds a public instance method declared on this class with that name
 * and invokes it. Errors raised inside that method are written back as a JSON object with error
 * -1, a message and a stack trace. Each report method decodes the data parameter as a JSON array
 * of objects with begin and end keys, and writes one JSON object per entry holding data and total.
 * The three summary reports first pick an A or B query style from the EnabledABMark setting and
 * the operator's QueryAuthority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function.Utils;
using System.Reflection;
using TordeNia.CardSystem.Role.WebUI;
namespace PELVOTO.WebUI.Report.Month
{
    public class Service : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];


            Type c = typeof(Service);
            // DeclaredOnly limits the lookup to methods declared on Service, so inherited public
            // methods cannot be reached. Invoke passes no arguments, so a target that takes
            // parameters throws, and that exception is caught below.
            MethodInfo dp = c.GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // This throw sits before the try, so an unknown name ends as a page error rather than
            // as the JSON error object.
            if (dp == null) throw new Exception("method is null");
            try
            {
                // Exceptions from the invoked method arrive wrapped in TargetInvocationException,
                // so the message written below is the wrapper's message.
                dp.Invoke(this, null);
            }
            catch (Exception ex)
            {
                //消息
                Hashtable ht = new Hashtable();
                ht["error"] = -1;
                ht["message"] = ex.Message;
                ht["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(ht));
            }
            finally
            {
            }
        }
        public void GetMonthReport()
        {
            string data = Request["data"];
            // The data parameter must be a JSON array whose elements decode to Hashtable, or the
            // casts throw. An array holding two ranges writes two JSON objects back to back.
            ArrayList listVehicle = (ArrayList)JSON.Decode(data);
            foreach (Hashtable ht in listVehicle)
            {
                // A missing begin or end key gives null, which Convert.ToDateTime turns into
                // DateTime.MinValue.
                DateTime dataBegin = Convert.ToDateTime(ht["begin"]);
                DateTime dataEnd = Convert.ToDateTime(ht["end"]);
                // The style defaults to A. Only when EnabledABMark equals "1" does QueryAuthority
                // decide: "1" gives B, while "0", any other value or a missing operator leaves A.
                string StyleAAndB = "A";
                PELVOTO.Entity.Sys_InfoSet entitySys_InfoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "EnabledABMark");
                if (entitySys_InfoSet != null)
                {
                    if (entitySys_InfoSet.ItemValue == "1")
                    {
                        PELVOTO.Entity.Pub_Operator entity = PELVOTO.BLL.Pub_Operator.Instance().GetModel(pageMember.OperID);
                        if ((null != entity) && (entity.QueryAuthority == "0"))
                        {
                            StyleAAndB = "A";
                        }
                        else if ((null != entity) && (entity.QueryAuthority == "1"))
                        {
                            StyleAAndB = "B";
                        }

                    }
                }
                Hashtable hta = new Hashtable();
                IList<VW_Park_Month_Query> list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetMonthReport(dataBegin, dataEnd, StyleAAndB);
                hta.Add("data", list);
                // A null list is still sent as data, but with no total key.
                if (list != null)
                {
                    hta.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(hta));
            }
            
        }

        public void GetWorkStationNoReport()
        {
            string data = Request["data"];
            ArrayList listVehicle = (ArrayList)JSON.Decode(data);
            foreach (Hashtable ht in listVehicle)
            {
                DateTime dataBegin = Convert.ToDateTime(ht["begin"]);
                DateTime dataEnd = Convert.ToDateTime(ht["end"]);
                string StyleAAndB = "A";
                PELVOTO.Entity.Sys_InfoSet entitySys_InfoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "EnabledABMark");
                if (entitySys_InfoSet != null)
                {
                    if (entitySys_InfoSet.ItemValue == "1")
                    {
                        PELVOTO.Entity.Pub_Operator entity = PELVOTO.BLL.Pub_Operator.Instance().GetModel(pageMember.OperID);
                        if ((null != entity) && (entity.QueryAuthority == "0"))
                        {
                            StyleAAndB = "A";
                        }
                        else if ((null != entity) && (entity.QueryAuthority == "1"))
                        {
                            StyleAAndB = "B";
                        }

                    }
                }
                Hashtable hta = new Hashtable();
                IList<VW_Park_Month_Query> list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetWorkStationNoReport(dataBegin, dataEnd, StyleAAndB);
                hta.Add("data", list);
                if (list != null)
                {
                    hta.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(hta));
            }

        }

        public void GetWorkOperNameReport()
        {
            string data = Request["data"];
            ArrayList listVehicle = (ArrayList)JSON.Decode(data);
            foreach (Hashtable ht in listVehicle)
            {
                DateTime dataBegin = Convert.ToDateTime(ht["begin"]);
                DateTime dataEnd = Convert.ToDateTime(ht["end"]);
                // Unlike the other two reports, the default here is an empty string. When the
                // setting is off, or the authority is neither "0" nor "1", the query receives an
                // empty style instead of "A".
                string StyleAAndB = "";
                PELVOTO.Entity.Sys_InfoSet entitySys_InfoSet = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "EnabledABMark");
                if (entitySys_InfoSet != null)
                {
                    if (entitySys_InfoSet.ItemValue == "1")
                    {
                        PELVOTO.Entity.Pub_Operator entity = PELVOTO.BLL.Pub_Operator.Instance().GetModel(pageMember.OperID);
                        if ((null != entity) && (entity.QueryAuthority == "0"))
                        {
                            StyleAAndB = "A";
                        }
                        else if ((null != entity) && (entity.QueryAuthority == "1"))
                        {
                            StyleAAndB = "B";
                        }

                    }
                }
                Hashtable hta = new Hashtable();
                IList<VW_Park_Month_Query> list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetWorkOperNameReport(dataBegin, dataEnd, StyleAAndB);
                hta.Add("data", list);
                if (list != null)
                {
                    hta.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(hta));
            }

        }

        #region 查询免费记录
        /// <summary>
        /// Applies no A/B style, unlike the summary reports, and queries free records over the
        /// widened range.
        /// </summary>
        public void DayQueryWorkFree()
        {
            string data = Request["data"];
            ArrayList listVehicle = (ArrayList)JSON.Decode(data);
            foreach (Hashtable ht in listVehicle)
            {
                DateTime dataBegin = Convert.ToDateTime(ht["begin"]);
                DateTime dataEnd = Convert.ToDateTime(ht["end"]);

                // For example, an end of 23:59:59 becomes midnight of the next day.
                dataEnd = dataEnd.AddSeconds(1);//结束时间上加1秒，保证数据及时性。保证查询完整
                Hashtable hta = new Hashtable();
                IList<VW_TelneVia_Park_Day_Query> list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryFree_TelneVia(dataBegin, dataEnd);
                hta.Add("data", list);
                if (list != null)
                {
                    hta.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(hta));
            }

        }
        #endregion
    }
}
