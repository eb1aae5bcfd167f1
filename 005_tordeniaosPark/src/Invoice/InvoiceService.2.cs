using tordenia.os.Util;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Invoice {
    public partial interface InvoiceService {

    }
}
