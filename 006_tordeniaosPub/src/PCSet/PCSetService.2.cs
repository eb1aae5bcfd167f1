using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.PCSet
{
    public partial interface PCSetService
    {
    }
}
