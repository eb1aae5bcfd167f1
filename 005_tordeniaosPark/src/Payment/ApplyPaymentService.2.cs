using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Payment
{
    public partial interface ApplyPaymentService
    {
    }
}
