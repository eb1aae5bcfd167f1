using System.ServiceModel;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using tordenia.os.Util;

namespace tordenia.os.CATone.Room
{
    public partial interface RoomService
    {
    }
}
