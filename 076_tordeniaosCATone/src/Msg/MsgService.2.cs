using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    public partial interface MsgService
    {
    }
}
