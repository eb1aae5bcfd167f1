using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using tordenia.Util;
using tordenia.AlipayServices;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Alipay.Fuwu
{
    public partial class Gateway : FuwuGateway
    {
    }
}
