/*
 * User control exposing two client callback names and two flags as settable properties; its load
 * handler is empty and nothing in this class reads them.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
namespace tordenia.CATone.Web.Controls
{
    public class AreaSelector : UserControlBase
    {
        public string OnClientSelectSuccess { get; set; }
        public string OnClientSelectCancel { get; set; }
        public bool AutoConfirmOnScanSuccess { get; set; }
        public bool CheckVisitorNotice { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
