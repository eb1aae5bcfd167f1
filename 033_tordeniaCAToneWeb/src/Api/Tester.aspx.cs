/*
 * Builds a JSON request from form fields, posts it to an API address, and shows both the request
 * and the response. A drop-down picks one of two request styles. Style 1 wraps the park ID, key,
 * user ID, optional data and optional paging in one envelope; style 2 sends the Data text
 * unchanged. The selection handler rebuilds the address and shows or hides the style-1 panels, and
 * the execute handler validates, sends and reports.
 */
using DefaultHttpCommunicate = tordenia.Util.DefaultHttpCommunicate;
using tordenia.os.Util.CaCenter;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;


using tordenia.Util;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.Util.Packets;

namespace tordenia.CATone.Web.Api
{
    public partial class Tester : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Items are added before the address is built, so SelectedValue is already the
                // first item "1" and no suffix is appended on first load.
                this.InitInterfaceTypes();
                this.InitTestAddress();
            }
        }

        protected void InitInterfaceTypes()
        {
            this.ddlInterfaceTypes.Items.Add(new ListItem("通用接口", "1"));
            this.ddlInterfaceTypes.Items.Add(new ListItem("优停接口", "2"));
        }

        protected void InitTestAddress()
        {
            this.txtTestAddress.Text = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.LastIndexOf("/") + 1);
            if (this.ddlInterfaceTypes.SelectedValue == "2")
            {
                this.txtTestAddress.Text += "EltaRo.aspx";
            }
        }

        protected void InterfaceTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The address is rebuilt from the current page URL each time, so a manual edit to the
            // address box is lost when the style changes.
            InitTestAddress();

            if (this.ddlInterfaceTypes.SelectedValue == "1")
            {
                this.divUserAuth.Visible = true;
                this.divQueryFormat.Visible = true;
            }
            else if (this.ddlInterfaceTypes.SelectedValue == "2")
            {
                this.divUserAuth.Visible = false;
                this.divQueryFormat.Visible = false;
            }
        }

        protected void btnExecute_Click(object sender, EventArgs e)
        {
            this.txtData.Text = this.txtData.Text.Trim();

            // Each style has its own required fields; the first missing one shows a message and
            // stops before any request is sent.
            if (this.ddlInterfaceTypes.SelectedValue == "1")
            {
                if (this.txtUserID.Text.Trim() == "")
                {
                    tordenia.Util.ClientScript.ShowMessage("请输入用户ID");
                    return;
                }
                if (this.txtAppKey.Text.Trim() == "")
                {
                    tordenia.Util.ClientScript.ShowMessage("请输入App密钥");
                    return;
                }
                if (this.txtParkID.Text.Trim() == "")
                {
                    tordenia.Util.ClientScript.ShowMessage("请输入车场分区ID");
                    return;
                }
            }
            else if (this.ddlInterfaceTypes.SelectedValue == "2")
            {
                if (this.txtData.Text.Trim() == "" || this.txtData.Text.Trim() == "{}")
                {
                    tordenia.Util.ClientScript.ShowMessage("请输入Data");
                    return;
                }
            }

            int timeout = 60;
            // Empty or non-numeric input falls back to 60 seconds; the value is multiplied by 1000
            // when sent, so 30 becomes 30000.
            if (!int.TryParse(this.txtTimeout.Text.Trim(), out timeout))
            {
                timeout = 60;
            }

            try
            {
                DefaultHttpCommunicate httpCommunicate = new DefaultHttpCommunicate(string.Format("{0}?method={1}", this.txtTestAddress.Text, this.txtMethod.Text));

                JObject jRequestData = new JObject();
                if (this.ddlInterfaceTypes.SelectedValue == "1")
                {
                    jRequestData["parkId"] = this.txtParkID.Text.Trim();
                    jRequestData["key"] = this.txtAppKey.Text.Trim();
                    jRequestData["ID"] = this.txtUserID.Text.Trim();

                    JObject jData = null;
                    // Blank or {} data is sent as a JSON null under data rather than as an empty
                    // object.
                    if (this.txtData.Text.Trim() != "" && this.txtData.Text.Trim() != "{}")
                    {
                        jData = JObject.Parse(this.txtData.Text);
                    }
                    //jData可以为null
                    jRequestData["data"] = jData;

                    // Paging is added only when both row index and page size are filled, and the
                    // values are sent as strings.
                    if (this.txtRowIndex.Text.Trim() != "" && this.txtPageSize.Text.Trim() != "")
                    {
                        JObject jQueryFormat = new JObject();
                        jQueryFormat["rowindex"] = this.txtRowIndex.Text.Trim();
                        jQueryFormat["pagesize"] = this.txtPageSize.Text.Trim();
                        jRequestData["queryFormat"] = jQueryFormat;
                    }
                }
                if (this.ddlInterfaceTypes.SelectedValue == "2")
                {
                    // Style 2 replaces the whole envelope with the parsed Data text, which was
                    // already checked to be non-empty.
                    jRequestData = JObject.Parse(this.txtData.Text);
                }


                this.txtRequestData.Text = jRequestData.ToString();

                JObject jResponseData = httpCommunicate.Send(jRequestData, timeout * 1000);
                this.txtResponseData.Text = jResponseData.ToString();

                if (this.ddlInterfaceTypes.SelectedValue == "1")
                { 
                    ResJsonPacket jResponse = ResJsonPacket.Create(jResponseData);
                    tordenia.Util.ClientScript.ShowMessage(string.Format("{0}:{1}", jResponse.Status, jResponse.Message));
                }
                if (this.ddlInterfaceTypes.SelectedValue == "2")
                {
                    // Shows True only when code equals 1, followed by info; a response missing
                    // either field throws and lands in the catch below.
                    tordenia.Util.ClientScript.ShowMessage(string.Format("{0}:{1}", jResponseData["code"].ToObject<int>() == 1, jResponseData["info"].ToString()));
                }
            }
            catch (Exception ex)
            {
                // Parse errors in the Data text and send failures both end here; the exception is
                // logged and the user sees only a generic message.
                Logger.GetRoot().Error("测试方法时出现错误", ex);
                tordenia.Util.ClientScript.ShowMessage("测试方法时出现错误");
            }
        }
    }
}
