/*
 * Adds no members of its own; it only carries the inherited work-in members under a separate data
 * contract type.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Operator
{
    [DataContract]
    public class WorkOutBase : WorkInBase
    {
    }
}
