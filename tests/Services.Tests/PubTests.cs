using System;
using tordenia.os.Pub.Dept;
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
        public void DepartmentsAreListedAndReadWithTheirSubDepartments()
        {
            db.Exec("INSERT INTO Pub_HR_Dept(DeptName, PDeptID, Status) VALUES('Head Office', 0, 1)");
            int head = Convert.ToInt32(db.Scalar("SELECT DeptID FROM Pub_HR_Dept WHERE DeptName = 'Head Office'"));
            db.Exec("INSERT INTO Pub_HR_Dept(DeptName, PDeptID, Status) VALUES('Workshop', " + head + ", 1)");
            using (var svc = db.Host<DeptService, DeptBusiness>())
            {
                DeptModel dept = svc.Client.GetDept(head);
                Assert.Equal("Head Office", dept.DeptName);
                Assert.Contains(dept.Children, c => c.DeptName == "Workshop");
                Assert.Null(svc.Client.GetDept(head + 1000));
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
    }
}
