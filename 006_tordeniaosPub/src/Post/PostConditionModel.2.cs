using System.Runtime.Serialization;

namespace tordenia.os.Pub.Post
{
    public partial class PostConditionModel : PostModel
    {

    }
}
