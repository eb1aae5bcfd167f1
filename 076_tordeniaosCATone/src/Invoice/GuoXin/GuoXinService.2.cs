using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;

using tordenia.os.Util;


namespace tordenia.os.CATone.Invoice.GuoXin
{
    public partial interface GuoXinService
    {
    }
}
