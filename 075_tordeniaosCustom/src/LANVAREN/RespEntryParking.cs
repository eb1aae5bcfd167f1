/*
 * Empty data contract for the entry-parking reply; all of its members come from RespBase.
 */
namespace tordenia.os.Custom.LANVAREN
{
   [System.Runtime.Serialization.DataContractAttribute]
   public class RespEntryParking : RespBase
    {
    }
}
