/*
 * On every load, reads the current operator's CheckSelfCharge as lower-case text. On first load
 * only, it sets beginTime and endTime to the last hour.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Reports.ParkExchange
{
    public partial class ChangeTotal : TordeNia.Web.BasePages.PageBase
    {
        public string beginTime;
        public string endTime;
        /// <summary>
        /// "ChangeTotal.Price.Hide" setting in appSettings
        /// </summary>
        public static bool HideChangeTotalPrice
        {
            // A missing, empty or non-boolean setting gives false. bool.Parse accepts "true" or
            // "false" in any letter case.
            get
            {
                bool result = false;
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ChangeTotal.Price.Hide"]))
                {
                    try
                    {
                        result = bool.Parse(System.Configuration.ConfigurationManager.AppSettings["ChangeTotal.Price.Hide"]);
                    }
                    catch (Exception)
                    {
                    }

                }

                return result;
            }
        }
        public string CheckSelfCharge = "false";
        protected void Page_Load(object sender, EventArgs e)
        {
            PELVOTO.Entity.Pub_Operator model = PELVOTO.BLL.Pub_Operator.Instance().GetModel(this.OperID);
            // Overwrites the "false" default with the operator's value as lower-case text.
            this.CheckSelfCharge = model.CheckSelfCharge.ToString().ToLower();
            if (!base.Page.IsPostBack)
            {
                DateTime now = DateTime.Now;
                // For example, at 14:30:00 the range is 13:30:00 to 14:30:00 of the same moment's
                // date.
                this.beginTime = now.AddHours(-1.0).ToString("yyyy-MM-dd HH:mm:ss");
                this.endTime = now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
