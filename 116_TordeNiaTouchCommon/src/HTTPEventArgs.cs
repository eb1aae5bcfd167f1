/*
 * Defines the numeric kinds of generated QR codes, whose values also prefix image file names and
 * scene strings, plus a stdcall callback delegate for native code.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;

namespace TordeNia.Touch.Common
{
	public enum QRCodeType
	{
		Undefined=0,
		ParkQRCode = 1,
		MonthlyCardQRCode = 2,
		UserQRCode = 3,
		ParkBookingQRCode = 4,
		InQRCode = 5,
		BerthQRCode = 6,
		ParkPayQRCode=7,
		OutQRCode=8,
		DoorQRCode = 9,
		FindCarQRCode = 10,
		NavMap = 11,
		UnifiedReceivablesQRCode = 12
	}

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void callbackfunc(byte ret, IntPtr retstr);
}
