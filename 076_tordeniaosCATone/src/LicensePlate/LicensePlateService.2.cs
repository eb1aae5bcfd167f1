using System.Collections.Generic;
using System.ServiceModel;

using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
}
