using tordenia.os.Pub.Face;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// Video controllers are looked up by a door's other id or by a controller number.
    /// </summary>
    public partial interface VideoCtrlDao
    {
        
    }
    public partial interface VideoCtrlService
    {
    }
}
