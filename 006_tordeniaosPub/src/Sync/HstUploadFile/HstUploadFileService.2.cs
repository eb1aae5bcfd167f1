using System.Collections.Generic;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Pub.Sync.HstUploadFile
{
    /// <summary>
    /// Data-access side of file uploads. Only single-record saves exist here.
    /// </summary>
    public partial interface HstUploadFileDao
    {
    }
    public partial interface HstUploadFileService
    {
    }

}
