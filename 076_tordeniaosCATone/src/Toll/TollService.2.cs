using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    public partial interface TollService
    {
    }
}
