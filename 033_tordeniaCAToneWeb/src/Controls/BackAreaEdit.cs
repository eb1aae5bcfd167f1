/*
 * Area editing user control whose page load handler is empty, so it adds no behaviour of its own
 * beyond what UserControlBase provides.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.os.Communicator.Communicate;
using System.Web.UI.WebControls.WebParts;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Controls
{
    public class BackAreaEdit : UserControlBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
