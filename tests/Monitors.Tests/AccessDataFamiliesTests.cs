using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ALROREN.AM.BLL;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;
using AM = ALROREN.AM.Entity;
using ML = MELTERIA.Entity;

namespace Monitors.Tests
{
    /// <summary>
    /// The access-management families the monitor server (112) reaches through ALROREN.AM.BLL (its cache loads of grants,
    /// count grants, controllers, cards, areas, doors and time sections, its IO-record look-ups): each saved, read back as the
    /// monitor reads it, changed and deleted through the BLL; then the procedures with a rule of their own.
    /// </summary>
    [Collection("DbHelperMSSQL")]   // the data layer's connection string is one static
    public sealed class AccessDataFamiliesTests : IDisposable
    {
        readonly SqlServerStandIn sql;
        /// <summary>
        /// Receives the total row count from the paged GetList and GetListVW calls through ref; no
        /// test here asserts on it.
        /// </summary>
        int count;

        public AccessDataFamiliesTests()
        {
            // the factories read their appSettings key once, before anything touches System.Web (see ALROREN.Tests)
            // (set here as well, so that they hold even when another class has touched System.Web first)
            AppSettings.Set("DAL", "MELTERIA.DAL");
            AppSettings.Set("CA.AM.DAL", "ALROREN.AM.DAL");
            // Forces each static constructor to run now, so it reads the keys just set; if it has
            // already run, this call does nothing and the earlier reading stands.
            RuntimeHelpers.RunClassConstructor(typeof(MELTERIA.Factory.DataAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AM.Factory.DataAccess).TypeHandle);
            sql = new SqlServerStandIn("AlrorenMonitor",
                "060_TordeNiaCardSystemFunction/db/Pageation.sql", "015_MELTERIADAL/db/MELTERIA.sql", "004_ALRORENAMDAL/db/ALROREN_AM.sql",
                "112_ALRORENMonitor/db", "107_ALRORENAMMonitor/db");
            // Every BLL call below reads this one static, which is why the class sits in the
            // DbHelperMSSQL collection.
            DbHelperMSSQL.connectionString = sql.ConnectionString;
        }

        public void Dispose() => sql.Dispose();

        /// <summary>
        /// Builds a door row with fixed defaults whose name is the controller and door joined by a
        /// dash: Door("C01", 1, 5) gives "C01-1" in room 5. A sameRoomId of 0 means the door has no
        /// paired room.
        /// </summary>
        static AM.Acss_DoorSet Door(string controllerNo, int doorNo, int roomId, int sameRoomId = 0) => new AM.Acss_DoorSet
        {
            ControllerNo = controllerNo, DoorNo = doorNo, DoorName = controllerNo + "-" + doorNo, AreaNo = "A1", IOFlag = 1, OpenMode = 1,
            OpenDelay = 3, RoomID = roomId, SameRoomID = sameRoomId, HasMagnet = true, Remark = "", CDateTime = DateTime.Now, LMDateTime = DateTime.Now,
        };

        [Fact]
        public void MonitorCacheLoads_ControllersWithTheirNode_AndCardsWithTheDoorsOfTheirGrant()
        {
            // Node N1 at address 4 goes in by raw SQL; controller C01 hangs on it, and C02 names
            // no node.
            sql.Scalar("INSERT INTO Pub_Node (NodeNo,ModuleID,Address) VALUES (@p0,1,@p1)", "N1", 4);
            Acss_Controller.Instance().Add(new AM.Acss_Controller { ControllerNo = "C01", NodeNo = "N1", Address = 9, CDateTime = DateTime.Now });
            Acss_Controller.Instance().Add(new AM.Acss_Controller { ControllerNo = "C02", Address = 3, CDateTime = DateTime.Now });
            // Add returns the new grant's id, which links the door detail and the card below to
            // this grant.
            int grantId = Acss_GrantM.Instance().Add(new AM.Acss_GrantM { GrantName = "Staff", CDateTime = DateTime.Now });
            Acss_GrantD.Instance().Add(new ML.Acss_GrantD { GrantID = grantId, ControllerNo = "C01", DoorNo = 2, TimeGroupID = 1, CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            // The base card row holds CardID 12345678, which the card view read below returns for
            // card 1001.
            sql.Scalar("INSERT INTO Pub_CardInfo (CardNo,CardID,UserNo,CardMaterial) VALUES (@p0,@p1,@p2,1)", "1001", "12345678", "U1");
            Acss_CardInfo.Instance().Add(new AM.Acss_CardInfo { CardNo = "1001", CardStatus = 3, GrantID = grantId, StartDate = DateTime.Today, ExpiryDate = DateTime.Today.AddYears(1), IssueDateTime = DateTime.Now, LMDateTime = DateTime.Now });

            // what DefaultBootstrapper.LoadCacheAllData reads
            var controllers = Acss_Controller.Instance().GetListVW(int.MaxValue, 1, "", "", ref count);
            // The view takes NodeAddress from the node, giving 4 for C01; C02 has no node and
            // reads 0.
            Assert.Equal(4, controllers.Single(c => c.ControllerNo == "C01").NodeAddress);
            Assert.Equal(0, controllers.Single(c => c.ControllerNo == "C02").NodeAddress);
            // The controller keeps its own Address of 9, apart from its node's address of 4.
            Assert.Equal(9, Acss_Controller.Instance().GetControllerAndNode("C01").Address);
            // The filter is passed as raw where-clause text. A page size of int.MaxValue with page
            // 1 returns every matching row in one page.
            var card = Assert.Single(Acss_CardInfo.Instance().GetListVW(int.MaxValue, 1, " where CardStatus=3 ", "", ref count));
            // The single view row combines the card, the door its grant names (C01, door 2) and
            // the grant's name.
            Assert.Equal(("12345678", "C01", 2, "Staff"), (card.CardID, card.ControllerNo, card.DoorNo, card.GrantName));
            Assert.Single(Acss_GrantD.Instance().GetList());
            // No count grants or time sections were added, so these lists come back empty.
            Assert.Empty(Acss_CounsGrantD.Instance().GetList());
            Assert.Empty(Acss_TimeSectD.Instance().GetList());
        }

        [Fact]
        public void Door_SavedReadChangedDeleted()
        {
            var doors = Acss_DoorSet.Instance();
            int id = doors.Add(Door("C01", 1, 5));
            // Add returns the new row's id, which is positive.
            Assert.True(id > 0);
            var listed = Assert.Single(doors.GetList(int.MaxValue, 1, "", "", ref count));
            Assert.Equal("C01-1", listed.DoorName);

            var door = doors.GetModel(id);
            door.DoorName = "Lobby";
            door.OpenDelay = 8;
            Assert.True(doors.Update(door));
            Assert.Equal("Lobby", doors.GetModel(id).DoorName);
            // The unpaged GetList reflects the change to OpenDelay from 3 to 8.
            Assert.Equal(8, doors.GetList().Single().OpenDelay);

            Assert.True(doors.Delete(id));
            Assert.Null(doors.GetModel(id));
        }

        [Fact]
        public void Controller_SavedReadChangedDeleted()
        {
            var controllers = Acss_Controller.Instance();
            int id = controllers.Add(new AM.Acss_Controller { ControllerNo = "C01", FullName = "North", Address = 3, AreaNo = "A1", Channel = "10.0.0.9", CDateTime = DateTime.Now });
            Assert.True(id > 0);
            Assert.Equal("North", controllers.GetControllerAndNode("C01").FullName);

            // Controllers are read, changed and deleted by ControllerNo, not by the id that Add
            // returned.
            var controller = controllers.GetModel("C01");
            controller.FullName = "South";
            Assert.True(controllers.Update(controller));
            // This overload sets only the last record index. The re-read below shows FullName
            // still "South" from the update before it.
            Assert.True(controllers.Update("C01", 42L));   // the WG monitor keeps the last record index it read
            controller = controllers.GetModel("C01");
            Assert.Equal("South", controller.FullName);
            Assert.Equal(42L, controller.ControllerLastRecordIndex);

            Assert.True(controllers.Delete("C01"));
            Assert.Null(controllers.GetModel("C01"));
        }

        [Fact]
        public void Area_SavedReadChangedDeleted_AndItsLinkedAreasSet()
        {
            var areas = Acss_AreaParams.Instance();
            // Areas are keyed by AreaNo, so the value Add returns is not used.
            areas.Add(new AM.Acss_AreaParams { AreaNo = "A1", Location = 2, Remark = "hall", CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            var area = Assert.Single(areas.GetList(int.MaxValue, 1, "", "", ref count));
            Assert.Equal("hall", areas.GetModel("A1").Remark);

            area.Remark = "lobby";
            Assert.True(areas.Update(area));
            Assert.Equal("lobby", areas.GetModel("A1").Remark);
            // Stores the linked area ids as one comma-separated text, "3,4", on the area found by
            // its AreaID.
            Assert.True(areas.Update(area.AreaID, "3,4"));
            Assert.Equal("3,4", areas.GetModel("A1").AreaIDS);

            Assert.True(areas.Delete("A1"));
            Assert.Null(areas.GetModel("A1"));
        }

        [Fact]
        public void GrantDetail_SavedReadChangedDeleted()
        {
            var details = Acss_GrantD.Instance();
            // GrantID 7 has no grant master row in this database, and the detail still saves and
            // reads back.
            int id = details.Add(new ML.Acss_GrantD { GrantID = 7, ControllerNo = "C01", DoorNo = 1, TimeGroupID = 1, CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            Assert.Equal("C01", Assert.Single(details.GetList()).ControllerNo);

            var detail = details.GetModel(id);
            detail.TimeGroupID = 2;
            Assert.True(details.Update(detail));
            Assert.Equal(2, details.GetModel(id).TimeGroupID);

            Assert.True(details.Delete(id));
            Assert.Empty(details.GetList());
        }

        [Fact]
        public void CountGrantDetail_SavedReadChangedDeleted()
        {
            var details = Acss_CounsGrantD.Instance();
            // A count-grant detail carries its own validity window (today to 30 days on) and an
            // enable flag for each time slot.
            int id = details.Add(new AM.Acss_CounsGrantD { GrantID = 7, ControllerNo = "C01", DoorNo = 1, TimeGroupID = 1, EnableTime1 = true, CDateTime = DateTime.Now, LMDateTime = DateTime.Now, StartTime = DateTime.Today, ExpireTime = DateTime.Today.AddDays(30) });
            Assert.True(Assert.Single(details.GetList()).EnableTime1);

            var detail = details.GetModel(id);
            detail.EnableTime2 = true;
            Assert.True(details.Update(detail));
            Assert.True(details.GetModel(id).EnableTime2);

            Assert.True(details.Delete(id));
            Assert.Empty(details.GetList());
        }

        [Fact]
        public void Card_SavedReadChangedDeleted()
        {
            var cards = Acss_CardInfo.Instance();
            // No base card row exists here, and the card still saves; GetList returns it from the
            // card table alone.
            cards.Add(new AM.Acss_CardInfo { CardNo = "1001", CardStatus = 3, GrantID = 7, GrantStr = "7", StartDate = DateTime.Today, ExpiryDate = DateTime.Today.AddYears(1), IssueDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            Assert.Equal("1001", Assert.Single(cards.GetList()).CardNo);

            var card = cards.GetModel("1001");
            card.GrantID = 8;
            Assert.True(cards.Update(card));
            Assert.Equal(8, cards.GetModel("1001").GrantID);

            Assert.True(cards.Delete("1001"));
            Assert.Empty(cards.GetList());

            // a card number with letters is added like any other (no conversion of it to a number after the insert)
            cards.Add(new AM.Acss_CardInfo { CardNo = "AB1001", CardStatus = 3, GrantID = 7, StartDate = DateTime.Today, ExpiryDate = DateTime.Today.AddYears(1), IssueDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            // The number "AB1001" reads back unchanged under its own key.
            Assert.Equal("AB1001", cards.GetModel("AB1001").CardNo);
        }

        [Fact]
        public void TimeSection_SavedReadChangedDeleted()
        {
            var sections = Acss_TimeSectD.Instance();
            var day = DateTime.Today;
            var section = new AM.Acss_TimeSectD { GroupID = 1, WeekNo = 2, Start1 = day.AddHours(8), End1 = day.AddHours(18) };
            // Slot 1 runs 08:00 to 18:00. The other five slots are all set to today's midnight,
            // with the start equal to the end.
            section.Start2 = section.End2 = section.Start3 = section.End3 = section.Start4 = section.End4 = section.Start5 = section.End5 = section.Start6 = section.End6 = day;
            int id = sections.Add(section);
            Assert.Equal(2, Assert.Single(sections.GetList()).WeekNo);

            section = sections.GetModel(id);
            section.End1 = day.AddHours(20);
            Assert.True(sections.Update(section));
            // The update moves the end of slot 1 from 18:00 to 20:00, checked by its hour.
            Assert.Equal(20, sections.GetModel(id).End1.Hour);

            Assert.True(sections.Delete(id));
            Assert.Empty(sections.GetList());
        }

        [Fact]
        public void IORecord_SavedReadChangedDeleted()
        {
            var records = Acss_IORecord.Instance();
            // IO-record ids are long, unlike the int ids of the other families.
            long id = records.Add(new ML.Acss_IORecord { ControllerNo = "C01", DoorNo = 1, CardID = "12345678", CardMaterial = 1, IODateTime = DateTime.Now, OpenMode = 3, CollectDateTime = DateTime.Now });
            Assert.True(id > 0);
            // A page of one row, filtered by the record's controller, door and open mode, holds
            // exactly this record.
            Assert.Single(records.GetList(1, 1, " where ControllerNo ='C01' and DoorNo = 1 and (OpenMode = 3) ", "", ref count));

            var record = records.GetModel(id);
            record.OpenMode = 9;
            Assert.True(records.Update(record));
            // The update changes OpenMode from 3 to 9.
            Assert.Equal(9, records.GetList().Single().OpenMode);

            Assert.True(records.Delete(id));
            Assert.Null(records.GetModel(id));
        }

        [Fact]
        public void DoorBoundToARoom_LeavesItWhenUnbound_AndTakesItAgainWhenRebound()
        {
            var doors = Acss_DoorSet.Instance();
            int id = doors.Add(Door("C01", 1, 0));
            int other = doors.Add(Door("C01", 2, 0));

            // Binds the first door to room 12; the second door stays unbound in room 0.
            doors.DoorSetBindAdd(id, 12, false);
            Assert.Equal(12, doors.GetModel(id).RoomID);

            // Unbinding room 12 sets the door's RoomID to 0, and rebinding room 12 gives it 12
            // again. The door that was never bound stays at 0.
            doors.DoorSetUnBind(12);
            Assert.Equal(0, doors.GetModel(id).RoomID);
            doors.DoorSetReBind(12);
            Assert.Equal(12, doors.GetModel(id).RoomID);
            Assert.Equal(0, doors.GetModel(other).RoomID);
        }

        [Fact]
        public void GrantCopied_WithItsDoors_UnderANewGrant()
        {
            var grants = Acss_GrantM.Instance();
            int grantId = grants.Add(new AM.Acss_GrantM { GrantName = "Staff", Remark = "day", CDateTime = DateTime.Now });
            Acss_GrantD.Instance().Add(new ML.Acss_GrantD { GrantID = grantId, ControllerNo = "C01", DoorNo = 1, TimeGroupID = 1, CDateTime = DateTime.Now, LMDateTime = DateTime.Now });
            Acss_GrantD.Instance().Add(new ML.Acss_GrantD { GrantID = grantId, ControllerNo = "C01", DoorNo = 2, TimeGroupID = 1, CDateTime = DateTime.Now, LMDateTime = DateTime.Now });

            // The copy gets a new id, the same name and COperID 5. Both door details are copied
            // under the new id.
            Assert.True(grants.CopyAcssGrantM(grantId, 5));
            var copy = grants.GetList().Single(g => g.AutoID != grantId);
            Assert.Equal("Staff", copy.GrantName);
            Assert.Equal(5, copy.COperID);
            // The copy's door numbers, sorted, must be exactly 1 and 2.
            Assert.Equal(new[] { 1, 2 }, Acss_GrantD.Instance().GetList().Where(d => d.GrantID == copy.AutoID).Select(d => d.DoorNo).OrderBy(n => n));

            // Copying a grant id that does not exist returns false.
            Assert.False(grants.CopyAcssGrantM(9999, 5));
        }

        [Fact]
        public void SameDoorCheck_IsTrueOnlyWhileThePairedDoorWasPassedInTheLastThreeMinutes()
        {
            var doors = Acss_DoorSet.Instance();
            // The two doors of C01 point at each other: door 1 is in room 21 and pairs with room
            // 22, and door 2 is in room 22 and pairs with room 21. C02's door is in room 30 with
            // no partner.
            doors.Add(Door("C01", 1, 21, 22));   // its partner is the door of room 22
            doors.Add(Door("C01", 2, 22, 21));
            doors.Add(Door("C02", 1, 30));
            var records = Acss_IORecord.Instance();
            var check = ALROREN.AM.Factory.DataAccess.CreateAcss_IORecord();   // no BLL passes the check on: the DAL's own

            // With no IO records yet, the check is false.
            Assert.False(check.CheckSameDoor("C01", 1));
            records.Add(new ML.Acss_IORecord { ControllerNo = "C01", DoorNo = 2, CardID = "1", IODateTime = DateTime.Now.AddMinutes(-5), OpenMode = 3, CollectDateTime = DateTime.Now });
            // A pass through door 2 five minutes ago falls outside the three minutes, so the check
            // is still false.
            Assert.False(check.CheckSameDoor("C01", 1));
            records.Add(new ML.Acss_IORecord { ControllerNo = "C01", DoorNo = 2, CardID = "1", IODateTime = DateTime.Now, OpenMode = 3, CollectDateTime = DateTime.Now });
            // A pass through door 2 just now makes the check true for its partner, door 1.
            Assert.True(check.CheckSameDoor("C01", 1));
            // C02's door has no paired room, so it stays false even with recent records in the
            // table.
            Assert.False(check.CheckSameDoor("C02", 1));
        }
    }
}
