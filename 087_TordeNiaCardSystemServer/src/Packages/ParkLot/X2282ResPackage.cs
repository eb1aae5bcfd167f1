/*
 * Response that reads the first three payload bytes: Addr from byte 0, NodePlace from byte 1 and
 * State from the low two bits of byte 2.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.ParkLot
{
	public class X2282ResPackage : ResPackage
	{
		public X2282ResPackage()
			: base()
		{
		}

		public UInt16 Addr
		{
			get { return Data[0]; }
		}

		public int NodePlace
		{
			get { return Data[1]; }
		}

		public int State
		{
			get { return Data[2] & 0x03; }
		}
	}
}
