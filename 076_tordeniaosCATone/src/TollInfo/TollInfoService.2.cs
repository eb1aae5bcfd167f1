using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;


using tordenia.os.Util;
using tordenia.os.Common;

using tordenia.os.WSProxy;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.TollInfo
{
    public partial interface TollInfoService
    {
    }
}
