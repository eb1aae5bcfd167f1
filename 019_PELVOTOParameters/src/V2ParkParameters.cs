/*
 * Declares no members, so it behaves exactly like ParkParameters.
 */
namespace PELVOTO.Parameters
{
    public class V2ParkParameters : ParkParameters
    {
    }
}
