/*
 * User control for editing an area. On first load it fills four fixed electronic-invoice drop-down
 * lists and passes the user ID on to its organization drop-down. Each list is filled with
 * hard-coded text/value pairs inside its own try block, so a failure logs the error and shows a
 * client message without stopping the other lists. It also exposes the communicator's configured
 * server port and whether the TCP server communicator singleton exists and is open.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.Communicator.Communicate;
using tordenia.Util;

namespace tordenia.CATone.Web.Controls
{
    public class AreaEdit : UserControlBase
    {
        protected OrganizationDropdownList organizationDropdownList;
        protected DropDownList ddlEInvoicePlatformType;
        protected DropDownList ddlEInvoiceTaxDiskType;
        protected DropDownList ddlNuoNuoEInvoiceType;
        protected DropDownList ddlEInvoiceSpecificFactor;

        public virtual string _userId { get; set; }

        /// <summary>
        /// Setting the user ID stores it in the base control and also forwards it to the
        /// organization drop-down, so that list works with the same user; reading returns the base
        /// value only.
        /// </summary>
        public override string UserID
        {
            get
            {
                return base.UserID;
            }
            set
            {
                base.UserID = value;
                this.organizationDropdownList.UserID = value;
            }
        }
        protected int ServerPort { get { return tordenia.os.Communicator.ServerConfig.ServerPort; } }
        /// <summary>
        /// True only when the ServerCommunicator singleton exists and its status is Opened; a null
        /// instance yields false instead of throwing.
        /// </summary>
        protected bool IsTCPServiceOpened
        {
            get
            {
                return tordenia.os.Communicator.Communicate.ServerCommunicator.Instance != null && tordenia.os.Communicator.Communicate.ServerCommunicator.Instance.Status == CommunicatorStatus.Opened;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request keeps items from being appended again on each
            // postback, since every loader calls Items.Add.
            if (!IsPostBack)
            {
                //初始化  获取电子发票平台列表
                this.LoadEInvoicePlatformTypeList(); 
                //初始化  获取税盘厂商
                this.LoadEInvoiceTaxDiskTypeList(); 
                //初始化  获取诺诺网发票类型
                this.LoadddlNuoNuoEInvoiceTypeList(); 
                //初始化特定要素
                this.LoadSpecificFactorList();
            }
        }
        /// <summary>
        /// Platform values run from "0" to "7" in the order added; the submitted value is that
        /// string code, not the list index.
        /// </summary>
        protected void LoadEInvoicePlatformTypeList()
        {
            try
            {
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("中税", "0"));
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("百旺", "1"));              
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("百望九赋", "2"));
                //诺诺网运营平台，3
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("诺诺网", "3"));               
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("国信", "4"));
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("银联", "5"));
                //诺诺网全电发票，6
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("诺诺网全电发票", "6"));
                //票通数电发票，7
                this.ddlEInvoicePlatformType.Items.Add(new ListItem("票通数电发票", "7"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载电子发票平台列表", ex);
                ClientScript.ShowMessage("无法加载电子发票平台列表");
            }
        }

        /// <summary>
        /// Tax disk types get the codes "0" to "2".
        /// </summary>
        protected void LoadEInvoiceTaxDiskTypeList()
        {
            try
            {
                this.ddlEInvoiceTaxDiskType.Items.Add(new ListItem("航信税盘", "0"));
                this.ddlEInvoiceTaxDiskType.Items.Add(new ListItem("百旺税盘", "1"));
                this.ddlEInvoiceTaxDiskType.Items.Add(new ListItem("百望税盘", "2"));

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载税盘类型列表", ex);
                ClientScript.ShowMessage("无法加载税盘类型列表");
            }
        }

        /// <summary>
        /// Two business modes, coded "0" and "1".
        /// </summary>
        protected void LoadddlNuoNuoEInvoiceTypeList()
        {
            try
            {
                this.ddlNuoNuoEInvoiceType.Items.Add(new ListItem("独立企业", "0"));
                this.ddlNuoNuoEInvoiceType.Items.Add(new ListItem("服务商", "1"));

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载业务模式列表表", ex);
                ClientScript.ShowMessage("无法加载业务模式列表");
            }
        }

        /// <summary>
        /// Like the other loaders, this logs and shows a message on failure instead of throwing.
        /// </summary>
        protected void LoadSpecificFactorList()
        {
            try
            {
                this.ddlEInvoiceSpecificFactor.Items.Add(new ListItem("普通发票", "0"));
                this.ddlEInvoiceSpecificFactor.Items.Add(new ListItem("不动产经营租赁服务", "1"));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法加载特殊要素列表", ex);
                ClientScript.ShowMessage("无法加载特殊要素列表");
            }
        }
    }
}
