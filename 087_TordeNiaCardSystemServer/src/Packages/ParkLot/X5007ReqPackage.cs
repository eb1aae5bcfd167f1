/*
 * Request 0x5007 whose one-byte payload is set through Minute.
 */
namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X5007ReqPackage : ReqPackage
	{
		public X5007ReqPackage()
			: base()
		{
			Command = 0x5007;
			ReqRes = 0;
			Data = new byte[1];
		}

		public byte Minute
		{
			set
			{
				Data[0] = value;
			}
		}
	}
}
