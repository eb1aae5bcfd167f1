/*
 * Checks the Pub sync contracts, the exit records that wait for upload, the type dictionary and
 * user photos against the shared test database. Some tests only check that a host can be opened;
 * others seed rows with SQL and call a Dao or Business class directly. Assertions look for the
 * seeded keys rather than for whole lists.
 */
using System.Collections.Generic;
using tordenia.os.Pub.Sync.HstCharge;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkRecord;
using tordenia.os.Pub.Sync.HstUploadFile;
using tordenia.os.Pub.SysType;
using tordenia.os.Pub.User;
using Xunit;

namespace Services.Tests
{
    /// <summary>tordenia.os.Pub sync contracts and exit records waiting for upload, the type dictionary and user photos.</summary>
    [Collection("Services")]
    public class SyncTests
    {
        readonly ServiceFixture db;
        public SyncTests(ServiceFixture db) { this.db = db; }

        // every overloaded operation has a name of its own, so each host opens
        [Fact]
        public void SyncContractsWithOverloadsAreHosted()
        {
            // An empty using block opens the host and disposes it at once, so the test fails only
            // if opening throws.
            using (db.Host<HstChargeService, HstChargeBusiness>()) { }
            using (db.Host<HstParkEnterService, HstParkEnterBusiness>()) { }
            using (db.Host<HstParkLeaveService, HstParkLeaveBusiness>()) { }
            using (db.Host<HstParkRecordService, HstParkRecordBusiness>()) { }
            using (db.Host<HstUploadFileService, HstUploadFileBusiness>()) { }
        }

        [Fact]
        public void ExitRecordsAreReadFromHistoryAndByTheirZenrerioId()
        {
            // The history row has UploadStatus 0, which is what places it in the unuploaded list;
            // the live row is found only by its HZuId.
            db.Exec("INSERT INTO HST_ParkLeaveHistory(uid, carNumber, UploadStatus, PictureId) VALUES('H1', 'A12345', 0, 'P1')");
            db.Exec("INSERT INTO HST_ParkLeave(uid, carNumber, HZuId) VALUES('L1', 'A12346', 'Z1')");
            // The SQL Server Dao is created directly, with no host or ObjectFactory in between.
            var dao = new HstParkLeaveDaoSqlServer();
            Assert.Equal("P1", Assert.Single(dao.GetUnuploadHisList(), m => m.Uid == "H1").PictureId);
            Assert.Equal("L1", dao.GetParkOut("Z1").Uid);
        }

        [Fact]
        public void CardTypePlatformIdIsSavedOnTheCardTypeOnly()
        {
            db.Exec("INSERT INTO Sys_TypeList(SysType, ItemID, ItemName, LangID) VALUES('FuncCardType', 71, 'Month', 1)");
            // Both rows share ItemID 71 under different SysTypes, so the update must match on
            // SysType as well as on ItemID.
            db.Exec("INSERT INTO Sys_TypeList(SysType, ItemID, ItemName, LangID) VALUES('ParkType', 71, 'Other', 1)");
            // Each dictionary key is the value written to CardTypeItemId, and each value is the
            // ItemID it is matched against.
            Assert.True(new SysTypeBusiness().UpdateOtherItemId(new Dictionary<string, string> { { "G71", "71" } }));
            Assert.Equal("G71", db.Scalar("SELECT CardTypeItemId FROM Sys_TypeList WHERE SysType='FuncCardType' AND ItemID=71"));
            // The ParkType row stays DBNull, which shows that only FuncCardType rows are changed.
            Assert.Equal(System.DBNull.Value, db.Scalar("SELECT CardTypeItemId FROM Sys_TypeList WHERE SysType='ParkType' AND ItemID=71"));
        }

        [Fact]
        public void PhotosAreListedByCondition()
        {
            db.Exec("INSERT INTO Pub_HR_User(UserNo, FstName) VALUES('S0000001', 'Photo One')");
            // Only the UserNo condition is set, and exactly one seeded user must match it.
            var list = new UserBusiness().GetPhotoList(new UserConditionModel { UserNo = "S0000001" });
            Assert.Equal("S0000001", Assert.Single(list).UserNo);
        }
    }
}
