/*
 * Shows the status of a self-service workstation record chosen by the id query value. The record
 * is loaded only on the first request, and only for an id above zero. Otherwise WorkStation keeps
 * the empty entity created with the page, which the markup can read.
 */
using PELVOTO.WebUI.Base;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.Common.Localization;

namespace PELVOTO.WebUI.Report.LCD
{
    public class LCDServiceView : PageBase
    {
        //自助工作站记录
        protected PELVOTO.Entity.Park_SelfServiceWorkStation WorkStation = new PELVOTO.Entity.Park_SelfServiceWorkStation();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //获取记录
                int id = 0;
                int.TryParse(Request.QueryString["id"], out id);
                if (id > 0)
                {
                    this.WorkStation = PELVOTO.BLL.Park_SelfServiceWorkStation.Instance().GetModel(id);
                }
            }
        }

        /// <summary>
        /// 获取运行状态的名称
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        protected string GetCurrentStateName(int status)
        {
            // Codes 0 to 10 map to fixed status labels that are not translated. Any other value,
            // such as -1 or 11, gives the 未知 label.
            string name = "未知";
            switch (status)
            {
                case 0: name = "自助机软件未开启"; break;
                case 1: name = "正常运行"; break;
                case 2: name = "纸币识别故障"; break;
                case 3: name = "纸币找零故障"; break;
                case 4: name = "硬币识别故障"; break;
                case 5: name = "硬币找零故障"; break;
                case 6: name = "钱币不足"; break;
                case 7: name = "打印机故障"; break;
                case 8: name = "进入维护状态"; break;
                case 9: name = "打印机缺纸"; break;
                case 10: name = "钱币已满"; break;
            }
            return name;
        }
    }
}
