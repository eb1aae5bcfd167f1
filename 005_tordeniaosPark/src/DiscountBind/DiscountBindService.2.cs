using tordenia.os.Util;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.DiscountBind
{
    public partial interface DiscountBindService
    {
    }
}
