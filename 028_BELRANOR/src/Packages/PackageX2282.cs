/*
 * Packet with Command preset to 0x2282, whose Data joins the byte arrays passed as fields and then
 * adds extensionData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELRANOR.Packages
{
    public class PackageX2282 : PackageOneCardBase
    {
        public PackageX2282()
        {
            Command = 0x2282;
        }

        public override int SetData(List<byte> extensionData, params object[] otherFields)
        {
            List<Byte> data = new List<byte>();
            foreach (var field in otherFields)
            {
                // Each field must be a Byte[]; any other type fails the cast with
                // InvalidCastException.
                data.AddRange((Byte[])field);
            }

            // A null extensionData is allowed here, unlike in the base SetData.
            if (extensionData != null)
                data.AddRange(extensionData);

            this.Data = data.ToArray();

            return data.Count;
        }
    }
}
