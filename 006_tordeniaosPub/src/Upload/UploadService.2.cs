using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// Data-access side of uploads to the central platform. DBType is a settable property, so the
    /// same instance serves whichever database type is set on it.
    /// </summary>
    public partial interface UploadDao
    {
    }
    public partial interface UploadService
    {
    }

}
