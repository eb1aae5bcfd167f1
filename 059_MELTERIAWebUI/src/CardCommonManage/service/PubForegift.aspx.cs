/*
 * Service page that routes each request to a public parameterless method named by the "method"
 * request value, found by reflection, and writes that method's result to the response.
 * CheckForegift returns the stored foregift amount for one card number.
 */
using System;

using System.Collections;
using System.Collections.Generic;



using TordeNia.CardSystem.Role.WebUI;

using TordeNia.CardSystem.Function;


using MELTERIA.Entity;
using TordeNia.CardSystem.Function.Utils;
using MELTERIA.BLL;


namespace MELTERIA.WebUI.CardCommonManage.service
{
    public partial class PubForegift : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string method = Request["method"];
            Type t = this.GetType();
            System.Reflection.MethodInfo m = t.GetMethod(method);
            // An unknown name gives null and throws here, outside the try, so it never produces
            // the JSON error body; a missing "method" value already makes GetMethod throw.
            if (m == null)
                throw new Exception("method is null");
            try
            {
                m.Invoke(this, null);
            }
            catch (Exception ex)
            {
                // Invoke wraps an exception thrown by the target in TargetInvocationException, so
                // message and stackTrace describe that wrapper.
                Hashtable h = new Hashtable();
                h["error"] = -1;
                h["message"] = ex.Message;
                h["stackTrace"] = ex.StackTrace;
                Response.Write(JSON.Encode(h));
            }
            finally
            {
            }
        }


        public void CheckForegift()
        {
            try
            {
                // Doubling quotes keeps the card number inside the SQL string literal; a missing
                // CardNo becomes an empty string.
                string sCardNo = (Request["CardNo"] ?? "").Replace("'", "''");
                int totalCount = 0;
                IList<MELTERIA.Entity.Pub_Foregift>
                      list = MELTERIA.BLL.Pub_Foregift.Instance().GetList(1, 1, string.Format("where CardNo='{0}' ", sCardNo), "", ref totalCount);
                if (totalCount > 0)
                {
                    Response.Write(list[0].Foregift);
                }
                else
                {
                    Response.Write(0);
                }
            }
            catch
            {
                // Any failure also writes 0, so a caller cannot tell a failed lookup from a card
                // with no record.
                Response.Write(0);
            }
        } 
    }
}
