/*
 * Page class derived from PageBase with an empty load handler and no members of its own.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
namespace tordenia.CATone.Web.Msg
{
    public class MsgNew : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
