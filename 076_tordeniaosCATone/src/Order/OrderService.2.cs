using System;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    public partial interface OrderService
    {
    }
}
