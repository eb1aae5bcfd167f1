/*
 * Serves the daily statistics report by using reflection to call the public query method named by
 * the request's method value. Each query method decodes the data value as a JSON array of
 * condition objects with begin and end times. It runs one business-layer query per condition and
 * writes a JSON object holding data, plus total when the list is not null. Several conditions
 * therefore produce several JSON objects written one after another in the same response.
 * Exceptions thrown inside a query are written as a JSON error object instead.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Report.Day
{
    public class Service : BasePage
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {

            string method_name = this.Request["method"];  //method是哪个函数的参数明名    
            Type self = typeof(Service);
            // DeclaredOnly with Public and Instance limits dispatch to the public instance methods
            // declared in this class, so inherited page members cannot be called. An unknown name
            // throws before any output is written.
            MethodInfo method = self.GetMethod(method_name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null) throw new Exception("method is null");
            try
            {
                // Methods are called with no arguments, so every method reachable here must take
                // no parameters and read its input from Request.
                method.Invoke(this, null); //通常调用invoke來启动
            }
            catch (Exception ex)
            {
                // Invoke wraps exceptions from the called method in a TargetInvocationException,
                // so the message and stack trace written here are those of the wrapper.
                Hashtable result = new Hashtable();
                result["error"] = -1;
                result["message"] = ex.Message;
                result["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(result));
            }
            finally
            {
            }
        }

        /// <summary>
        /// 日统计查询
        /// </summary>
        public void DayQuery()
        {
            string data = Request["data"];
            // The cast needs data to decode to an array. Each element is then treated as a
            // Hashtable of conditions.
            ArrayList arr = (ArrayList)JSON.Decode(data);


            string customercode;
            DataSet ds = PELVOTO.BLL.Sys_InfoSet.Instance().GetCustomerCode();
            customercode = ds.Tables[0].Rows[0]["ItemValue"].ToString();

            foreach (Hashtable cond in arr)
            {
                DateTime begin = Convert.ToDateTime(cond["begin"]);
                DateTime end = Convert.ToDateTime(cond["end"]);
                // The range is widened by one second past the given end. For example, an end of
                // 23:59:59 becomes 00:00:00 of the next day.
                end = end.AddSeconds(1);
                Hashtable result = new Hashtable();

                var list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_Query(begin, end);

                result.Add("data", list);
                // A null list still gets a data entry, but no total key.
                if (list != null)
                {
                    result.Add("total", list.Count);
                }
                
                Response.Write(JSON.Encode(result));
            }

        }

        /// <summary>
        /// 日统计查询
        /// </summary>
        public void DayQuery1()
        {
            string data = Request["data"];
            ArrayList arr = (ArrayList)JSON.Decode(data);
            foreach (Hashtable cond in arr)
            {
                DateTime begin = Convert.ToDateTime(cond["begin"]);
                DateTime end = Convert.ToDateTime(cond["end"]);
                end = end.AddSeconds(1);
                Hashtable result = new Hashtable();
                
                // Same per-condition flow as DayQuery; only the business-layer query called is
                // different.
                var list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().DayQuery(begin, end);

                result.Add("data", list);
                if (list != null)
                {
                    result.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(result));
            }
        }

        /// <summary>
        /// 日统计查询
        /// </summary>
        public void DayQueryWorkStationNo()
        {
            string data = Request["data"];
            ArrayList arr = (ArrayList)JSON.Decode(data);
            foreach (Hashtable cond in arr)
            {
                DateTime begin = Convert.ToDateTime(cond["begin"]);
                DateTime end = Convert.ToDateTime(cond["end"]);
                end = end.AddSeconds(1);
                Hashtable result = new Hashtable();
                
                // The WorkStationNo, OperName and Free variants repeat this flow as well, each
                // calling its own query on VW_Park_InOutDataList.
                var list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryWorkStationNo(begin, end);

                result.Add("data", list);
                if (list != null)
                {
                    result.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(result));
            }
        }

        /// <summary>
        /// 日统计查询
        /// </summary>
        public void DayQueryWorkOperName()
        {
            string data = Request["data"];
            ArrayList arr = (ArrayList)JSON.Decode(data);
            foreach (Hashtable cond in arr)
            {
                DateTime begin = Convert.ToDateTime(cond["begin"]);
                DateTime end = Convert.ToDateTime(cond["end"]);
                end = end.AddSeconds(1);
                Hashtable result = new Hashtable();
//获得查询结果(定制的条件)
                var list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryOperName(begin, end);
                result.Add("data", list);
                if (list != null)
                {
                    result.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(result));
            }
        }

        /// <summary>
        /// 日统计查询
        /// </summary>
        public void DayQueryWorkFree()
        {
            string data = Request["data"];
            ArrayList arr = (ArrayList)JSON.Decode(data);
            foreach (Hashtable cond in arr)
            {
                DateTime begin = Convert.ToDateTime(cond["begin"]);
                DateTime end = Convert.ToDateTime(cond["end"]);
                end = end.AddSeconds(1);
                Hashtable result = new Hashtable();
//获得查询结果(定制的条件)
                var list = PELVOTO.BLL.VW_Park_InOutDataList.Instance().GetListForVW_Park_Day_QueryFree(begin, end);
                result.Add("data", list);
                if (list != null)
                {
                    result.Add("total", list.Count);
                }
                Response.Write(JSON.Encode(result));
            }
        }


    }
}
