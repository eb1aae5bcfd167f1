/*
 * Code-behind for a page derived from the card system's BasePage. Its only member is an empty
 * Page_Load, so it adds no behaviour on top of BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.Entity;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.Web.UI.DataVisualization.Charting;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.Util;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Web.Security;
using System.Web.Script.Serialization;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Server;
using Newtonsoft.Json;



namespace PELVOTO.WebUI.Business.ParkVideoGroup
{
    public class VideoGroupMonitorEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {

        /// <summary>
        /// Left empty, so neither the first load nor a postback gets any page-specific setup.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        
    }
}
