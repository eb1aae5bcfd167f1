/*
 * Exercises the Pub services against the test database through the fixture shared by the
 * "Services" xUnit collection. Each test seeds rows with raw SQL through the fixture, calls a
 * service, and checks the returned models and sometimes the tables themselves. Services are
 * reached in one of three ways: through a client of a host opened by the fixture, straight from
 * ObjectFactory, or through a Dao. Assertions usually pick out their own keys with Contains or
 * Single instead of relying on whole-list contents.
 */
using System;
using tordenia.os.Pub.Company;
using tordenia.os.Pub.Dept;
using PubCardBusiness = tordenia.os.Pub.Card.CardBusiness;
using PubCardService = tordenia.os.Pub.Card.CardService;
using PubOperatorService = tordenia.os.Pub.Operator.OperatorService;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Xunit;

namespace Services.Tests
{
    /// <summary>tordenia.os.Pub services (users, cards, departments, visitors, devices, system settings), hosted and called through their contracts.</summary>
    [Collection("Services")]
    public class PubTests
    {
        /// <summary>
        /// One fixture instance is injected by xUnit for every test in the collection, so all tests
        /// here share it.
        /// </summary>
        readonly ServiceFixture db;
        public PubTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void SystemSettingIsAddedChangedAndRead()
        {
            // The host is disposed when the block ends, so every call to the client has to happen
            // inside it.
            using (var svc = db.Host<SysInfoSetService, SysInfoSetBusiness>())
            {
                // Both writes are expected to return 1, the count of affected rows; the update
                // only finds the row the insert made.
                Assert.Equal(1, svc.Client.InsertItemValue("Pub", "TestItem", "a"));
                Assert.Equal(1, svc.Client.UpdateItemValue("Pub", "TestItem", "b"));
                Assert.Equal("b", svc.Client.GetItemValue("Pub", "TestItem"));
                // An item that was never inserted comes back as null rather than an empty string.
                Assert.Null(svc.Client.GetItemValue("Pub", "NoSuchItem"));
            }
        }
    

        [Fact]
        public void UserNumberIsKnownOnlyOnceRegistered()
        {
            // The user is written straight to the table, so the service only reads it and never
            // registers it itself.
            db.Exec("INSERT INTO Pub_HR_User(UserNo, FstName) VALUES('U0000001', 'Tester')");
            using (var svc = db.Host<UserService, UserBusiness>())
            {
                Assert.True(svc.Client.IsExistFromUserno("U0000001"));
                Assert.False(svc.Client.IsExistFromUserno("U0000002"));
            }
        }

        [Fact]
        public void DevicesAreReadWithTheirTypeAndUnderTheirParent()
        {
            db.Exec("INSERT INTO Pub_DeviceType(DeviceTypeID, LangID, DeviceTypeName) VALUES(3, 1, 'Gate')");
            // The server row is inserted first so that it can take ID 1, which the gate's
            // PDeviceID of 1 points to.
            db.Exec("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, SiteID, Status) VALUES('Site Server', 3, 0, 7, 1)");
            db.Exec("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, SiteID, Status) VALUES('East Gate', 3, 1, 7, 1)");
            using (var svc = db.Host<DeviceService, DeviceBusiness>())
            {
                // This expects the gate to have ID 2, which holds only if the device table was
                // empty before these inserts; DeviceType is the name joined from Pub_DeviceType,
                // not the numeric ID.
                DeviceModel gate = svc.Client.GetDeviceByID(2);
                Assert.Equal("East Gate", gate.DeviceName);
                Assert.Equal("Gate", gate.DeviceType);
                Assert.Contains(svc.Client.GetDeviceListByParentID(1), d => d.DeviceName == "East Gate");
            }
        }

        [Fact]
        public void DepartmentsAreReadWithTheirSubDepartments()
        {
            db.Exec("INSERT INTO Pub_HR_Dept(DeptName, PDeptID, Status) VALUES('Head Office', 0, 1)");
            // The department ID is read back rather than assumed, and the sub-department is then
            // inserted under it.
            int head = Convert.ToInt32(db.Scalar("SELECT DeptID FROM Pub_HR_Dept WHERE DeptName = 'Head Office'"));
            db.Exec("INSERT INTO Pub_HR_Dept(DeptName, PDeptID, Status) VALUES('Workshop', " + head + ", 1)");
            using (var svc = db.Host<DeptService, DeptBusiness>())
            {
                Assert.Equal("Head Office", svc.Client.GetDept(head).DeptName);
                Assert.Contains(svc.Client.GetDeptList(new DeptConditionModel { PDeptID = head }), c => c.DeptName == "Workshop");
                // An ID 1000 past the seeded one is taken to be absent, and a missing department
                // comes back as null.
                Assert.Null(svc.Client.GetDept(head + 1000));
            }
        }

        [Fact]
        public void ADepartmentAddedWithItsThirdPartyIdsIsFoundByName()
        {
            using (var svc = db.Host<DeptService, DeptBusiness>())
            {
                var now = new DateTime(2026, 4, 1, 9, 0, 0);
                // The returned ID is the new row's key, and the lookup by name below must match
                // it.
                int id = svc.Client.AddDept(new DeptModel { DeptName = "Logistics", ThirdpartyId = "HR-9", ThisLeader = "Zhou", OrgType = 1, CreateDate = now, UpdateDate = now });
                Assert.True(id > 0);
                DeptModel found = svc.Client.GetDeptFromDeptName("Logistics");
                Assert.Equal(id, found.DeptID);
                Assert.Equal("HR-9", found.ThirdpartyId);
                Assert.Equal("Zhou", found.ThisLeader);
            }
        }

        [Fact]
        public void AVisitedCompanyIsAddedAndUpdatedUnderItsNewId()
        {
            // the console's visitor sync adds and updates the companies through ObjectFactory
            CompanyService companies = ObjectFactory.GetService<CompanyService>();
            // The service is taken from ObjectFactory rather than hosted, so it runs in-process;
            // results arrive wrapped with ErrCode, ErrMsg and Data2.
            var company = new ExamineCompanyModel { FullName = "Acme Trading", AbbrCode = "ACME", ContactPerson = "Wu", PhoneNo = "13900000011", OtherID = "C-11" };
            var added = companies.AddCompany(company);
            Assert.True(added.ErrCode == 0, added.ErrMsg);
            // Data2 carries the saved model, and its AutoID is the new key used for every read
            // that follows.
            long id = ((ExamineCompanyModel)added.Data2).AutoID;
            Assert.True(id > 0);
            Assert.Equal("Acme Trading", ((ExamineCompanyModel)companies.GetExamineCompany(id).Data2).FullName);

            // The same model instance that was added is renamed and passed back, and reading by
            // the stored ID must show the new name.
            company.FullName = "Acme Holdings";
            var updated = companies.UpdateCompany(company);
            Assert.True(updated.ErrCode == 0, updated.ErrMsg);
            Assert.Equal("Acme Holdings", ((ExamineCompanyModel)companies.GetExamineCompany(id).Data2).FullName);
        }

        [Fact]
        public void LoggedOutCardIsMarkedCancelledAndTheOperationLogged()
        {
            // The card is seeded with status 1, so the status read after the logout can only come
            // from LogoutCard.
            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('U0042', 'E42', '0042', 1, 1, 1, '')");
            using (var svc = db.Host<PubCardService, PubCardBusiness>())
            {
                Assert.Equal(1, svc.Client.GetCard("U0042").Status);
                Assert.Equal(0, svc.Client.LogoutCard("U0042").ErrCode);
                Assert.Equal(6, svc.Client.GetCard("U0042").Status);
            }
            // This runs after the host is closed and checks the operation row that the logout
            // wrote to Pub_CardOperate.
            Assert.Equal(3L, Convert.ToInt64(db.Scalar("SELECT CardOperType FROM Pub_CardOperate WHERE CardNo='U0042'")));
        }

        [Fact]
        public void NewCardNumbersCountOnPastTheIntRangeAndANullConditionListsEveryCard()
        {
            // Any earlier MaxCardNo row is deleted first, so exactly one counter row exists before
            // the insert.
            db.Exec("DELETE FROM Sys_InfoSet WHERE SysType='System' AND ItemName='MaxCardNo'");
            db.Exec("INSERT INTO Sys_InfoSet(SysType, ItemName, ItemValue) VALUES('System', 'MaxCardNo', '2147483647')");
            var cards = ObjectFactory.GetDao<tordenia.os.Pub.Card.CardDao>();
            // Starting from int.MaxValue (2147483647), the first call returns 2147483648 and the
            // second 2147483649, so the counter keeps growing past the 32-bit range.
            Assert.Equal("2147483648", cards.GetNewCardNo());
            Assert.Equal("2147483649", cards.GetNewCardNo());

            db.Exec("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo, CardMaterial, CardStatus, IssueOperID, Remark) VALUES('U0050', 'E50', '0050', 1, 1, 1, '')");
            // A null condition is passed on purpose and must still return the full card list.
            Assert.Contains(ObjectFactory.GetService<PubCardService>().GetCardList(null), c => c.CardNo == "U0050");
        }

        [Fact]
        public void AnOperatorGetsTheRoleAskedForAndIsAddedOnce()
        {
            // Two roles are seeded so that the operator's role can be checked against a role that
            // is not the first one.
            db.Exec("INSERT INTO Pub_Role_Info(FullName, CreateTime) VALUES('admin', '2026-01-01')");
            db.Exec("INSERT INTO Pub_Role_Info(FullName, CreateTime) VALUES('clerk', '2026-01-01')");
            int clerk = Convert.ToInt32(db.Scalar("SELECT AutoID FROM Pub_Role_Info WHERE FullName='clerk'"));
            var operators = ObjectFactory.GetService<PubOperatorService>();
            var model = new tordenia.os.Pub.Operator.OperatorModel { OperNo = "OP-7", OperName = "clerk7", Password = "x", LoginRoleID = clerk, CreateOperID = 1 };
            Assert.True(operators.AddOperator(model));
            Assert.Equal(clerk, Convert.ToInt32(db.Scalar("SELECT LoginRoleID FROM Pub_Operator WHERE OperNo='OP-7'")));
            // A second add with the same OperNo returns false, and the count below shows that no
            // second row was written.
            Assert.False(operators.AddOperator(model));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM Pub_Operator WHERE OperNo='OP-7'")));
        }
            [Fact]
        public void AVisitorsApplicationIsSavedAnsweredAndUploadedOnce()
        {
            // the console's visitor audit hands on the visitor and the application, then the answer under the same OtherID
            GuestService guests = ObjectFactory.GetService<GuestService>();
            // The first save stores the visitor and the application together; the visitor row
            // starts with IsEnable 0.
            Assert.True(guests.SaveGuestData(new GuestInfoModel { OtherID = "V-77", UserName = "Visitor Qian", Mobile = "13800000077", LicensePlate = "V7701", Remark = "supplier" },
                new GuestOrderModel { OrderNo = "202605010001", ApplyDate = new DateTime(2026, 5, 1, 9, 0, 0), InvaliDate = new DateTime(2026, 5, 1, 18, 0, 0), ApplyCausation = "meeting" }));
            // The visitor shows up in the list of new entries exactly once, and its AutoID is kept
            // for the upload step.
            var fresh = Assert.Single(guests.GetNewGuestInfoByNum(10), g => g.OtherID == "V-77");
            Assert.Equal("Visitor Qian", fresh.UserName);
            Assert.Equal("V7701", fresh.LicensePlate);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT IsEnable FROM Pub_ExamineUser WHERE OtherID = 'V-77'")));

            // The answer carries only the OtherID and no OrderNo, yet it must update the existing
            // visitor and the order saved earlier under AudioNo.
            Assert.True(guests.SaveGuestData(new GuestInfoModel { OtherID = "V-77", IsEnable = 1 },
                new GuestOrderModel { InvaliDate = new DateTime(2026, 5, 1, 20, 0, 0), CallBackState = 1 }));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT IsEnable FROM Pub_ExamineUser WHERE OtherID = 'V-77'")));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT CallBackState FROM Pub_ExamineOrder WHERE AudioNo = '202605010001'")));

            // Marking the entry with upload status 1 takes it out of the new-entries list read
            // next.
            Assert.Equal(0, guests.UpdateGuestInfoUploadStatus(fresh.AutoID, 1).ErrCode);
            Assert.DoesNotContain(guests.GetNewGuestInfoByNum(10), g => g.OtherID == "V-77");
        }
    }
}
