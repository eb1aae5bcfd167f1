/*
 * Checks the device frame format read by BytePack. A frame is an F5 start byte, a 14-byte header
 * and the data; the header holds a checksum at bytes 1–2, the length at 3–4, the command at 11–12
 * and the request/response byte at 13. Requests are packed and unpacked back to their fields.
 * Responses are read from frames built by hand with DeviceFrame. Further tests check the length
 * and checksum, reject a short frame, round-trip a PosNo, and split addresses into groups.
 */
using System;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using Xunit;

namespace CardServer.Tests
{
    public class DevicePacketTests
    {
        [Fact]
        public void X2282Request_PacksIntoEscapedFrame_AndUnpacksToTheSameFields()
        {
            // The card ID begins with bytes F5 and FA on purpose, so that escaping is exercised.
            var req = new X2282ReqPackage { CardMaterial = 0x01, CardID = "F5FA010203040506" };
            req.SrcAddr = 0x0102;
            req.DestAddr = 0x0A0B;

            byte[] frame = req.GetPackageBytes();

            Assert.Equal(0xF5, frame[0]);
            // the start byte is the only raw F5; body F5 and FA go out as FA 05 and FA 0A
            Assert.DoesNotContain((byte)0xF5, frame.Skip(1));
            // The frame is 1 start byte, 14 header bytes and 9 data bytes (1 material and 8 ID
            // bytes), plus 2 because the escaped F5 and FA each grow by one byte.
            Assert.Equal(1 + 14 + 9 + 2, frame.Length);

            Package p = new BytePack().UnPack(frame);
            Assert.NotNull(p);
            Assert.Equal(0x2282, p.Command);
            Assert.Equal(0x02, p.ReqRes);
            Assert.Equal(0x0102, p.SrcAddr);
            Assert.Equal(0x0A0B, p.DestAddr);
            // Length counts the unescaped header and data (14 + 9 = 23) and leaves out the start
            // byte.
            Assert.Equal(14 + 9, p.Length);
            Assert.Equal(new byte[] { 0x01, 0xF5, 0xFA, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06 }, p.GetData());
        }

        /// <summary>A frame as a device sends it: F5, 14-byte header, data (test data holds no F5/FA).</summary>
        private static byte[] DeviceFrame(ushort command, byte reqRes, byte[] data)
        {
            // The length excludes the start byte and is written big-endian; 18 data bytes give 32,
            // stored as 0x00 at byte 3 and 0x20 at byte 4.
            int len = 14 + data.Length;
            var frame = new byte[1 + len];
            frame[0] = 0xF5;
            frame[3] = (byte)(len >> 8);
            frame[4] = (byte)len;
            frame[11] = (byte)(command >> 8);
            frame[12] = (byte)command;
            frame[13] = reqRes;
            data.CopyTo(frame, 15);
            return frame;
        }

        [Fact]
        public void X2282Response_FromAFrame_GivesCardMaterialIdDoorAndChannel()
        {
            // The data layout is channel at index 3, door at 4, card material at 5 and an 8-byte
            // card ID from 6 to 13, in 18 bytes.
            var data = new byte[18];
            data[3] = 2;      // channel
            data[4] = 1;      // door
            data[5] = 0x03;   // card material
            new byte[] { 0x00, 0x00, 0x00, 0x00, 0x12, 0x34, 0xAB, 0xCD }.CopyTo(data, 6);
            var res = new BytePack().UnPack(DeviceFrame(0x2282, 1, data)).Create<X2282ResPackage>();

            // The eight ID bytes come back as 16 upper-case hex digits, leading zero bytes
            // included.
            Assert.Equal("000000001234ABCD", res.CardID);
            Assert.Equal(0x03, res.CardMaterial);
            Assert.Equal(1, res.DoorType);
            Assert.Equal(2, res.ChannelNo);
        }

        [Fact]
        public void X2282Response_WithAllZeroCardId_GivesEmptyCardId()
        {
            // With every data byte zero, the card ID is read as an empty string instead of sixteen
            // zeros.
            var res = new BytePack().UnPack(DeviceFrame(0x2282, 1, new byte[18])).Create<X2282ResPackage>();

            Assert.Equal(string.Empty, res.CardID);
        }

        [Fact]
        public void X1000Frame_CarriesLengthAndWordSumChecksumOfTheHeader()
        {
            var req = new X1000ReqPackage { SrcAddr = 0x0001, DestAddr = 0x00FF, FlowNo = 0x0203 };

            byte[] frame = req.GetPackageBytes(true);

            // With no data, the frame is the start byte plus the 14-byte header, and the length
            // field holds 14.
            Assert.Equal(15, frame.Length);
            Assert.Equal(14, (frame[3] << 8) | frame[4]);
            Assert.Equal(0x10, frame[11]);
            Assert.Equal(0x00, frame[12]);
            // checksum: big-endian 16-bit words after the checksum field, added with wraparound
            int sum = 0;
            for (int i = 3; i < 15; i += 2)
                sum += (frame[i] << 8) | frame[i + 1];
            Assert.Equal((ushort)sum, (ushort)((frame[1] << 8) | frame[2]));
        }

        [Fact]
        public void Unpack_RejectsAFrameWhoseDeclaredLengthDoesNotMatch()
        {
            var req = new X2282ReqPackage { CardMaterial = 1, CardID = "0102030405060708" };
            byte[] frame = req.GetPackageBytes();
            // Dropping the last byte leaves the declared length one byte longer than what arrived,
            // and UnPack must return null.
            byte[] truncated = frame.Take(frame.Length - 1).ToArray();

            Assert.Null(new BytePack().UnPack(truncated));
        }

        [Fact]
        public void SystemSettings_WithAPosNo_ReadBackFromTheControllerAsTheSamePosNo()
        {
            // A system-settings request is read back through the X21B2 response type, which shows
            // the two share a 22-byte data layout with PosNo at the same place.
            var req = new X2102ReqPackage { PosNo = 0x0102 };
            byte[] frame = req.GetPackageBytes();

            Package p = new BytePack().UnPack(frame);
            Assert.Equal(14 + 22, p.Length);
            var res = p.Create<X21B2ResPackage>();
            Assert.Equal(0x0102u, res.PosNo);
        }

        [Fact]
        public void GroupPackages_WithSeventeenAddressesSharingALowByte_PutsEachInAGroup()
        {
            // The seventeen addresses are 0x0105, 0x0205 … 0x1105, all with low byte 0x05.
            var addrs = Enumerable.Range(1, 17).Select(i => (ushort)((i << 8) | 0x05)).ToList();

            var groups = PackageUtility.CreateGroupPackages(addrs, 0x2082, new byte[0]);

            // Every address must appear exactly once across the groups, however the groups are
            // split.
            Assert.Equal(addrs, groups.SelectMany(g => g).Select(p => p.DestAddr).OrderBy(a => a).ToList());
        }
    }
}
