/*
 * Builds pass-record frames (record type 0x30) with CounsLocalBytePack and checks three things. A
 * packed record unpacks to the same type, card number and time. PackageStreamReader keeps a
 * partial frame from one read and completes it with the next. Card-number conversion round-trips
 * numbers whose low byte is zero.
 */
using System;
using System.Linq;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Couns;
using Xunit;

namespace CardServer.Tests
{
    public class CounsPacketTests
    {
        /// <summary>
        /// The same CounsLocalBytePack(false) settings pack the frame here and are given to the
        /// reader and the unpacker, so both sides agree on the format.
        /// </summary>
        private static byte[] RecordFrame(string cardNo, DateTime time)
        {
            var rec = new X30ResPackage { RecordType = 0x30, CardNo = cardNo, RecordTime = time };
            return new CounsLocalBytePack(false).Pack(rec);
        }

        [Fact]
        public void StreamReader_KeepsTheStartOfAFrameThatArrivesWithTheNextRead()
        {
            byte[] first = RecordFrame("2C01", new DateTime(2026, 1, 2, 3, 4, 0));
            byte[] second = RecordFrame("0A", new DateTime(2026, 1, 2, 3, 5, 0));
            var reader = new PackageStreamReader(new CounsLocalBytePack(false));

            // one read brings the first frame and the first 5 bytes of the second, the next read the rest
            var read1 = first.Concat(second.Take(5)).ToArray();
            var read2 = second.Skip(5).ToArray();

            // The first read holds one whole frame and five stray bytes; only the whole frame may
            // come out, and the five bytes must be held back.
            Assert.Single(reader.ReadPackage(read1, read1.Length));
            var packages = reader.ReadPackage(read2, read2.Length);

            // Exactly one package, with card "0A", shows the held bytes were joined to the rest
            // instead of being dropped or parsed on their own.
            Assert.Single(packages);
            Assert.Equal("0A", packages[0].Create<X30ResPackage>().CardNo);
        }

        [Fact]
        public void PassRecord_SentAsAFrame_KeepsItsTypeCardNoAndTime()
        {
            var res = new CounsLocalBytePack(false).UnPack(RecordFrame("2C01", new DateTime(2026, 1, 2, 3, 4, 0))).Create<X30ResPackage>();

            Assert.Equal(0x30, res.RecordType);
            Assert.Equal("2C01", res.CardNo);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 0), res.RecordTime);
        }

        [Fact]
        public void CardNo_OfANumberWhoseLowByteIsZero_ConvertsBackToThatNumber()
        {
            // 256 is 0x100 and 65536 is 0x10000; both have a zero low byte, which the conversion
            // must not strip.
            Assert.Equal(256UL, CounsByteConvert.CardNoToNum(CounsByteConvert.NumToCardNo("256")));
            Assert.Equal(65536UL, CounsByteConvert.CardNoToNum(CounsByteConvert.NumToCardNo("65536")));
        }
    }
}
