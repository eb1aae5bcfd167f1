using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.VideoCtrl
{
    public partial class VideoCtrlModel : ResultData, ClientSyncCommunicatorRequest
    {
    }
}
