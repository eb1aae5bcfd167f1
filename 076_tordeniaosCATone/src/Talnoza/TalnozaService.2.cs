using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.WSModel;
using tordenia.os.Util;


namespace tordenia.os.CATone.Talnoza
{
}
