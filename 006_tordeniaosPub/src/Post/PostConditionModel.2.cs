using System.Runtime.Serialization;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    /// Adds nothing to PostModel and only gives conditions their own contract type.
    /// </summary>
    [DataContract]
    public class PostConditionModel : PostModel
    {

    }
}
