using tordenia.os.Util;
using System.Data;
using System.ServiceModel;

namespace tordenia.os.Park.InOutData
{
    public partial interface InOutAbnormalDao
    {
    }
}
