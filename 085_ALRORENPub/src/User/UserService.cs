/*
 * Exposes user and department lookups and updates over a DbContext supplied at construction,
 * forwarding each call to a UserDao. The DAO is created from that context on first use and then
 * reused, so every call on one service instance shares the same context and DAO. AddUser is the
 * only method with logic of its own. It fills in a generated user number when none is given, or
 * rejects a number that already exists, before inserting.
 */
using System;
using System.Collections.Generic;
using TordeNia.Common.Data;

namespace ALROREN.Pub.User
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Assigned only by the constructor and never replaced afterwards.
        /// </summary>
        private DbContext _db;
        /// <summary>
        /// Protected, so subclasses reach the same context the DAO is built from.
        /// </summary>
        protected DbContext Db
        {
            get { return _db; }
        }
        private UserDao _userDao;
        /// <summary>
        /// On first access this asks PubFactory for a UserDao bound to Db and caches it in
        /// _userDao. Later accesses return the cached instance.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = PubFactory.GetDao<UserDao>(Db);
                }
                return _userDao;
            }
        }

        /// <summary>
        /// Only stores the context. No DAO is created until a method first reads UserDao.
        /// </summary>
        public UserService(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// This is separate from GetNewUserNo, which AddUser uses to assign numbers.
        /// </summary>
        public string GetMaxUserNo()
        {
            return UserDao.GetMaxUserNo();
        }

        public UserModel GetUserByIDCard(string idCard)
        {
            return UserDao.GetUserByIDCard(idCard);
        }

        public UserModel GetUser(string userNo)
        {
            return UserDao.GetUser(userNo);
        }

        /// <summary>
        /// 获取默认来访人信息
        /// </summary>
        /// <returns>来访人对象</returns>
        public UserModel GetDefaultVisitedUser()
        {
            return UserDao.GetDefaultVisitedUser();
        }

        /// <summary>
        /// This overload adds gender to the name-and-mobile match of the two-argument overload
        /// below.
        /// </summary>
        public UserModel GetUser(string fstname, string mobile, int gender)
        {
            return UserDao.GetUser(fstname, mobile, gender);
        }

        public UserModel GetUser(string fstname, string mobile)
        {
            return UserDao.GetUser(fstname, mobile);
        }
        public UserModel GetUserByMobile(string mobile)
        {
            return UserDao.GetUserByMobile(mobile);
        }

        public UserModel GetUserByName(string name)
        {
            return UserDao.GetUserByName(name);
        }

        /// <summary>
        /// 根据车牌号查询人
        /// </summary>
        /// <param name="licensePlate">车牌</param>
        public UserModel GetUserByCar(string licensePlate)
        {
            return UserDao.GetUserByCar(licensePlate);
        }

        public List<UserModel> GetUserList(string mobile, string name, int deptId)
        {
            return UserDao.GetUserList(mobile, name, deptId);
        }

        /// <summary>
        /// A null or empty UserNo gets a number from GetNewUserNo. That number is written back into
        /// the caller's model before the insert, so the caller can read it afterwards. A supplied
        /// number is checked with ExistUser first, and a duplicate throws before anything is
        /// written. The DAO's insert result is returned as is.
        /// </summary>
        public int AddUser(UserModel model)
        {
            if (string.IsNullOrEmpty(model.UserNo))
            {
                model.UserNo = UserDao.GetNewUserNo();
            }
            else
            {
                if (UserDao.ExistUser(model.UserNo))
                {
                    throw new Exception("用户编号已存在");
                }
            }
            return UserDao.AddUser(model);
        }

        public int UpdateUser(UserModel model)
        {
            return UserDao.UpdateUser(model);
        }

        public int UpdateUserMobile(string userNo, string mobile)
        {
            return UserDao.UpdateUserMobile(userNo, mobile);
        }

        public string GetOperName(int operId)
        {
            return UserDao.GetOperName(operId);
        }

        /// <summary>
        /// 通过名字删除用户信息
        /// </summary>
        public int DeleteUser(string fstName)
        {
            return UserDao.DeleteUser(fstName);
        }

        public string GetUserNoByCardNo(string cardno)
        {
            return UserDao.GetUserNoByCardNo(cardno);
        }

        /// <summary>
        /// 根据用户名获取用户编号
        /// </summary>
        public string GetUsernoByFstName(string fstName)
        {
            return UserDao.GetUsernoByFstName(fstName);
        }

        public bool ExistUserByUserInfo(string fstName)
        {
            return UserDao.ExistUserByUserInfo(fstName);
        }

        public bool ExistsUsers(string fstname, string mobile, string company)
        {
            return UserDao.ExistsUsers(fstname, mobile, company);
        }

        /// <summary>
        /// 根据部门名称获取部门id
        /// </summary>
        public short GetDeptIdByDeptName(string deptName)
        {
            return UserDao.GetDeptIdByDeptName(deptName); 
        }

        public bool ExistDeptName(string deptName)
        {
            return UserDao.ExistDeptName(deptName); 
        }

        public int AddDept(string deptName)
        {
            return UserDao.AddDept(deptName);
        }

        public int UpdateDeptName(string deptName, int deptid)
        {
            return UserDao.UpdateDeptName(deptName, deptid);
        }

        /// <summary>
        /// 根据用户名获取部门id
        /// </summary>
        public short GetDeptIdByFstName(string fstName)
        {
            return UserDao.GetDeptIdByFstName(fstName);
        }

        public int DeleteDept(string deptName)
        {
            return UserDao.DeleteDept(deptName);
        }

        public string GetFstNameByUserNo(string userNo)
        {
            return UserDao.GetFstNameByUserNo(userNo);
        }

        /// <summary>
        /// This is a separate DAO call from the ExistUser check that AddUser uses. Both take a user
        /// number.
        /// </summary>
        public bool ExisUserNo(string userNo)
        {
            return UserDao.ExisUserNo(userNo);
        }
        public int UpdateUserMobileOrHomeAdrr(UserModel user)
        {
            return UserDao.UpdateUserMobileOrHomeAdrr(user);
        }
        public List<UserModel> GetUnloadUser()
        {
            return UserDao.GetUnloadUser();
        }
        public List<BrarivexDeleteModel> GetDeleteModels()
        {
            return UserDao.GetDeleteModels();
        }
        /// <summary>
        /// The record is identified by a string id, unlike department records, which take an int
        /// deptId.
        /// </summary>
        public int UpdateDeleteModel(string id)
        {
            return UserDao.UpdateDeleteModel( id);
        }
        public List<DeptModel> GetdeDeptModels()
        {
            return UserDao.GetdeDeptModels();
        }
        public int UpdateDeptModel(int deptId)
        {
            return UserDao.UpdateDeptModel(deptId);
        }

        /// <summary>
        /// Only the user number is passed. Whatever fields change are chosen entirely inside the
        /// DAO.
        /// </summary>
        public int UpdateTgUserInfo(string userNo)
        {
            return UserDao.UpdateTgUserInfo(userNo);
        }

      
    }
}
