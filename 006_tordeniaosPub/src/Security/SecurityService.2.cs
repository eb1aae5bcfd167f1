using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.BlackList;

namespace tordenia.os.Pub.Security
{
    public partial interface SecurityService
    {
    }
}
