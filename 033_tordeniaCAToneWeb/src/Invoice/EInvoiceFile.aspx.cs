/*
 * Code-behind for a page that shows one electronic invoice. On the first load it fetches the
 * record named by the "id" query value through CAToneInvoiceWebService, stores it in EInvoice, and
 * points the btnViewFileFirst toolbar item at a PDF viewer URL. The read-only properties format
 * that record for the page markup and return null while no record is loaded.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Invoice
{
    public class EInvoiceFile : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected TordeniaToolbarMenuItem btnCouponPrint;
        protected TordeniaToolbarMenuItem btnViewFileFirst;
        protected TordeniaToolbarMenuItem btnViewFile;
        /// <summary>
        /// This stays null when loading fails, which makes every display property below return
        /// null.
        /// </summary>
        private EInvoiceModel _eInvoice;

        protected EInvoiceModel EInvoice
        {
            get { return _eInvoice; }
            set { _eInvoice = value; }
        }

        protected string UpdateTime
        {
            get
            {
                return EInvoice == null ? null : DateUtil.Format(EInvoice.UpdateTime);
            }
        }
        protected string EInvoiceCode
        {
            get
            {
                return EInvoice == null ? null : EInvoice.EInvoiceCode;
            }
        }
        protected string EInvoiceNumber
        {
            get
            {
                return EInvoice == null ? null : EInvoice.EInvoiceNumber;
            }
        }
        protected string Xfmc
        {
            get { return EInvoice == null ? null : EInvoice.Xfmc; }
        }
        protected string Gfmc
        {
            get { return EInvoice == null ? null : EInvoice.Gfmc; }
        }
        protected string Amount
        {
            get
            {
                // The amount is shown with two decimals and the 元 suffix; under a culture that
                // groups digits with commas, 1234.5 shows as "1,234.50元".
                return EInvoice == null ? null : EInvoice.Amount.ToString("N2") + "元";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The record is loaded only on the initial request, not on postbacks.
            if (!IsPostBack)
            {
                // The toolbar's bottom part is shown only for C and WEB clients.
                if (this.ClientSystem == ClientSystem.C || this.ClientSystem == ClientSystem.WEB)
                {
                    ucPageHeader.ShowBottom = true;
                }

                LoadEInvoice();
            }
        }
  
        #region 数据操作方法
        //加载发票
        private void LoadEInvoice()
        {
            try
            {
                CAToneInvoiceWebService webService = ObjectFactory.GetWebService<CAToneInvoiceWebService>();
                // A missing or non-numeric id makes long.Parse throw, and the catch below turns
                // that into the generic load-error message.
                ResResult result = webService.GetEInvoice(long.Parse(Request.QueryString["id"]));
                // A non-zero ErrCode and a null Data are reported with separate messages, and in
                // both cases EInvoice stays null.
                if (result.ErrCode != 0)
                {
                    var msg = string.Format("获取电子发票记录失败: {0}", result.ErrMsg);
                    Logger.GetRoot().Error(msg);
                    tordenia.Util.ClientScript.ShowMessage(msg);
                }
                else if (result.Data == null)
                {
                    var msg = "电子发票记录不存在。";
                    Logger.GetRoot().Error(msg);
                    tordenia.Util.ClientScript.ShowMessage(msg);
                }
                else
                {
                    EInvoice = result.Data as EInvoiceModel;
                    // The path and the invoice's id are encoded into the FileDownload URL (it fetches only
                    // the file address stored with that invoice), and that whole URL is encoded
                    // again as the viewer's file parameter. The viewer decodes one layer to get
                    // the download link.
                    var url = AppUtil.ResolveUrl("~/FileDownload.aspx", string.Format("path={0}&id={1}", HttpHelper.UrlEncode(EInvoice.URL), EInvoice.EInvoiceID), false, false);
                    var viewUrl = string.Format("{0}?file={1}", Page.ResolveUrl("~/scripts/pdf/web/viewer.html"), HttpHelper.UrlEncode(url));
                    // Only the first view item gets the URL; btnViewFile and btnCouponPrint are
                    // not set here.
                    btnViewFileFirst.Url = viewUrl;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("加载电子发票时出现错误。", ex);
                tordenia.Util.ClientScript.ShowMessage("加载电子发票时出现错误。");
            }
        }
        #endregion
    }
}
