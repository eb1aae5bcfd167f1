// Written for the build: ControllerDevice.SetParam sets an IC card length on the 0x2102 system settings frame, but
// TordeNia.CardSystem.Server's X2102ReqPackage holds no such field and no code in the tree tells its byte
// position or values, so this refuses instead of guessing the frame layout.
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// IC卡卡长 (values on the wire unknown)
    /// </summary>
    public enum CardLength
    {
        L18
    }

    public static class X2102ReqPackageCardLength
    {
        extension(X2102ReqPackage req)
        {
            public CardLength CardLength
            {
                set { throw new NotSupportedException("0x2102: the card-length field of the frame is unknown"); }
            }
        }
    }
}
