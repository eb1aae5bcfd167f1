/*
 * Reuses the PosB2C access-token contract unchanged under the Ums namespace, adding no members.
 */
using tordenia.UmsService.PosB2C;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class MopAccessToken : PosB2CAccessToken
    {

    }
}
