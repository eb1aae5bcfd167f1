/*
 * UserDao and IUserService list nearly the same members: user lookups by number, ID card, name,
 * mobile or plate; user and department writes; and queries over unload users and Brarivex delete
 * records. IUserService omits GetNewUserNo, so only the max-number getter is declared on the
 * service. No state or call order is fixed here.
 */
using System.ServiceModel;
using System.Collections.Generic;

using TordeNia;
using TordeNia.Common;


namespace ALROREN.Pub.User
{
    public interface UserDao
    {
        string GetMaxUserNo();
        string GetNewUserNo();
        bool ExistUser(string userNo);
        UserModel GetUser(string userNo);
        UserModel GetDefaultVisitedUser();
        UserModel GetUserByIDCard(string idCard);
        /// <summary>
        /// GetUser overloads narrow by fstname and mobile, optionally with an int gender; the
        /// one-string form takes a userNo instead.
        /// </summary>
        UserModel GetUser(string fstname, string mobile, int gender);
        UserModel GetUser(string fstname, string mobile);
        UserModel GetUserByMobile(string mobile);
        UserModel GetUserByName(string name);
        UserModel GetUserByCar(string licensePlate);
        /// <summary>
        /// Filters by mobile, name and deptId together and returns a list, unlike the single-user
        /// lookups above.
        /// </summary>
        List<UserModel> GetUserList(string mobile, string name, int deptId);
        int AddUser(UserModel model);
        int UpdateUser(UserModel model);
        int UpdateUserMobile(string userNo, string mobile);        
        string GetOperName(int operId);        
        /// <summary>
        /// Takes fstName rather than userNo; DeleteDept likewise takes a name rather than an ID.
        /// </summary>
        int DeleteUser(string fstName);        
        string GetUserNoByCardNo(string cardno); 
        string GetUsernoByFstName(string fstName);
        bool ExistUserByUserInfo(string fstName);
        bool ExistsUsers(string fstname, string mobile, string company);        
        /// <summary>
        /// Department IDs come back as short here but are passed as int to UpdateDeptName and
        /// UpdateDeptModel, so the short widens implicitly on the way in.
        /// </summary>
        short GetDeptIdByDeptName(string deptName);
        bool ExistDeptName(string deptName);
        int AddDept(string deptName);
        int UpdateDeptName(string deptName, int deptid);
        short GetDeptIdByFstName(string fstName);
        int DeleteDept(string deptName);
        string GetFstNameByUserNo(string userNo);
        /// <summary>
        /// ExisUserNo and ExistUser both take a userNo and return a bool.
        /// </summary>
        bool ExisUserNo(string userNo);
        int UpdateUserMobileOrHomeAdrr(UserModel user);

        List<UserModel> GetUnloadUser();
        /// <summary>
        /// GetDeleteModels and UpdateDeleteModel meet through a string id, as GetdeDeptModels and
        /// UpdateDeptModel do through an int deptId.
        /// </summary>
        List<BrarivexDeleteModel> GetDeleteModels();
        int UpdateDeleteModel(string id);
        List<DeptModel> GetdeDeptModels();
        int UpdateDeptModel(int deptId);
        int UpdateTgUserInfo(string userNo);


    }

    public interface IUserService
    {
        string GetMaxUserNo();

        UserModel GetUser(string userNo);

        UserModel GetDefaultVisitedUser();

        UserModel GetUserByIDCard(string idCard);

        UserModel GetUser(string fstname, string mobile,int gender);

        UserModel GetUser(string fstname, string mobile);

        UserModel GetUserByMobile(string mobile);

        UserModel GetUserByName(string name);

        UserModel GetUserByCar(string licensePlate);

        List<UserModel> GetUserList(string mobile, string name,int deptId);

        int AddUser(UserModel model);

        int UpdateUser(UserModel model);

        int UpdateUserMobile(string userNo, string mobile);        

        string GetOperName(int operId);

        int DeleteUser(string fstName);

        string GetUserNoByCardNo(string cardno);

        string GetUsernoByFstName(string fstName);

        bool ExistUserByUserInfo(string fstName);

        bool ExistsUsers(string fstname, string mobile, string company);

        short GetDeptIdByDeptName(string deptName);

        bool ExistDeptName(string deptName);

        int AddDept(string deptName);

        int UpdateDeptName(string deptName, int deptid);

        short GetDeptIdByFstName(string fstName);

        int DeleteDept(string deptName);

        string GetFstNameByUserNo(string userNo);

        bool ExisUserNo(string userNo);

        int UpdateUserMobileOrHomeAdrr(UserModel user);

        List<UserModel> GetUnloadUser();
        List<BrarivexDeleteModel> GetDeleteModels();
        int UpdateDeleteModel(string id);
        List<DeptModel> GetdeDeptModels();
        int UpdateDeptModel(int deptId);
        int UpdateTgUserInfo(string userNo);


    }
    
}
