using System; using Xunit;
namespace Services.Tests
{
    [Collection("Services")]
    public class TmpTests
    {
        readonly ServiceFixture db;
        public TmpTests(ServiceFixture db) { this.db = db; }
        [Fact]
        public void Tmp()
        {
            db.Exec("INSERT INTO Pub_HR_User(UserNo, FstName) VALUES('U0000009', 'Tester')");
            var n = db.Scalar("select 1 from Pub_HR_User where UserNo='U0000009' ");
            try { var b = new tordenia.os.Pub.User.UserBusiness().IsExistFromUserno("U0000009"); Assert.True(b, "dao false; direct " + n); 
              new tordenia.os.Pub.SysInfoSet.SysInfoSetBusiness().InsertItemValue("A","B","C"); }
            catch (Exception e) { Assert.True(false, e.ToString()); }
        }
    }
}
