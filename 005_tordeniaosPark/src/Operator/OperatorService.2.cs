using System.Collections.Generic;
using System.ServiceModel;
using System.Data;

namespace tordenia.os.Park.Operator {
    public partial interface OperatorService {
    }
}
