using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Pub.User;

namespace tordenia.os.Pub.Face
{
    public partial interface FaceService
    {
    }
}
