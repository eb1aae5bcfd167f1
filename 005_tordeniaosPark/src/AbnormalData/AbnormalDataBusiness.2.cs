using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.Park.AbnormalData
{
    public partial class AbnormalDataBusiness : AbnormalDataService
    {
    }
}
