using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Brirafen
{
    public partial interface BrirafenService
    {
    }
}
