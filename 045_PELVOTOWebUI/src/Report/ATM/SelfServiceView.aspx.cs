/*
 * Loads one self-service workstation record for display and turns its numeric status into a label.
 * On the first request only, Page_Load reads the id query value and, when it is positive, replaces
 * WorkStation with the model fetched through the business layer. Both WorkStation and
 * GetCurrentStateName are protected, which in Web Forms lets the page's markup reach them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.WebUI.Base;
using PELVOTO.Entity;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Report.ATM
{
    public partial class SelfServiceView : PELVOTO.WebUI.Base.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int id = 0;
                // TryParse leaves id at 0 when the value is missing or not numeric, such as "abc",
                // so the lookup below is skipped.
                int.TryParse(Request.QueryString["id"], out id);
                if (id > 0)
                {
                    WorkStation =
                        BLL.Park_SelfServiceWorkStation.Instance().GetModel(id);
                }
            }
        }
        /// <summary>
        /// Maps status codes 0 through 10 to fixed labels. Any other value, such as -1 or 11,
        /// matches no case and returns the default 未知.
        /// </summary>
        protected string GetCurrentStateName(int status)
        {
            string worktype = "未知";
            switch (status)
            {
                case 0:
                    worktype = "自助机软件未开启";
                    break;
                case 1:
                    worktype = "正常运行";
                    break;
                case 2:
                    worktype = "纸币识别故障";
                    break;
                case 3:
                    worktype = "纸币找零故障";
                    break;
                case 4:
                    worktype = "硬币识别故障";
                    break;
                case 5:
                    worktype = "硬币找零故障";
                    break;
                case 6:
                    worktype = "钱币不足";
                    break;
                case 7:
                    worktype = "打印机故障";
                    break;
                case 8:
                    worktype = "进入维护状态";
                    break;
                case 9:
                    worktype = "打印机缺纸";
                    break;
                case 10:
                    worktype = "钱币已满";
                    break;
            }
            return worktype;
        }
        /// <summary>
        /// Starts as an empty entity, so it is non-null on postbacks and when the id is missing or
        /// not positive. Otherwise GetModel's result replaces it.
        /// </summary>
        protected Entity.Park_SelfServiceWorkStation WorkStation = new Entity.Park_SelfServiceWorkStation();
    }
}
