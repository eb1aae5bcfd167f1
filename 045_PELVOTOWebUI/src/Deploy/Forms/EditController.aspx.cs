/*
 * Prepares the controller edit form from the query string, reading the type, own id and parent id,
 * setting isTcp from the kind of parent node and loading the customer code that IsVelrelio reports
 * on.
 */
using System;

using System.Web;

using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function;
using System.Data;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public class EditController : BasePage
    {
        public int TypeID;
        public int ID;
        public int PID;
        public string isTcp;
        public string Customercode;

        protected string IsVelrelio
        {
            get
            {
                if (Customercode == "VELRELIO")
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // TryParse leaves a field at 0 when its value is missing or not numeric.
            int.TryParse(Request["typeid"], out TypeID);
            int.TryParse(Request["id"], out ID);
            int.TryParse(Request["pid"], out PID);

            // isTcp is "false" only when a positive parent id resolves to a VirtualNode; a missing
            // parent also gives "true".
            if (PID > 0 && NodeBase.Get(PID) is VirtualNode)
            {
                isTcp = "false";
            }
            else
            {
                isTcp = "true";
            }

            DataSet dsCustomerCode = Sys_InfoSet.Instance().GetCustomerCode();
            // Only the first row of the first table is read, and its ItemValue decides IsVelrelio.
            Customercode = dsCustomerCode.Tables[0].Rows[0]["ItemValue"].ToString();
        }
    }
}
