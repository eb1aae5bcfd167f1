/*
 * Declares no members of its own beyond those it inherits from RespBase.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    [DataContract]
    public class RespOutPay:RespBase
    {
    }
}
