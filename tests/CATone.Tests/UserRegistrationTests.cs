using System;
using tordenia.os.CATone.User;
using tordenia.os.Common;
using tordenia.os.Util;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class UserRegistrationTests
    {
        readonly CatoneFixture db;
        public UserRegistrationTests(CatoneFixture db) { this.db = db; }

        // job: car-owner registration (UserService.AddUser, as the site's registration form calls it) - the user and its
        // settings are written by two DAOs, each on its own connection in its own open transaction, and both are kept
        [Fact]
        public void RegisteredCarOwnerIsKeptWithItsSettings()
        {
            var user = new UserModel { UserName = "owner1", Mobile = "13800000001", Psw = "secret", UserType = UserType.NormalUser };

            ResResult result = ObjectFactory.GetService<UserService>().AddUser(user);

            Assert.Equal(0, result.ErrCode);
            Assert.Equal("owner1", db.Scalar("SELECT UserName FROM Cat_User WHERE Mobile='13800000001'"));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_UserConfig WHERE UserID=" + user.UserID)));
        }

        // job: the system manager deletes an app user (UserService.DeleteAppUser) - the deleted user's park
        // management rows go, and the manager keeps his own
        [Fact]
        public void DeletedUserLosesParkManagementAndManagerKeepsHis()
        {
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7611,'sysmgr'," + (int)UserType.SysManager + ",'13800007611',1,1,'x',0)");
            db.Scalar("INSERT INTO Cat_User(UserID,UserName,UserType,Mobile,UserStatus,status,Psw,LoginFailNum) VALUES(7612,'keeper',10,'13800007612',1,1,'x',0)");
            db.Scalar("INSERT INTO Cat_ManageUser(AreaID,UserID) VALUES(761,7611)");
            db.Scalar("INSERT INTO Cat_ManageUser(AreaID,UserID) VALUES(762,7612)");

            ResResult result = ObjectFactory.GetService<UserService>().DeleteAppUser(7611, 7612);

            Assert.Equal(0, result.ErrCode);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_ManageUser WHERE UserID=7612")));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(1) FROM Cat_ManageUser WHERE UserID=7611")));
        }

        // job: a password reset (UserService.ResetPassword, ResetPasswordByMobile, which text the new password to the user)
        // with complex passwords off and no user.password.default set: each reset gets six digits of its own
        [Fact]
        public void ResetPasswordWithoutAConfiguredDefaultIsNotTheSameForEveryUser()
        {
            string first = UserBusiness.DefaultPassword, second = UserBusiness.DefaultPassword;

            Assert.Matches("^[0-9]{6}$", first);
            Assert.NotEqual(first, second);
        }
    }
}
