using System;
using tordenia.os.CATone;
using tordenia.os.Util;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class ParkBusinessTests
    {
        readonly CatoneFixture db;
        public ParkBusinessTests(CatoneFixture db) { this.db = db; }

        // job: vehicle in/out and find-my-car - the park reports a car parking in a bay and leaving it; the bay record gets its out time
        [Fact]
        public void CarInAndOutOfBayIsRecordedForFindMyCar()
        {
            // the contract as the console's host resolves it (ParkService -> ParkBusiness)
            ParkService park = ObjectFactory.GetService<ParkService>();
            var inDate = new DateTime(2026, 2, 3, 8, 0, 0);
            var outDate = new DateTime(2026, 2, 3, 9, 30, 0);

            Assert.Equal(0, park.UploadInParkLocation(9, "LOC-001", "B-12", "B区12号", inDate).ErrCode);
            Assert.Equal(0, park.UploadOutParkLocation(9, "LOC-001", "B-12", "B区12号", outDate).ErrCode);

            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_ParkLocation WHERE AreaID=9 AND LicensePlate='LOC-001' AND ParkLotNo='B-12'")));
            Assert.Equal(outDate, Convert.ToDateTime(db.Scalar("SELECT OutDate FROM Cat_ParkLocation WHERE AreaID=9 AND LicensePlate='LOC-001'")));
        }

        // the branch leaving a bay rests on: a car never seen in that bay is refused
        [Fact]
        public void LeavingABayNeverEnteredIsRefused()
        {
            var result = ObjectFactory.GetService<ParkService>().UploadOutParkLocation(9, "LOC-404", "B-99", "B区99号", DateTime.Now);
            Assert.Equal(1, result.ErrCode);
        }
    }
}
