/*
 * Generic request built from a command and an optional payload; the payload is copied, and null or
 * empty data leaves Data unset.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class SimpleReqPackage : ReqPackage
    {
        public SimpleReqPackage()
        {

        }

        public SimpleReqPackage(UInt16 command)
            : this(command, null)
        {

        }

        public SimpleReqPackage(UInt16 command, byte[] data)
        {
            this.Command = command;
            if (data != null && data.Length > 0)
            {
                this.Data = new byte[data.Length];
                Array.Copy(data, this.Data, data.Length);
            }
        }
    }
}
