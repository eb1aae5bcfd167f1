using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Log {
    public partial interface LogService {
    }
}
