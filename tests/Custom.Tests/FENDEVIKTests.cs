/*
 * Tests FENDEVIKService's branch sync against two SQL Server databases: an os database holding
 * Pub_Code rows, and a branch database holding the rows to copy. Each test points the service's
 * data access at the os database through AppSettings. It then inserts one Pub_Code row whose
 * DBConnection is the os and whose Sub_DBConnection is the branch, reads that row back through
 * GetPubCode, and runs one sync call with it. The asserts then count rows on both sides, so the
 * direction of each copy and what gets marked or replaced is checked in the databases themselves.
 */
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Custom.FENDEVIK;
using tordenia.os.Pub.Code;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The FENDEVIK branch sync: the branches come from Pub_Code, and a branch's central-charge records not yet
    /// uploaded are copied from its Sub_DBConnection into its DBConnection and marked uploaded there.
    /// </summary>
    public class FENDEVIKTests
    {
        /// <summary>
        /// AutoId 7 exists only in the branch and AutoId 8 exists on both sides, so the expected
        /// outcome is that 7 is inserted, 8 stays single in the os, and both branch rows are
        /// marked.
        /// </summary>
        [Fact]
        public void BranchChargeRecordsAreCopiedIntoTheOs()
        {
            // Both databases run the same FENDEVIK script, so Park_InOutChargeCenter has the same
            // columns on each side.
            using (var os = new SqlServerStandIn("Os", "075_tordeniaosCustom/db/FENDEVIK.sql"))
            using (var branch = new SqlServerStandIn("Branch", "075_tordeniaosCustom/db/FENDEVIK.sql"))
            {
                // db.type 1 with the sqlserver connection string sends the service's own queries
                // to the os database; Enlist=false keeps each connection out of any ambient
                // transaction.
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", os.ConnectionString + ";Enlist=false");
                // DBConnection is the os itself and Sub_DBConnection the branch, so a copy from
                // Sub_DBConnection into DBConnection moves rows branch to os.
                os.Scalar("INSERT INTO Pub_Code (ID, Name, DBConnection, Sub_DBConnection) VALUES (1, @p0, @p1, @p2)",
                    "B1", os.ConnectionString + ";Enlist=false", branch.ConnectionString + ";Enlist=false");
                branch.Scalar("INSERT INTO Park_InOutChargeCenter (AutoId, CardNo, CardInId, Charge, ChargeDateTime) VALUES (7, 'C7', 70, 5, '2026-01-02 03:04:05')");
                branch.Scalar("INSERT INTO Park_InOutChargeCenter (AutoId, CardNo, CardInId, Charge, ChargeDateTime) VALUES (8, 'C8', 80, 6, '2026-01-02 03:04:05')");
                // The os already holds AutoId 8, which the count of 1 below checks is not inserted
                // a second time.
                os.Scalar("INSERT INTO Park_InOutChargeCenter (AutoId, CardNo, CardInId, Charge) VALUES (8, 'C8', 80, 6)");

                FENDEVIKService service = ObjectFactory.GetService<FENDEVIKService>();
                WSResult codes = service.GetPubCode();
                Assert.Equal(201, codes.Status);
                // Single fails if GetPubCode returns anything but the one row inserted above.
                PubCodeModel item = ((List<PubCodeModel>)codes.Data).Single();

                WSResult res = service.SyncInOutChargeCenter(item);

                Assert.Equal(201, res.Status);
                Assert.Equal(1, System.Convert.ToInt32(os.Scalar("SELECT count(1) FROM Park_InOutChargeCenter WHERE AutoId = 7 AND CardNo = 'C7' AND Charge = 5")));
                Assert.Equal(1, System.Convert.ToInt32(os.Scalar("SELECT count(1) FROM Park_InOutChargeCenter WHERE AutoId = 8")));
                // A count of 2 includes AutoId 8, which was not copied, so a record is marked
                // uploaded even when the os already had it.
                Assert.Equal(2, System.Convert.ToInt32(branch.Scalar("SELECT count(1) FROM Park_InOutChargeCenter WHERE UpLoaded = 1")));
            }
        }

        /// <summary>
        /// The os starts with operator 9, which the branch lacks; a final count of 2 shows the os
        /// list is replaced by the branch's rather than merged.
        /// </summary>
        [Fact]
        public void BranchOperatorsReplaceTheOsOperatorsWithTheirOwnPasswords()
        {
            // Only the os gets the FENDEVIK script, since Pub_Code is read from the os alone and
            // the branch only supplies Pub_Operator.
            using (var os = new SqlServerStandIn("Os", "075_tordeniaosCustom/db/FENDEVIK.sql", "079_TordeNiaCardSystemRoleDAL/db/Roles.sql"))
            using (var branch = new SqlServerStandIn("Branch", "079_TordeNiaCardSystemRoleDAL/db/Roles.sql"))
            {
                AppSettings.Set("db.type", "1");
                AppSettings.Set("db.connection.string.sqlserver", os.ConnectionString + ";Enlist=false");
                os.Scalar("INSERT INTO Pub_Code (ID, Name, DBConnection, Sub_DBConnection) VALUES (1, @p0, @p1, @p2)",
                    "B1", os.ConnectionString + ";Enlist=false", branch.ConnectionString + ";Enlist=false");
                os.Scalar("INSERT INTO Pub_Operator (OperID, OperNo, OperName, Psw) VALUES (9, 'old', 'Old', 'x')");
                // The loop creates operators 0003 and 0004 with passwords secret-3 and secret-4,
                // which the asserts look up by both OperID and OperNo.
                foreach (int id in new[] { 3, 4 })
                    branch.Scalar("INSERT INTO Pub_Operator (OperID, OperNo, OperName, Psw, OperDateTime, CDateTime, LMDateTime, LastLoginTime) VALUES (@p0, @p1, 'Li', @p2, @p3, @p3, @p3, @p3)",
                        id, "000" + id, "secret-" + id, new System.DateTime(2026, 1, 2, 3, 4, 5));

                FENDEVIKService service = ObjectFactory.GetService<FENDEVIKService>();
                PubCodeModel item = ((List<PubCodeModel>)service.GetPubCode().Data).Single();

                WSResult res = service.SyncOperator(item);

                Assert.Equal(201, res.Status);
                Assert.Equal(2, System.Convert.ToInt32(os.Scalar("SELECT count(1) FROM Pub_Operator")));
                Assert.Equal("secret-3", os.Scalar("SELECT Psw FROM Pub_Operator WHERE OperID = 3 AND OperNo = '0003'"));
                Assert.Equal("secret-4", os.Scalar("SELECT Psw FROM Pub_Operator WHERE OperID = 4 AND OperNo = '0004'"));
            }
        }
    }
}
