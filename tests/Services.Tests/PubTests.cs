using System;
using tordenia.os.Pub.Dept;
using tordenia.os.Pub.Device;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.User;
using Xunit;

namespace Services.Tests
{
    /// <summary>tordenia.os.Pub services (users, cards, departments, visitors, devices, system settings), hosted and called through their contracts.</summary>
    [Collection("Services")]
    public class PubTests
    {
        readonly ServiceFixture db;
        public PubTests(ServiceFixture db) { this.db = db; }

        [Fact]
        public void SystemSettingIsAddedChangedAndRead()
        {
            using (var svc = db.Host<SysInfoSetService, SysInfoSetBusiness>())
            {
                Assert.Equal(1, svc.Client.InsertItemValue("Pub", "TestItem", "a"));
                Assert.Equal(1, svc.Client.UpdateItemValue("Pub", "TestItem", "b"));
                Assert.Equal("b", svc.Client.GetItemValue("Pub", "TestItem"));
                Assert.Null(svc.Client.GetItemValue("Pub", "NoSuchItem"));
            }
        }
    

        [Fact]
        public void UserNumberIsKnownOnlyOnceRegistered()
        {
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
            db.Exec("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, SiteID, Status) VALUES('Site Server', 3, 0, 7, 1)");
            db.Exec("INSERT INTO Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, SiteID, Status) VALUES('East Gate', 3, 1, 7, 1)");
            using (var svc = db.Host<DeviceService, DeviceBusiness>())
            {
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
            int head = Convert.ToInt32(db.Scalar("SELECT DeptID FROM Pub_HR_Dept WHERE DeptName = 'Head Office'"));
            db.Exec("INSERT INTO Pub_HR_Dept(DeptName, PDeptID, Status) VALUES('Workshop', " + head + ", 1)");
            using (var svc = db.Host<DeptService, DeptBusiness>())
            {
                Assert.Equal("Head Office", svc.Client.GetDept(head).DeptName);
                Assert.Contains(svc.Client.GetDeptList(new DeptConditionModel { PDeptID = head }), c => c.DeptName == "Workshop");
                Assert.Null(svc.Client.GetDept(head + 1000));
            }
        }
    }
}
