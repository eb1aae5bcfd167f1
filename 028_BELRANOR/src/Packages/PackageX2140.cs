/*
 * Packet with Command preset to 0x2140, whose Data is two caller-supplied bytes followed by
 * extensionData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELRANOR.Packages
{
    public class PackageX2140 : PackageOneCardBase
    {
        public PackageX2140()
        {
            Command = 0x2140;
        }

        public override int SetData(List<byte> extensionData, params object[] otherFields)
        {
            // Anything but exactly two fields returns 0 and leaves Data unchanged. For example,
            // fields 1 and 2 with the list [AA] give Data 01 02 AA and return 3.
            if (otherFields.Length != 2) return 0;

            List<Byte> data = new List<byte>();
            data.Add(Convert.ToByte(otherFields[0]));
            data.Add(Convert.ToByte(otherFields[1]));
            data.AddRange(extensionData);

            this.Data = data.ToArray();

            return data.Count;
        }
    }
}
