/*
 * Request package with command 0x2081 and ReqRes 0; the payload is left as the base sets it.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X2081ReqPackage : ReqPackage
	{
		public X2081ReqPackage()
			: base()
		{
			Command = 0x2081;
			ReqRes = 0;
		}
	}
}
