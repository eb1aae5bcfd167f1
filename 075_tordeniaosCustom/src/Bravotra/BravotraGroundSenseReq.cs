/*
 * Declares an empty request type that has no members to serialize.
 */
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravotra
{
    public class BravotraGroundSenseReq
    {
    }
}
