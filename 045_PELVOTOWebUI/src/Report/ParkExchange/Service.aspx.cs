/*
 * Answers report requests with JSON by using reflection to call a public, parameterless method of
 * this class named by the "method" request value. Both query methods read a JSON array of filter
 * objects from "data", or from "filter" when that is empty. They fill defaults for absent fields,
 * run a stored procedure with the configured unit price and write its first result table as JSON.
 * Errors raised inside the invoked method are written back as a JSON object holding error -1, the
 * message and the stack trace.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Collections;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;

namespace PELVOTO.WebUI.Report.ParkExchange
{
    /// <summary>
    /// 停车场换班记录统计报表后台处理程序
    /// </summary>
    public class Service : BasePage
    {
        /// <summary>
        /// Reads the "Price" app setting on each access: a missing or empty value gives 4.00, "5.5"
        /// gives 5.5m, and text that is not a number makes Convert.ToDecimal throw.
        /// </summary>
        protected decimal Price
        {
            get
            {
                String price = ConfigurationManager.AppSettings["Price"];
                if (String.IsNullOrEmpty(price))
                    return (decimal)4.00;
                return Convert.ToDecimal(price);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type thisType = typeof(Service);
            // The binding flags restrict the lookup to public instance methods declared on Service
            // itself, so inherited page members can't be called; a request without "method" makes
            // GetMethod throw on the null name.
            MethodInfo theMethod = thisType.GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // Property accessors and methods that take arguments are refused. This exception is
            // thrown before the try block, so it is not turned into the JSON error reply.
            if (theMethod == null || theMethod.IsSpecialName || theMethod.GetParameters().Length != 0)
                throw new Exception("method is null");
            try
            {
                // Invoke wraps exceptions from the target in TargetInvocationException, so the
                // message written below is the wrapper's message, not the inner one.
                theMethod.Invoke(this, null);
            }
            catch (Exception ex)
            {
                Hashtable tb = new Hashtable();
                tb["error"] = -1;
                tb["message"] = ex.Message;
                tb["stackTrace"] = ex.StackTrace;
                Response.Write(TordeNia.CardSystem.Function.Utils.JSON.Encode(tb));
            }
            finally
            {

            }
        }

        public void GetChargeByOperIdAndWsNo()
        {
            string jsonValue = Request["data"];
            if (string.IsNullOrEmpty(jsonValue))
            {
                jsonValue = Request["filter"];
            }
            // The decoded value is cast to ArrayList and each element to Hashtable, so the input
            // must be a JSON array of objects, e.g. [{"operID":"3","workstationNo":"A1"}].
            ArrayList jsonList = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(jsonValue);
            // One JSON object is written per filter, so an array of two filters yields two objects
            // back to back in the same response.
            foreach (Hashtable aryObj in jsonList)
            {
                // Defaults for an omitted field: operator -1, empty workstation, and the range
                // 1900-01-01 to SqlDateTime.MaxValue.
                int operID = -1;
                string WSNo = "";
                DateTime beginTime = DateTime.Parse("1900-1-1");
                DateTime endTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

                // A blank operID is treated like a missing one and keeps the -1 default.
                if (aryObj["operID"] != null && aryObj["operID"].ToString() != "")
                {
                    operID = Convert.ToInt32(aryObj["operID"]);
                }
                // Only null is checked here; an empty value ends up as the same empty WSNo as the
                // default.
                if (aryObj["workstationNo"] != null)
                {
                    WSNo = Convert.ToString(aryObj["workstationNo"]);
                }

                if (aryObj["begin"] != null && aryObj["begin"].ToString() != "")
                {
                    beginTime = Convert.ToDateTime(aryObj["begin"]);
                }
                if (aryObj["end"] != null && aryObj["end"].ToString() != "")
                {
                    endTime = Convert.ToDateTime(aryObj["end"]);
                }

                // The values are assigned by index just below, so this order must stay in step
                // with them; @WSNo is limited to 30 characters.
                SqlParameter[] parameters = new[]
                                     {
                                         new SqlParameter("@price",SqlDbType.Decimal),
                                         new SqlParameter("@operID",SqlDbType.Int),
                                         new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                                         new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                                         new SqlParameter("@WSNo",SqlDbType.VarChar,30),
                                     };
                parameters[0].Value = Price;
                parameters[1].Value = operID;
                parameters[2].Value = beginTime;
                parameters[3].Value = endTime;
                parameters[4].Value = WSNo;
                var ds = DbHelperMSSQL.RunProcedure("GetChargeByOperIdAndWsNo", parameters, "ds");
                var tb = new Hashtable();
                tb.Add("data", ds.Tables[0]);
                // "total" is added only when rows came back, so an empty result carries "data" but
                // no "total" key.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    tb.Add("total", ds.Tables[0].Rows.Count);
                }

                Response.Write(TordeNia.CardSystem.Function.Utils.JSON.Encode(tb));
            }
        }

        /// <summary>
        /// Runs the same filter handling and parameters as GetChargeByOperIdAndWsNo, differing only
        /// in the stored procedure it calls.
        /// </summary>
        public void GetChargeByOperId()
        {
            string jsonValue = Request["data"];
            if (string.IsNullOrEmpty(jsonValue))
            {
                jsonValue = Request["filter"];
            }
            ArrayList jsonList = (ArrayList)TordeNia.CardSystem.Function.Utils.JSON.Decode(jsonValue);
            foreach (Hashtable aryObj in jsonList)
            {
                int operID = -1;
                string WSNo = "";
                DateTime beginTime = DateTime.Parse("1900-1-1");
                DateTime endTime = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

                if (aryObj["operID"] != null && aryObj["operID"].ToString() != "")
                {
                    operID = Convert.ToInt32(aryObj["operID"]);
                }
                if (aryObj["workstationNo"] != null)
                {
                    WSNo = Convert.ToString(aryObj["workstationNo"]);
                }

                if (aryObj["begin"] != null && aryObj["begin"].ToString() != "")
                {
                    beginTime = Convert.ToDateTime(aryObj["begin"]);
                }
                if (aryObj["end"] != null && aryObj["end"].ToString() != "")
                {
                    endTime = Convert.ToDateTime(aryObj["end"]);
                }

                SqlParameter[] parameters = new[]
                                     {
                                         new SqlParameter("@price",SqlDbType.Decimal),
                                         new SqlParameter("@operID",SqlDbType.Int),
                                         new SqlParameter("@beginChargeDateTime",SqlDbType.DateTime),
                                         new SqlParameter("@endChargeDateTime",SqlDbType.DateTime),
                                         new SqlParameter("@WSNo",SqlDbType.VarChar,30),
                                     };
                parameters[0].Value = Price;
                parameters[1].Value = operID;
                parameters[2].Value = beginTime;
                parameters[3].Value = endTime;
                parameters[4].Value = WSNo;
                var ds = DbHelperMSSQL.RunProcedure("GetChargeByOperId", parameters, "ds");
                var tb = new Hashtable();
                tb.Add("data", ds.Tables[0]);
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    tb.Add("total", ds.Tables[0].Rows.Count);
                }

                // As above, each filter adds its own JSON object to the response.
                Response.Write(TordeNia.CardSystem.Function.Utils.JSON.Encode(tb));
            }
        }
    }
}
