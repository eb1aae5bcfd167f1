using System;
using System.Diagnostics;
using System.Threading;
using tordenia.os.CATone;
using tordenia.os.CATone.AcssInOut;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class AcssInOutTests
    {
        readonly CatoneFixture db;
        public AcssInOutTests(CatoneFixture db) { this.db = db; }

        // job: vehicle in/out (access control) - an access entry handed to the upload manager is saved by its
        // processor thread as an entry record
        [Fact]
        public void AccessEntryIsSavedByTheUploadManager()
        {
            AcssInDataUploadManager.AddData(new InInfo(9107, 71, "A9107", null, new DateTime(2026, 5, 1, 9, 0, 0), null, 0, 0, "Wang", null, "North"));

            var clock = Stopwatch.StartNew();
            long saved = 0;
            while (saved == 0 && clock.Elapsed < TimeSpan.FromSeconds(15))
            {
                Thread.Sleep(100);
                saved = Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_AcssInOut WHERE AreaID=9107 AND CardNo='A9107' AND IOFlag=1 AND GateName='North'"));
            }
            Assert.Equal(1L, saved);
        }
    }
}
