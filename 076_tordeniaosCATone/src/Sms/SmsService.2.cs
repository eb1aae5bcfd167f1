using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    public partial interface SmsService
    {
    }
}
