using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Token
{
    public partial interface TokenService
    {
    }
}
