/*
 * Empty data-contract class with no members to serialize.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging {
    [DataContract]
    class ChargingResult {
    }
}
