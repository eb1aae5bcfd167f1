/*
 * Code-behind for the shift detail report page. It derives directly from Page and has an empty
 * load handler, so it adds no server-side behaviour of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Function;
using TordeNia.Common.Data;
using PELVOTO.BLL;
using System.Data.SqlClient;
//增加使用 创建统计表
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;

namespace PELVOTO.WebUI.Report.V2.Shift
{
    public partial class ShiftDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
