/*
 * An empty data contract that serializes to an object with no members.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor
{
    [DataContract]
    public class ResultList
    {
    }
}
