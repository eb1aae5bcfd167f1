/*
 * Handles user accounts for the service layer: login with failure counting and lockout,
 * registration with a signed email-validation link, profile and third-party id updates, password
 * reset by SMS, merging two accounts, and the invitation workflow that links users to areas
 * through relation rows and notification messages. Database work goes through DAO objects that
 * each instance creates lazily and keeps, so a BeginTransaction call and the later Commit or
 * Rollback reach the same object. Results travel in ResResult: ErrCode 0 is success, 20 marks an
 * account still waiting for email validation, and other codes name specific failures. Most methods
 * catch exceptions, log them and return code 1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.CATone.User;
using tordenia.os.CATone.Msg;
using tordenia.os.CATone.Area;
using AreaDao = tordenia.os.CATone.Area.AreaDao;
using tordenia.os.CATone.Card;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.Park.Area;
using tordenia.os.Park.Order;
using tordenia.os.CATone.Booking;
using tordenia.os.CATone.TotalInfo;
using tordenia.os.CATone.Guest;
using tordenia.os.CATone.IntercomAdminRight;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// The only instance state is the cached DAO references, so each UserBusiness instance has its
    /// own DAO objects and whatever transactions are open on them.
    /// </summary>
    public class UserBusiness : UserService
    {
        /// <summary>
        /// Backing fields for the lazily created DAO properties below; each stays null until its
        /// property is first read, then keeps the instance ObjectFactory returned.
        /// </summary>
        private UserDao _userDao;
        private UserRelationDao _userRelationDao;
        private MsgDao _msgDao;
        private AreaDao _areaDao;
        private UserConfigDao _userConfigDao;
        private TotalInfoDao _totalInfoDao;
        private AppleUserDao _appleUserDao;
        private CardBindDao _CardBindDao;
        private LicensePlateDao _licensePlateDao;
        private OrderDao _orderDao;
        /// <summary>
        /// Holds the BookingOrderDao instance despite its name; it is read through the
        /// BookingOrderDao property.
        /// </summary>
        private BookingOrderDao _bookingMapDao;
        /// <summary>
        /// Holds the GuestOrderDao instance despite its name; it is read through the GuestOrderDao
        /// property.
        /// </summary>
        private GuestOrderDao _guestMapDao;
        private IntercomAdminRightDao _intercomAdminRightDao;

        /// <summary>
        /// 获取默认密码
        /// </summary>
        /// <returns></returns>
        public static string DefaultPassword
        {
            // Builds a new password on every read, so two reads give different values;
            // ResetPassword and ResetPasswordByMobile read it once into a local so the same string
            // goes to the database and into the SMS.
            get
            {
                string password = string.Empty;
                if (IsEnabledComplexPsw)
                {
                    // Complex mode gives one uppercase letter, one lowercase letter and six
                    // digits, eight characters in all, e.g. "Kd483920"; the letters come from
                    // NextRandom over character codes, so each stays inside its range.
                    using (RandomNumberGenerator r = RandomNumberGenerator.Create())
                    {
                        password += (char)NextRandom(r, 65, 90);//大写英文字母
                        password += (char)NextRandom(r, 97, 122);//小写英文字母
                        password += (NextRandom(r, 100000, 999999)).ToString();//6位数字
                    }
                }
                else
                {
                    // Without complex passwords a configured fixed default is used as is; only a
                    // missing or empty setting falls back to a random six-digit number.
                    password = Config.Get("user.password.default");
                    if (String.IsNullOrEmpty(password))
                    {
                        using (RandomNumberGenerator r = RandomNumberGenerator.Create())
                        {
                            password = (NextRandom(r, 100000, 999999)).ToString();//6位数字
                        }
                    }
                }

                return password;
            }
        }

        /// <summary>
        /// Random int from minValue up to maxValue - 1, built from four random bytes of the given
        /// generator.
        /// </summary>
        private static int NextRandom(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            byte[] buffer = new byte[4];
            rng.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            // The remainder of a random 32-bit value divided by the span is added to minValue.
            // Example: for (100000, 999999) the span is 899999, so results run from 100000 to
            // 999998 and always have six digits. maxValue must be larger than minValue; equal
            // values make the divisor zero and the modulus throws DivideByZeroException.
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

        /// <summary>
        /// 是否启用复杂密码，如用户名强要求大小写+数字+不能有空格
        /// </summary>
        /// <returns></returns>
        public static bool IsEnabledComplexPsw
        {
            // Queried from the system-info service on every read, with no caching, so each
            // password generation sees the current setting.
            get
            {
                try
                {
                    // The service is resolved through ObjectFactory each time; any exception from
                    // resolving or querying it is swallowed by the empty catch and the property
                    // returns false.
                    tordenia.os.CATone.SysInfoSet.SysInfoSetService sysInfoSetService = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.CATone.SysInfoSet.SysInfoSetService>();
                    tordenia.os.Util.ResResult res1 = sysInfoSetService.GetSysInfoSet();
                    if (res1 != null && res1.Data2 != null)
                    {
                        tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel sysInfoSetModel = res1.Data2 as tordenia.os.CATone.SysInfoSet.CatSysInfoSetModel;
                        // Only the exact string "1" turns the setting on. A Data2 that is not a
                        // CatSysInfoSetModel makes the cast yield null and the call throw, which
                        // the catch also turns into false.
                        return sysInfoSetModel.GetItemValue("IsEnabledComplexPsw").Equals("1");
                    }
                }
                catch{ }

                return false;
            }
        }

        /// <summary>
        /// Each DAO property follows this pattern: create through ObjectFactory on first read,
        /// reuse afterwards. Reuse matters because methods begin a transaction through one read of
        /// a property and commit or roll back through later reads, which must reach the same
        /// object.
        /// </summary>
        private UserDao UserDao
        {
            get 
            { 
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }
                return _userDao; 
            }
        }

        private UserRelationDao UserRelationDao
        {
            get 
            {
                if (_userRelationDao == null)
                {
                    _userRelationDao = ObjectFactory.GetDao<UserRelationDao>();
                }
                return _userRelationDao; 
            }
        }

        private MsgDao MsgDao
        {
            get 
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return _msgDao; 
            }
        }

        private AreaDao AreaDao
        {
            get
            {
                if (_areaDao == null)
                {
                    _areaDao = ObjectFactory.GetDao<AreaDao>();
                }
                return _areaDao;
            }
        }

        private UserConfigDao UserConfigDao
        {
            get
            {
                if (_userConfigDao == null)
                {
                    _userConfigDao = ObjectFactory.GetDao<UserConfigDao>();
                }
                return _userConfigDao;
            }
        }

        private TotalInfoDao TotalInfoDao
        {
            get
            {
                if (_totalInfoDao == null)
                {
                    _totalInfoDao = ObjectFactory.GetDao<TotalInfoDao>();
                }
                return _totalInfoDao;
            }
        }

        private AppleUserDao AppleUserDao
        {
            get 
            {
                if (_appleUserDao == null)
                {
                    _appleUserDao = ObjectFactory.GetDao<AppleUserDao>();
                }
                return _appleUserDao;
            }
        }
        private CardBindDao CardBindDao
        {
            get
            {
                if (_CardBindDao == null)
                {
                    _CardBindDao = ObjectFactory.GetDao<CardBindDao>();
                }
                return _CardBindDao;
            }
        }
        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (_licensePlateDao == null)
                {
                    _licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }
                return _licensePlateDao;
            }
        }

        private tordenia.os.CATone.Booking.BookingOrderDao BookingOrderDao
        {
            get
            {
                if (_bookingMapDao == null)
                {
                    _bookingMapDao = ObjectFactory.GetDao< tordenia.os.CATone.Booking.BookingOrderDao>();
                }
                return _bookingMapDao;
            }
        }

        private OrderDao OrderDao
        {
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }
                return _orderDao;
            }
        }
        private tordenia.os.CATone.Guest.GuestOrderDao GuestOrderDao
        {
            get
            {
                if (_guestMapDao == null)
                {
                    _guestMapDao = ObjectFactory.GetDao<tordenia.os.CATone.Guest.GuestOrderDao>();
                }
                return _guestMapDao;
            }
        }
        private IntercomAdminRightDao IntercomAdminRightDao
        {
            get
            {
                if (_intercomAdminRightDao == null)
                {
                    _intercomAdminRightDao = ObjectFactory.GetDao<IntercomAdminRightDao>();
                }
                return _intercomAdminRightDao;
            }
        }

        /// <summary>
        /// 实际登录授权检查the actually impl logic of the login. 
        /// </summary>
        /// <param name="complexId">username(mobile or mail) or id of CAT account</param>
        /// <param name="password"></param>
        /// <param name="loginAdmin">whether login agent</param>
        /// <returns>userModel</returns>
        private ResResult Login(string complexId, string password, bool loginAdmin)
        {
            // Checks run in a fixed order: existence, Deactivated, Locked, password,
            // EmailNotValidated, InfoNotEnough, admin type. So a locked account gets code 34 even
            // with the right password, and codes 20 and 21 are returned only after the password
            // matched.
            ResResult res = new ResResult();

            // Both transactions stay open for the whole check and are committed at the end of the
            // try whether login succeeded or not, so a failed attempt's counter increment and lock
            // are kept; only an exception rolls them back.
            UserDao.BeginTransaction();
            MsgDao.BeginTransaction();
            try
            {
                Logger.GetRoot().Debug(string.Format("用户【{0}】正在登录...", complexId));
                UserModel user = UserDao.GetUser(complexId);
                // A missing user and one in status NotExist get the same code 3 and message, so
                // the caller cannot tell an unknown identifier from a removed account.
                if (user == null || user.Status == (int)CatUserStatus.NotExist)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户名密码无效";
                }
                else if (user.Status == (int)CatUserStatus.Deactivated)
                {
                    res.ErrCode = 36;
                    res.ErrMsg = "用户已停用，请联系客服";
                }
                else if (user.Status == (int)CatUserStatus.Locked)
                {
                    res.ErrCode = 34;
                    res.ErrMsg = "用户已经被锁定，请通过找回密码解锁";
                }
                else if (user.Psw != password)
                {
                    res.ErrCode = 35;
                    if (user.Status == (int)CatUserStatus.EmailNotValidated)
                    {
                        res.ErrMsg = "用户名密码无效。";//验证没通过就不更新失败次数了
                    }
                    else
                    {
                        // Example with Config.MaxLoginFailNum at 5: a user with 3 earlier failures
                        // goes to 4 and is told 1 attempt remains; the next failure reaches 5,
                        // sets Locked and saves it, after which the Locked branch above answers
                        // every login until the status is changed.
                        user.LoginFailNum += 1;
                        user.UpdateDate = DateTime.Now;
                        if (user.LoginFailNum >= Config.MaxLoginFailNum)
                        {
                            user.Status = (int)CatUserStatus.Locked;
                            res.ErrMsg = "用户名密码无效。已达到允许的登录失败次数上限，账户将被锁定";
                        }
                        else
                        {
                            res.ErrMsg = string.Format("用户名密码无效，您还可以尝试{0}次", Config.MaxLoginFailNum - user.LoginFailNum);
                        }

                        UserDao.UpdateUser(user);
                    }
                }
                else if (user.Status == (int)CatUserStatus.EmailNotValidated)
                {
                    // Data2 carries the user even though login is refused, so the caller can
                    // continue the email-validation or registration step for that account.
                    res.Data2 = user;
                    res.ErrCode = 20;
                    res.ErrMsg = "邮箱还未通过验证，请到注册邮箱中查看并进行操作";
                }
                else if (user.Status == (int)CatUserStatus.InfoNotEnough)
                {
                    res.Data2 = user;
                    res.ErrCode = 21;
                    res.ErrMsg = "注册信息不足，请先完成注册";
                }
                else if (loginAdmin &&
                    user.UserType != UserType.PropertyManager &&
                    user.UserType != UserType.SysManager &&
                    user.UserType != UserType.AreaAdmin &&
                    user.UserType != UserType.AreaManager &&
                    user.UserType != UserType.IntercomAdmin)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "权限不足，无法登录管理端";
                }
                else
                {
                    // On a first successful login a message built from the user by
                    // MsgModel.GetFrom is stored, inside the same MsgDao transaction as the rest
                    // of the login.
                    if (!user.EverLogin)
                    {
                        MsgModel msg = MsgModel.GetFrom(user);
                        MsgDao.AddMsg(msg);
                    }


                    // The user row is written only when something changed: a non-zero fail counter
                    // is reset to 0, or EverLogin becomes true. A routine login by a user with no
                    // recorded failures writes nothing.
                    if (user.LoginFailNum > 0)
                    {
                        if (!user.EverLogin)
                        {
                            user.EverLogin = true;
                        }
                        user.LoginFailNum = 0;
                        user.UpdateDate = DateTime.Now;
                        UserDao.UpdateUser(user);
                    }
                    else if (!user.EverLogin)
                    {
                        user.EverLogin = true;
                        user.UpdateDate = DateTime.Now;
                        UserDao.UpdateUser(user);
                    }

                    // Statistics are best effort: a failure is logged as a warning and neither
                    // changes the result nor rolls back the transactions.
                    try
                    {
                        TotalInfoDao.AddTotalInfoByDay(0, TotalInfoType.Online, DateTime.Now);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn("登录时记录统计信息失败", ex);
                    }
                    res.Data2 = user;
                }

                this.UserDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            catch (Exception ex)
            {
                this.UserDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
                Logger.GetRoot().Error("登录请求失败", ex);
                res.ErrCode = 1;
                res.ErrMsg = "登录请求失败";
            }

            return res;
        }

        /// <summary>
        /// 用户登录，返回用户信息
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public ResResult Login(int userId, string password)
        {
            // Numeric ids go through the same string lookup as complex identifiers, via ToString.
            return Login(userId.ToString(), password, false);
        }

        /// <summary>
        ///  用户登录，返回用户信息
        /// </summary>
        /// <param name="complexId">用户标识符，可以输入用户id、邮箱或是手机</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public ResResult LoginByComplex(string complexId, string password)
        {
            // Same checks as Login(int, string), with the identifier passed unchanged to
            // UserDao.GetUser.
            return Login(complexId, password, false);
        }

        /// <summary>
        ///  用户登录，返回用户信息
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public ResResult LoginAdmin(int userId, string password)
        {
            // Same checks as Login, plus the final type check that refuses accounts which are not
            // one of the five manager types.
            return Login(userId.ToString(), password, true);
        }

        /// <summary>
        /// 用户登录，返回用户信息
        /// </summary>
        /// <param name="complexId">用户标识符，可以输入用户id、邮箱或是手机</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public ResResult LoginAdminByComplex(string complexId, string password)
        {
            return Login(complexId, password, true);
        }

        /// <summary>
        /// 添加用户，返回新的用户数据
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public ResResult AddUser(UserModel user)
        {
            // Validation runs before any transaction begins, so a missing or reused mobile or
            // email returns without touching the database.
            ResResult res = ValidateNewUser(user);
            if (res.ErrCode != 0)
            {
                return res;
            }

            UserDao.BeginTransaction();
            UserConfigDao.BeginTransaction();
            int maxId, insertCount;
            try
            {
                maxId = UserDao.GetMaxId();
                // New id is the current maximum plus one, e.g. a maximum of 1042 gives 1043; the
                // id is set on the model before the head picture, the validation link and the
                // config use it.
                user.UserID = maxId + 1;
                // A head picture value that contains "http" after its first character is replaced
                // with a file name from the new id, e.g. user 1043 gets "1043.png".
                if (!String.IsNullOrEmpty(user.HeadPic) && user.HeadPic.IndexOf("http",StringComparison.OrdinalIgnoreCase) > 0)
                {
                    user.HeadPic = user.UserID + ".png";
                }
                // The status chosen here drives the later branch: with email validation configured
                // and an email given, the account starts as EmailNotValidated and a mail is sent;
                // otherwise a PropertyManager starts as InfoNotEnough; every other user keeps the
                // status it came with.
                if (!String.IsNullOrEmpty(user.Email) && Config.ValidateUserEmail)
                {
                    user.Status = (int)CatUserStatus.EmailNotValidated;
                }
                else if (user.UserType == UserType.PropertyManager)
                {
                    user.Status = (int)CatUserStatus.InfoNotEnough;
                }

                insertCount = UserDao.AddUser(user);
                // Zero inserted rows become code 3; the config step below still runs, but the
                // final check rolls back both transactions.
                if (insertCount == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "未知错误";
                }
                else if (user.Status == (int)CatUserStatus.EmailNotValidated)
                {
                    // The sign is the MD5 of the user id followed by SecurityUtil.MD5Key;
                    // ValidateEmail recomputes it from the userId in the link, so a change to the
                    // key makes links already sent fail with code 31.
                    string md5 = SecurityUtil.Md5Hash(user.UserID + SecurityUtil.MD5Key);
                    string path = String.Format("{0}?userId={1}&sign={2}", Config.Get("catuser.validateEmail.url"), user.UserID, md5);
                    string subject = Config.Get("mail.registerUser.subject");
                    string body = String.Format(Config.Get("mail.registerUser.body"), user.UserName, path);
                    // Property managers also get their id and password in the mail, appended
                    // through a separate configured template.
                    if (user.UserType == UserType.PropertyManager)
                    {
                        body += String.Format(Config.Get("mail.registerUser.body.userInfo"), user.UserID, user.Psw);
                    }
                    // The mail is sent before anything is committed; if Mail.Send returns false,
                    // code 1 makes the final check roll back the insert, so the account is not
                    // kept without its validation mail.
                    if (Mail.Instance().Send(user.Email, subject, body))
                    {
                        // 发送邮件成功，添加用户成功
                        res.ErrCode = 20;
                    }
                    else
                    {
                        //发送邮件失败
                        res.ErrCode = 1;
                        res.ErrMsg = String.Format("发送通知邮件失败，无法注册");
                        Logger.GetRoot().Error(String.Format("发送通知邮件失败，无法添加用户【{0}】", user.UserName));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here does not return: the config step still runs, and the code set
                // here makes the final check roll back both inserts.
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("添加用户【{0}】信息时出现错误", user.UserName), ex);
            }

            try
            {
                // A user supplied without a config gets UserConfigModel's default; the config's
                // user id and both operator ids are all set to the new user id.
                if (user.Config == null)
                {
                    user.Config = UserConfigModel.GetDefaultConfig();
                }
                user.Config.UserID = user.UserID;
                user.Config.UpdateOperID = user.UserID;
                user.Config.CreateOperID = user.UserID;
                // An empty AppKey is filled with GenerateAppKey's 32-character hex string.
                if (String.IsNullOrEmpty(user.Config.AppKey))
                {
                    user.Config.AppKey = GenerateAppKey();
                }

                UserConfigDao.AddUserConfig(user.Config);
                // Data2 is set even when an earlier step failed, so callers must check ErrCode
                // before using it.
                res.Data2 = user;
                
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("添加用户【{0}】配置信息时出现错误", user.UserName), ex);
            }

            // Codes 0 and 20 both commit, 20 meaning the validation mail went out and the account
            // waits for it; any other code rolls back both the user and the config insert.
            if (res.ErrCode == 0 || res.ErrCode == 20)
            {
                UserDao.CommitTransaction();
                UserConfigDao.CommitTransaction();
            }
            else
            {
                UserDao.RollbackTransaction();
                UserConfigDao.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ResResult DeleteUser(int userId)
        {
            // A single DAO call with no transaction of its own; an exception becomes code 1
            // carrying the exception message.
            ResResult res = new ResResult();

            try
            {
                UserDao.DeleteUser(userId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("删除用户【{0}】信息时出现错误", userId), ex);
            }

            return res;
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ResResult DeleteUser(int userId, int deletedUserId)
        {
            // Passes the acting user id along with the deleted one; DeleteAppUser takes this path
            // when the caller is a SysManager.
            ResResult res = new ResResult();

            try
            {
                this.UserDao.DeleteUser(userId, deletedUserId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】删除用户【{1}】信息时出现错误", userId, deletedUserId), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public ResResult UpdateUser(UserModel user)
        {
            // res starts null and is replaced by the validation result, so later branches write
            // into that object. Read, validation and write run inside one UserDao transaction, and
            // each exit path below closes it.
            ResResult res = null;

            UserModel oldUser = null;
            this.UserDao.BeginTransaction();
            try
            {
                oldUser = this.UserDao.GetUser(user.UserID);
                if (oldUser == null)
                {
                    this.UserDao.RollbackTransaction();
                    // A user deleted since the caller loaded it gives code 5, after the rollback.
                    return new ResResult(5, "用户已不存在");
                }

                res = ValidateUpdateUser(user, oldUser);
                if (res.ErrCode != 0)
                {
                    this.UserDao.RollbackTransaction();
                    return res;
                }

                // Only a changed, non-empty email with validation configured moves the user to
                // EmailNotValidated. A user left in EmailNotValidated with an empty email is set
                // back to Normal, as there is no address to send a link to.
                if (!String.IsNullOrEmpty(user.Email) && user.Email != oldUser.Email && Config.ValidateUserEmail)
                {
                    user.Status = (int)CatUserStatus.EmailNotValidated;
                }
                if (user.Status == (int)CatUserStatus.EmailNotValidated && String.IsNullOrEmpty(user.Email))
                {
                    user.Status = (int)CatUserStatus.Normal;
                }
                // Zero updated rows means the row disappeared between read and write; this branch
                // rolls back and reports code 5.
                int count = UserDao.UpdateUser(user);
                if (count == 0)
                {
                    this.UserDao.RollbackTransaction();
                    res.ErrCode = 5;
                    res.ErrMsg = "未知错误,用户已不存在";
                }
                else if (user.Status == (int)CatUserStatus.EmailNotValidated)
                {
                    // Same signed link as registration but with the reset-email templates; the
                    // update is committed only after Mail.Send returns true, so a failed mail
                    // leaves the old email and status in place.
                    string md5 = SecurityUtil.Md5Hash(user.UserID + SecurityUtil.MD5Key);
                    string path = String.Format("{0}?userId={1}&sign={2}", Config.Get("catuser.validateEmail.url"), user.UserID, md5);
                    string subject = Config.Get("mail.resetEmail.subject");
                    string body = String.Format(Config.Get("mail.resetEmail.body"), user.UserName, path);
                    if (Mail.Instance().Send(user.Email, subject, body))
                    {
                        // 发送邮件成功，添加用户成功
                        this.UserDao.CommitTransaction();
                        res.ErrCode = 20;
                    }
                    else
                    {
                        //发送邮件失败
                        this.UserDao.RollbackTransaction();
                        res.ErrCode = 1;
                        res.ErrMsg = String.Format("发送通知邮件失败，无法更新");
                        Logger.GetRoot().Error(String.Format("发送通知邮件失败，无法更新用户【{0}】", user.UserName));
                    }
                }
                else
                {
                    UserDao.CommitTransaction();
                }
                // Data2 receives the user on every outcome of this block, including the rollback
                // branches.
                res.Data2 = user;
            }
            catch (Exception ex)
            {
                this.UserDao.RollbackTransaction();
                // A new ResResult replaces the partial one, so Data2 is not set on this path.
                res = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(String.Format("更新用户【{0}】信息时出现错误", user == null ? string.Empty : user.UserID.ToString()), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新用户状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ResResult UpdateUserStatus(int userId, int status)
        {
            // Writes the given status value in one DAO call without reading the current status
            // first; zero affected rows is reported as code 3.
            ResResult res = new ResResult();

            try
            {
                int count = UserDao.UpdateUserStatus(userId, status);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已经不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("指定用户【{0}】状态【{1}】时出现错误", userId, status), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新用户头像
        /// </summary>
        /// <param name="id"></param>
        /// <param name="headPic"></param>
        /// <returns></returns>
        public ResResult UpdateUserHeadPic(int userId, string headPic)
        {
            // Loads the full record, changes head picture, operator and date, and writes the whole
            // record back, recording the user as their own updater.
            ResResult res = new ResResult();

            Logger.GetRoot().Debug(String.Format("用户【{0}】正在更新头像文件名...", userId));
            try
            {
                UserModel user = UserDao.GetUser(userId);
                if (user == null)
                {
                    return new ResResult(5, "用户已不存在");
                }
                user.HeadPic = headPic;
                user.UpdateOperID = userId;
                user.UpdateDate = DateTime.Now;

                UserDao.UpdateUser(user);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】更新头像文件名时出现错误", userId), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新用户微信用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <returns></returns>
        public ResResult UpdateWxUserId(int userId, string wxUserId, string wxOpenId)
        {
            // The third-party id updates that follow share this shape: one DAO call, zero affected
            // rows reported as code 3 because the user is gone, and an exception as code 1 with
            // its message.
            ResResult res = new ResResult();

            try
            {
                int count = UserDao.UpdateWxUserId(userId, wxUserId, wxOpenId);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已经不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户【{0}】的微信用户ID【{1}】时出现错误", userId, wxUserId), ex);
            }

            return res;
        }


        /// <summary>
        /// 更新用户微信小程序用户ID
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <returns></returns>
        public ResResult UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId)
        {
            ResResult res = new ResResult();

            try
            {
                // Mini-program ids go through their own DAO method, separate from the ids stored
                // by UpdateWxUserId.
                int count = UserDao.UpdateWxMiniUserId(userId, wxUserId, wxOpenId);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已经不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户【{0}】的微信小程序用户ID【{1}】时出现错误", userId, wxUserId), ex);
            }

            return res;
        }

        /// <summary>
        /// 更新支付宝用户ID
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="aliUserId"></param>
        /// <returns></returns>
        public ResResult UpdateAliUserId(int userId, string aliUserId)
        {
            ResResult res = new ResResult();

            try
            {
                int count = UserDao.UpdateAliUserId(userId, aliUserId);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已经不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户【{0}】的支付宝用户ID【{1}】时出现错误", userId, aliUserId), ex);
            }

            return res;
        }


        /// <summary>
        /// Declared virtual, so a subclass can override it; it is the only virtual member of this
        /// class.
        /// </summary>
        public virtual ResResult UpdateBaiduOpenId(int userId, string baiduOpenId)
        {
            ResResult res = new ResResult();

            try
            {
                int count = UserDao.UpdateBaiduOpenId(userId, baiduOpenId);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已经不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户【{0}】的百度openid【{1}】时出现错误", userId, baiduOpenId), ex);
            }

            return res;
        }
        

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public ResResult ResetPassword(int userId, string email)
        {
            // The new password is written first and the transaction is committed only when the SMS
            // sender returns code 0; if the message cannot go out, the old password stays. A
            // missing user gives code 3.
            ResResult res = new ResResult();

            UserDao.BeginTransaction();
            try
            {
                UserModel user = UserDao.GetUser(userId);
                if (user == null)
                {
                    UserDao.RollbackTransaction();
                    res.ErrCode = 3;
                    res.ErrMsg = "用户不存在";
                    return res;
                }

                // DefaultPassword is read once because each read makes a new value; this one
                // string goes both to the database and into the SMS text.
                string password = DefaultPassword;
                int count = UserDao.ResetPassword(userId, password);
                if (count == 0)
                {
                    UserDao.RollbackTransaction();
                    res.ErrCode = 3;
                    res.ErrMsg = "用户不存在";
                }
                else
                {
                    // 发送短信通知
                    string body = String.Format(Config.Get("mail.resetPassword.body"), userId, password);

                    // res is replaced by the SMS result, so its ErrCode and ErrMsg are what the
                    // caller receives on both success and send failure.
                    res = SmsManager.GetSmsManager().SmsSender.Send(user.Mobile, body);
                    if (res.ErrCode == 0)
                    {
                        UserDao.CommitTransaction();
                    }
                    else
                    {
                        UserDao.RollbackTransaction();
                        Logger.GetRoot().Error(String.Format("发送手机短信通知失败，无法重置用户【{0}】的密码", userId));
                    }
                }
            }
            catch (Exception ex)
            {
                UserDao.RollbackTransaction();
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("重置用户【{0}】的密码时出现错误", userId), ex);
            }

            return res;
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <returns></returns>
        public ResResult ResetPasswordByMobile(string mobile)
        {
            // Same flow as ResetPassword, but the lookup and the password write go by mobile
            // number; the SMS template still receives the user id from the loaded record.
            ResResult res = new ResResult();

            UserDao.BeginTransaction();
            try
            {
                UserModel user = UserDao.GetUserByMobile(mobile);
                if (user == null)
                {
                    UserDao.RollbackTransaction();
                    res.ErrCode = 3;
                    res.ErrMsg = "用户不存在";
                    return res;
                }

                // As in ResetPassword, the password is read once so the stored value and the
                // texted value match.
                string password = DefaultPassword;
                int count = UserDao.ResetPassword(mobile, password);
                if (count == 0)
                {
                    UserDao.RollbackTransaction();
                    res.ErrCode = 3;
                    res.ErrMsg = "用户不存在";
                }
                else
                {
                    // 发送短信通知
                    string body = String.Format(Config.Get("mail.resetPassword.body"), user.UserID, password);

                    res = SmsManager.GetSmsManager().SmsSender.Send(user.Mobile, body);
                    if (res.ErrCode == 0)
                    {
                        UserDao.CommitTransaction();
                    }
                    else
                    {
                        UserDao.RollbackTransaction();
                        Logger.GetRoot().Error(String.Format("发送手机短信通知失败，无法重置用户【{0}】的密码", mobile));
                    }
                }
            }
            catch (Exception ex)
            {
                UserDao.RollbackTransaction();
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("重置用户【{0}】的密码时出现错误", mobile), ex);
            }

            return res;
        }

        /// <summary>
        /// 验证修改的邮箱
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Sign"></param>
        /// <returns></returns>
        public ResResult ValidateEmail(int userId, string sign)
        {
            // Checks the link produced by AddUser and UpdateUser: an empty sign gives code 30, a
            // sign that does not match gives 31, and only a user still in EmailNotValidated is
            // advanced; any other status gives code 1, so a second click changes nothing.
            ResResult res = new ResResult();

            if (String.IsNullOrEmpty(sign))
            {
                res.ErrCode = 30;
                res.ErrMsg = "签名不能为空";
                return res;
            }

            try
            {
                string tempSign = SecurityUtil.Md5Hash(userId + SecurityUtil.MD5Key);
                if (sign == tempSign)
                {
                    UserModel user = this.UserDao.GetUser(userId);
                    if (user == null)
                    {
                        res.ErrCode = 3;
                        res.ErrMsg = "用户不存在";
                    }
                    else if (user.Status != (int)CatUserStatus.EmailNotValidated)
                    {
                        res.ErrCode = 1;
                        res.ErrMsg = "用户状态已发生变化，请尝试登录";
                    }
                    else
                    {
                        // A validated PropertyManager moves to InfoNotEnough, so Login keeps
                        // answering code 21 until registration is completed; every other type
                        // becomes Normal.
                        this.UserDao.UpdateUserStatus(userId, user.UserType == UserType.PropertyManager ? (int)CatUserStatus.InfoNotEnough : (int)CatUserStatus.Normal);
                    }
                }
                else
                {
                    res.ErrCode = 31;
                    res.ErrMsg = "无效的签名";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("验证车安通用户【{0}】的邮箱时出现错误", userId), ex);
            }

            return res;
        }

        /// <summary>
        ///  验证修改的邮箱
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        public ResResult ValidateEmailUnique(int userId, string email)
        {
            // Users in status NotExist are ignored. userId 0 stands for a new registration, so any
            // match counts; otherwise only the first match is compared, e.g. userId 7 passes when
            // that match is user 7. There is no try block, so DAO exceptions reach the caller.
            UserConditionModel condition = new UserConditionModel();
            condition.Email = email;
            condition.ExcludedStatus = (int)CatUserStatus.NotExist;
            List<UserModel> users = UserDao.GetUserList(condition);
            if (users != null && users.Count > 0 && (userId == 0 || userId != users[0].UserID))
            {
                return new ResResult(33, "邮箱已注册");
            }

            return new ResResult();
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>

        public ResResult ChangePassword(int userId, string oldPassword, string newPassword)
        {
            // The old password must match the stored one exactly, else code 35; when the new
            // password equals the current one, nothing is written and success is returned.
            ResResult res = new ResResult();

            Logger.GetRoot().Debug(String.Format("用户【{0}】正在修改密码...", userId));
            try
            {
                UserModel user = UserDao.GetUser(userId);
                if (user == null)
                {
                    return new ResResult(5, "用户已不存在");
                }
                else if (user.Psw != oldPassword)
                {
                    return new ResResult(35, "旧密码输入错误");
                }
                if (user.Psw != newPassword)
                {
                    this.UserDao.ChangePassword(userId, newPassword);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                // Exception details go only to the log; the caller sees a message naming the user
                // id.
                res.ErrMsg = String.Format("用户【{0}】修改密码失败", userId);
                Logger.GetRoot().Error(res.ErrMsg, ex);
            }
            return res;
        }

        /// <summary>
        /// 合并用户信息
        /// </summary>
        /// <param name="replacedUser">被替换用户</param>
        /// <param name="replaceUser">替换用户</param>
        /// <returns></returns>
        public ResResult CombineUser(UserModel replacedUser, UserModel replaceUser)
        {
            // Moves data from replacedUser to replaceUser under six transactions, one per DAO, all
            // rolled back together on any exception. Both models are used as given, so the caller
            // supplies fully loaded users whose ids are correct.
            ResResult res = new ResResult();

            // The as-casts need each DAO to derive from DaoBase, whose Begin, Commit and Rollback
            // methods are then called directly.
            var userDao_ = this.UserDao as DaoBase;
            var cardBindDao_ = this.CardBindDao as DaoBase;
            var orderDao_ = this.OrderDao as DaoBase;
            var bookingOrderDao_ = this.BookingOrderDao as DaoBase;
            var licensePlateDao_ = this.LicensePlateDao as DaoBase;
            var guestOrderDao_ = this.GuestOrderDao as DaoBase;

            userDao_.BeginTransaction();
            cardBindDao_.BeginTransaction();
            orderDao_.BeginTransaction();
            bookingOrderDao_.BeginTransaction();
            licensePlateDao_.BeginTransaction();
            guestOrderDao_.BeginTransaction();

            try
            {
                Logger.GetRoot().Debug(String.Format("正在合并用户信息【被替换者={0},替换者={1}】...", replacedUser.UserID, replaceUser.UserID));
                // Fields are copied only into empty slots of replaceUser, so its own values win.
                // The Ali id and the Wx user id are moved, leaving each on one account only; the
                // Wx open id, head picture, email and home address are copied and stay on both
                // accounts.
                if (String.IsNullOrEmpty(replaceUser.AliUserID) && !String.IsNullOrEmpty(replacedUser.AliUserID))
                {
                    replaceUser.AliUserID = replacedUser.AliUserID;
                    replacedUser.AliUserID = string.Empty;
                }
                if (String.IsNullOrEmpty(replaceUser.WxUserID) && !String.IsNullOrEmpty(replacedUser.WxUserID))
                {
                    replaceUser.WxOpenID = replacedUser.WxOpenID;
                    replaceUser.WxUserID = replacedUser.WxUserID;
                    replacedUser.WxUserID = string.Empty;
                }
                if (String.IsNullOrEmpty(replaceUser.HeadPic) && !String.IsNullOrEmpty(replacedUser.HeadPic))
                {
                    replaceUser.HeadPic = replacedUser.HeadPic;
                }
                if (String.IsNullOrEmpty(replaceUser.Email) && !String.IsNullOrEmpty(replacedUser.Email))
                {
                    replaceUser.Email = replacedUser.Email;
                }
                if (String.IsNullOrEmpty(replaceUser.HomeAddr) && !String.IsNullOrEmpty(replacedUser.HomeAddr))
                {
                    replaceUser.HomeAddr = replacedUser.HomeAddr;
                }

                // replaceUser is written first, then replacedUser; each write gets its own fresh
                // UpdateDate.
                replaceUser.UpdateDate = DateTime.Now;
                UserDao.UpdateUser(replaceUser);

                replacedUser.UpdateDate = DateTime.Now;

                UserDao.UpdateUser(replacedUser);


                //CardBind表中的UserId改为新的UserId
                CardBindDao.UpdateUserID(replacedUser.UserID, replaceUser.UserID);

                //order表中的UserId改为新的UserId，如果旧用户存在进行中的订单，合并之后该订单仍是进行中
                OrderDao.UpdateUserID(replacedUser.UserID, replaceUser.UserID);

                //bookingMap表中的UserId改为新的UserId
                BookingOrderDao.UpdateUserID(replacedUser.UserID, replaceUser.UserID);

                //licensePlate表中删除UserID为被替换者的信息
                LicensePlateDao.DeleteLicensePlate(replacedUser.UserID.ToString());

                //临时停车表中的UserId改为新的UserId
                GuestOrderDao.UpdateUserID(replacedUser.UserID, replaceUser.UserID);

                // Data2 returns the merged model as changed in memory, not re-read from the
                // database.
                res.Data2 = replaceUser;

                // Commits run in the same order as the Begin calls; an exception from any of them
                // reaches the catch below, which calls Rollback on all six.
                userDao_.CommitTransaction();
                cardBindDao_.CommitTransaction();
                orderDao_.CommitTransaction();
                bookingOrderDao_.CommitTransaction();
                licensePlateDao_.CommitTransaction();
                guestOrderDao_.CommitTransaction();
            }
            catch (Exception ex)
            {
                userDao_.RollbackTransaction();
                cardBindDao_.RollbackTransaction();
                orderDao_.RollbackTransaction();
                bookingOrderDao_.RollbackTransaction();
                licensePlateDao_.RollbackTransaction();
                guestOrderDao_.RollbackTransaction();

                res.ErrCode = 1;
                res.ErrMsg = "合并用户信息失败";
                Logger.GetRoot().Error(res.ErrMsg, ex);
            }

            return res;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ResResult GetUser(int userId)
        {
            // Data2 is null when no user matches and no error code marks that case, so callers
            // test Data2.
            ResResult res = new ResResult();

            try
            {
                res.Data2 = UserDao.GetUser(userId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户【{0}】信息时出现错误", userId), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据ComplexID的获取用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ResResult GetUserByComplexId(string complexId)
        {
            // Same lookup Login uses, by the complex identifier; unlike GetUser, the error message
            // here is fixed text rather than the exception message.
            ResResult res = new ResResult();

            try
            {
                res.Data2 = UserDao.GetUser(complexId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = "获取用户信息时出现错误";
                Logger.GetRoot().Error(String.Format("获取用户【{0}】信息时出现错误", complexId), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据微信ID获取用户信息
        /// </summary>
        /// <param name="wxUserId"></param>
        /// <returns></returns>
        public ResResult GetUserByWxUserId(string wxUserId)
        {
            ResResult res = new ResResult();

            try
            {
                // Like GetUser, a missing match leaves Data2 null with code 0.
                res.Data2 = UserDao.GetUserByWxUserId(wxUserId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取微信用户【{0}】信息时出现错误", wxUserId), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据微信OpenID获取用户信息
        /// </summary>
        /// <param name="wxOpenID"></param>
        /// <returns></returns>
        public ResResult GetUserByWxOpenId(string wxOpenId)
        {
            var res = new ResResult();

            try
            {
                res.Data2 = UserDao.GetUserByWxOpenId(wxOpenId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取微信用户【OpenID={0}】信息时出现错误", wxOpenId), ex);
            }

            return res;
        }

        /// <summary>
        /// 根据支付宝ID获取用户信息
        /// </summary>
        /// <param name="aliUserId"></param>
        /// <returns></returns>
        public ResResult GetUserByAliUserId(string aliUserId)
        {
            ResResult res = new ResResult();
            try
            {
                res.Data2 = UserDao.GetUserByAliUserId(aliUserId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取支付宝用户【{0}】信息时出现错误", aliUserId), ex);
            }

            return res;
        }

        /// <summary>
        /// 查询对象列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult GetUserList(UserConditionModel condition)
        {
            // res.List stays unset when the DAO returns null or an empty list, so callers must
            // treat a missing List as no results.
            ResResult res = new ResResult();

            try
            {
                List<UserModel> userList = UserDao.GetUserList(condition);
                if (userList != null && userList.Count > 0)
                {
                    res.List = new List<ResultData>(userList);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取用户信息列表时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 查询APP用户的信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult GetAppUserList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            // The page comes from GetAppUserList with queryFormat, while Total counts all matches
            // of the same condition without paging, so Total can exceed the List size.
            ResResult res = new ResResult();

            try
            {
                List<UserModel> userList = UserDao.GetAppUserList(condition, queryFormat);
                if (userList != null && userList.Count > 0)
                {
                    res.List = new List<ResultData>(userList);
                }
                res.Total = UserDao.GetAppUserCount(condition);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取APP用户信息列表时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 查询所有对讲管理员的信息及对讲语音权限
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ResResult GetIntercomAdminList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            // Same page-plus-total shape as GetAppUserList, using the intercom admin list and
            // count queries.
            ResResult res = new ResResult();

            try
            {
                List<UserModel> userList = UserDao.GetIntercomAdminList(condition, queryFormat);
                if (userList != null && userList.Count > 0)
                {
                    res.List = new List<ResultData>(userList);
                }
                res.Total = UserDao.GetIntercomAdminCount(condition);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("查询对讲管理员信息及对讲权限时出现错误"), ex);
            }

            return res;
        }

        public ResResult GetAppUserCount()
        {
            ResResult res = new ResResult();

            try
            {
                // Passes no condition to the count query.
                res.Total = UserDao.GetAppUserCount(null);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取APP用户数量时出现错误"), ex);
            }

            return res;
        }

        public ResResult GetSysUserCount()
        {
            ResResult res = new ResResult();

            try
            {
                res.Total = UserDao.GetSysUserCount();
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取系统用户数量时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// Unlike the other list methods, List is always set on success: an empty result gives an
        /// empty list and Total 0.
        /// </summary>
        public ResResult GetAppChargeManageUsers(int areaId)
        {
            ResResult res = new ResResult();

            try
            {
                List<UserModel> userList = UserDao.GetAppChargeManageUsers(areaId);
                if (userList != null && userList.Count > 0)
                {
                    res.List = new List<ResultData>(userList);
                }else
                {
                    res.List = new List<ResultData>(new List<UserModel>());
                }
                res.Total = userList == null ? 0 : userList.Count;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取当前分区内的收费管理员信息有误"), ex);
            }

            return res;
        }

        public ResResult DeleteAppChargeManageUser(int areaId, int userId)
        {
            ResResult res = new ResResult();
            try
            {
                // Deletes one area-user pair in a single DAO call; no result count is checked.
                this.UserDao.DeleteAppChargeManageUser(areaId, userId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("只从收费管理员表中删除APP收费管理用户"), ex);
            }

            return res;
        }

        public ResResult DeleteAppChargeManageUsers(int areaId)
        {
            ResResult res = new ResResult();
            try
            {
                // Removes the area's charge managers in one DAO call.
                this.UserDao.DeleteAppChargeManageUsers(areaId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("只从收费管理员表中删除所属分区的APP收费管理用户"), ex);
            }

            return res;
        }

        /// <summary>
        /// 检查账户是否存在
        /// </summary>
        public ResResult IsExistsChargeManageUser(int areaId, int userId)
        {
            ResResult res = new ResResult();
            try
            {
               bool existing= this.UserDao.IsExistsChargeManageUser(areaId, userId);
               // ErrCode carries the answer: 2 means the pair already exists, 0 means it does not,
               // and 1 means the check itself threw.
               res.ErrCode = existing ? 2 : 0;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("只从收费管理员表中删除APP收费管理用户"), ex);
            }

            return res;
        }
        public ResResult AddChargeManageUser(ManageUserModel user)
        {
            ResResult res = new ResResult();
            try
            {
                 // Inserts without an existence check; IsExistsChargeManageUser is the separate
                 // query for that.
                 this.UserDao.AddChargeManageUser(user);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("增加收费管理用户信息"), ex);
            }

            return res;
        }
        /// <summary>
        /// 检查用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private ResResult ValidateNewUser(UserModel user)
        {
            ResResult res = new ResResult();

            try
            {
                // Mobile is required for every type except SysManager and SysCompanyManager.
                // Mobile and email are then checked for reuse; only the first matching row is
                // compared with user.UserID, so any match whose id differs from the model's
                // current id counts as taken.
                if (user.UserType != UserType.SysManager && user.UserType != UserType.SysCompanyManager && String.IsNullOrEmpty(user.Mobile))
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "手机号不能为空";
                    return res;
                }
                else
                {
                    UserConditionModel condition;
                    List<UserModel> users;
                    if (!String.IsNullOrEmpty(user.Mobile))
                    {
                        condition = new UserConditionModel();
                        condition.Mobile = user.Mobile;
                        // Unlike ValidateMobileUnique, no status filter is set, so accounts in
                        // status NotExist also count as holders of the number or address.
                        users = UserDao.GetUserList(condition);
                        if (users != null && users.Count > 0 && user.UserID != users[0].UserID)
                        {
                            res.ErrCode = 32;
                            res.ErrMsg = "手机号已注册";
                            return res;
                        }
                    }

                    if (!String.IsNullOrEmpty(user.Email))
                    {
                        condition = new UserConditionModel();
                        condition.Email = user.Email;
                        users = UserDao.GetUserList(condition);
                        if (users != null && users.Count > 0 && user.UserID != users[0].UserID)
                        {
                            res.ErrCode = 33;
                            res.ErrMsg = "邮箱已注册";
                            return res;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("检查注册用户【{0}】信息时出现错误", user == null ? string.Empty : user.UserName), ex);
            }

            return res;
        }

        /// <summary>
        /// 检查用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <param name="oldUser"></param>
        /// <returns></returns>
        private ResResult ValidateUpdateUser(UserModel user, UserModel oldUser)
        {
            ResResult res = new ResResult();

            try
            {
                // Same rules as ValidateNewUser, but mobile and email are looked up only when they
                // differ from oldUser, so saving a record unchanged makes no uniqueness queries.
                if (user.UserType != UserType.SysManager && user.UserType != UserType.SysCompanyManager && String.IsNullOrEmpty(user.Mobile))
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "手机号不能为空";
                    return res;
                }
                else
                {
                    UserConditionModel condition;
                    List<UserModel> users;
                    if (!String.IsNullOrEmpty(user.Mobile) && user.Mobile != oldUser.Mobile)
                    {
                        condition = new UserConditionModel();
                        condition.Mobile = user.Mobile;
                        users = UserDao.GetUserList(condition);
                        if (users != null && users.Count > 0 && user.UserID != users[0].UserID)
                        {
                            res.ErrCode = 32;
                            res.ErrMsg = "手机号已经注册";
                            return res;
                        }
                    }

                    if (!String.IsNullOrEmpty(user.Email) && user.Email != oldUser.Email)
                    {
                        condition = new UserConditionModel();
                        condition.Email = user.Email;
                        users = UserDao.GetUserList(condition);
                        if (users != null && users.Count > 0 && user.UserID != users[0].UserID)
                        {
                            res.ErrCode = 33;
                            res.ErrMsg = "邮箱已经注册";
                            return res;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("检查更新用户【{0}】信息时出现错误", user == null ? string.Empty : user.UserName), ex);
            }

            return res;
        }

        /// <summary>
        /// 启用用户
        /// </summary>
        /// <param name="requestedUser"></param>
        /// <returns></returns>
        private ResResult UseUser(int userId, int requestedUserId)
        {
            ResResult res = new ResResult();

            try
            {
                // Reached from UseAppUser when the caller is a SysManager, with the relation id
                // there used as this user id. Only Deactivated or Locked users can be re-enabled;
                // they become Normal with the acting user as updater.
                UserModel user = UserDao.GetUser(requestedUserId);
                if (user == null)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
                else if (user.Status != (int)CatUserStatus.Deactivated && user.Status != (int)CatUserStatus.Locked)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("【{0}】非停用或锁定的用户", user.UserName);
                }

                if (res.ErrCode != 0)
                {
                    return res;
                }

                user.Status = (int)CatUserStatus.Normal;
                user.UpdateDate = DateTime.Now;
                user.UpdateOperID = userId;

                // Zero updated rows means the user vanished after the read and gives code 5.
                int count = UserDao.UpdateUser(user);
                if (count == 0)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("在用户【{0}】启用用户【{1}】时出现错误", userId, requestedUserId), ex);
            }

            return res;
        }

        /// <summary>
        /// 停用用户
        /// </summary>
        /// <param name="requestedUser"></param>
        /// <returns></returns>
        private ResResult SuspendUser(int userId, int requestedUserId)
        {
            ResResult res = new ResResult();

            try
            {
                // Counterpart of UseUser: only a Normal user can be suspended, and it becomes
                // Deactivated, which Login then refuses with code 36.
                UserModel user = UserDao.GetUser(requestedUserId);
                if (user == null)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
                else if (user.Status != (int)CatUserStatus.Normal)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("【{0}】不可以停用", user.UserName);
                }

                if (res.ErrCode != 0)
                {
                    return res;
                }

                user.Status = (int)CatUserStatus.Deactivated;
                user.UpdateDate = DateTime.Now;
                user.UpdateOperID = userId;

                int count = UserDao.UpdateUser(user);
                if (count == 0)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("在用户【{0}】停用用户【{1}】时出现错误", userId, requestedUserId), ex);
            }

            return res;
        }

        public ResResult UpdateWXIsSubscribed(int userId, bool wxIsSubscribed)
        {
            ResResult res = new ResResult();

            try
            {
                // The DAO's bool maps to code 0 or 1, with no message on the false path.
                bool success = UserDao.UpdateWXIsSubscribed(userId, wxIsSubscribed);
                res.ErrCode = success ? 0 : 1;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("修改是否已经关注微信公众号【{0},{1}】时出现错误。", userId, wxIsSubscribed), ex);
            }
            return res;
        }

        public ResResult UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed)
        {
            ResResult res = new ResResult();

            try
            {
                // Same mapping as UpdateWXIsSubscribed, for the Alipay subscription flag.
                bool success = UserDao.UpdateAlipayIsSubscribed(userId, alipayIsSubscribed);
                res.ErrCode = success ? 0 : 1;
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("修改是否已经关注支付宝服务号【{0},{1}】时出现错误。", userId, alipayIsSubscribed), ex);
            }
            return res;
        }


        /// <summary>
        /// 邀请用户
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestedUserId"></param>
        /// <param name="requestType"></param>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public ResResult RequestUser(int userId, int requestedUserId, UserType requestType, int areaId)
        {
            // Handles the four non-manager relation types; manager roles go through
            // RequestManager, which rejects these four.
            if (requestType != UserType.UserWriter && requestType != UserType.UserObserver && requestType != UserType.UserAdmin && requestType != UserType.UserOwner)
            {
                return new ResResult(1, "邀请类型错误");
            }

            UserModel user = null;
            UserModel requestedUser = null;
            UserModel areaUser = null;
            AreaParamsModel area = null;
            UserRelationModel userRelation = null;
            // Both transactions start before the lookups; the commit or rollback at the end
            // follows res.ErrCode after both the relation and the message step.
            this.UserRelationDao.BeginTransaction();
            this.MsgDao.BeginTransaction();
            // Besides loading inviter, invitee and area, GetRequestUserInfos fills areaUser with
            // the area's property manager, whose id decides the status and message type below.
            ResResult res = GetRequestUserInfos(userId, requestedUserId, areaId, out user, out requestedUser, out areaUser, out area);
            if (res.ErrCode != 0)
            {
                return res;
            }

            try
            {
                userRelation = this.UserRelationDao.GetUserRelation(userId, requestedUserId, areaId);
                // An earlier relation between the same two users in this area blocks a new one
                // unless either side rejected it; a rejected row is left in place and a new row is
                // added beside it.
                if (userRelation != null && userRelation.Status != (int)RelationStatus.AreaRejectRequest && userRelation.Status != (int)RelationStatus.UserRejectRequest)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("已存在邀请【{0}】", UserUtil.GetUserTypeName(userRelation.UserType));
                }
                else
                {
                    userRelation = new UserRelationModel();
                    userRelation.AreaID = areaId;
                    userRelation.UserID = requestedUserId;
                    userRelation.RelateUserID = userId;
                    userRelation.UserType = requestType;
                    // When the inviter is the area's property manager the relation starts at
                    // AreaRequest, waiting only for the invitee through AcceptRequest or
                    // RejectRequestByUser; from anyone else it starts at UserRequest, which the
                    // property manager must first pass through ConfirmRequest or
                    // RejectRequestByArea.
                    userRelation.Status = userId == areaUser.UserID ? (int)RelationStatus.AreaRequest : (int)RelationStatus.UserRequest;
                    userRelation.RelateDate = DateTime.Now;

                    this.UserRelationDao.AddUserRelation(userRelation);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("保存用户【{0}】关系时出现错误", requestedUserId), ex);
            }

            if (res.ErrCode == 0)
            {
                try
                {
                    MsgModel msg = null;
                    // The message matches the status: a request message for the invitee when the
                    // property manager invited, otherwise a confirmation message built with the
                    // property manager's id.
                    if (userId == areaUser.UserID)
                    {
                        msg = userRelation.ToRequestMsg(user, area.AreaNo);
                    }
                    else
                    {
                        msg = userRelation.ToConfirmRequestMsg(user, requestedUser, areaUser.UserID, area.AreaNo);
                    }

                    MsgDao.AddMsg(msg);

                    // The saved message is returned in Data2 and kept only if the commit below
                    // runs.
                    res.Data2 = msg;
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("保存用户【{0}】关系时出现错误", requestedUserId), ex);
                }
            }

            if (res.ErrCode == 0)
            {
                this.UserRelationDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            else
            {
                this.UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// 邀请管理员
        /// </summary>
        /// <param name="relationModel"></param>
        /// <returns></returns>
        public ResResult RequestManager(int userId, int requestedUserId, UserType requestType, int areaId, string deptNo, string deptName = null)
        {
            // Covers the five manager roles; the inviter may not be the invitee, and AreaManager
            // needs a department number. The writes below run as separate DAO calls with no
            // transaction opened here.
            if (requestType != UserType.AreaManager && requestType != UserType.AreaAdmin && requestType != UserType.PropertyManager &&
                requestType != UserType.ChargeManager && requestType != UserType.IntercomAdmin)
            {
                return new ResResult(1, "邀请类型错误");
            }
            if (userId == requestedUserId)
            {
                return new ResResult(1, "不能邀请自己");
            }

            if (requestType == UserType.AreaManager && String.IsNullOrEmpty(deptNo))
            {
                return new ResResult(1, "部门为空");
            }

            UserModel user;
            UserModel requestedUser;
            UserRelationModel userRelation = null;

            try
            {
                #region 检查参数
                user = UserDao.GetUser(userId);
                if (user == null)
                {
                    return new ResResult(6, String.Format("发送邀请的用户【{0}】不存在", userId));
                }

                requestedUser = UserDao.GetUser(requestedUserId);
                if (requestedUser == null)
                {
                    return new ResResult(7, String.Format("被邀请的用户【{0}】不存在", requestedUserId));
                }

                // Any existing type other than SysManager is accepted, so a normal user or another
                // manager can be given the new role.
                if (requestedUser.UserType == UserType.SysManager)
                {
                    return new ResResult(9, "系统用户不能被邀请");
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("获取相关的用户信息时出现错误"), ex);
                return new ResResult(1, ex.Message);
            }

            ResResult res = new ResResult();
            try
            {
                #region 保存角色关系
                // Only the first relation the user has in this area is reused; it is overwritten
                // with the new role, department and Normal status, so a manager invitation takes
                // effect at once with no accept step. Without one, a new Normal relation is added.
                List<UserRelationModel> list = UserRelationDao.GetUserRelationList(requestedUserId, areaId);
                userRelation = list == null || list.Count == 0 ? null : list[0];
                if (userRelation != null)
                {
                    userRelation.AreaID = areaId;
                    userRelation.UserID = requestedUserId;
                    userRelation.RelateUserID = userId;
                    userRelation.UserType = requestType;
                    userRelation.DeptNo = deptNo;
                    userRelation.DeptName = deptName;
                    userRelation.Status = (int)RelationStatus.Normal;
                    userRelation.RelateDate = DateTime.Now;
                    userRelation.UpdateDate = userRelation.RelateDate;

                    this.UserRelationDao.UpdateUserRelation(userRelation);
                }
                else
                {
                    userRelation = new UserRelationModel();
                    userRelation.AreaID = areaId;
                    userRelation.UserID = requestedUserId;
                    userRelation.RelateUserID = userId;
                    userRelation.UserType = requestType;
                    userRelation.DeptNo = deptNo;
                    userRelation.DeptName = deptName;
                    userRelation.Status = (int)RelationStatus.Normal;
                    userRelation.RelateDate = DateTime.Now;

                    this.UserRelationDao.AddUserRelation(userRelation);
                }
                #endregion

                #region 修改账户信息
                // The account type itself becomes the requested role, and DeptName is overwritten
                // even when null.
                requestedUser.UserType = requestType;
                requestedUser.DeptName = deptName;
                requestedUser.UpdateDate = DateTime.Now;

                this.UserDao.UpdateUser(requestedUser);

                //如果是物业的管理员新增了一个在另外一个管理的小区的物业
                if(requestType == UserType.PropertyManager)
                {
                    //查询小区信息的物业管理员
                    AreaParamsModel area2 = AreaDao.GetAreaParams(areaId);
                    //如果需要新增的物业和现在的小区的物业不是同一个,那么就要删除小区原有物业
                    if (area2 != null && area2.UserID != requestedUserId)
                    {
                        // The previous property manager is demoted to NormalUser unless a
                        // SysManager, and their PropertyManager relation for this area is deleted
                        // in either case.
                        UserModel user1 = UserDao.GetUser(area2.UserID);
                        if (user1 != null)//如果存在
                        {
                            if (user1.UserType != UserType.SysManager)
                            {
                                user1.UserType = UserType.NormalUser;
                                user1.UpdateDate = DateTime.Now;

                                this.UserDao.UpdateUser(user1);
                            }

                            this.UserRelationDao.DeleteUserRelation(areaId, user1.UserID, requestType);
                        }
                    }


                    // The area's manager id is updated in the database whenever it differs or the
                    // area params were not found; the cached copy is refreshed only when area2 was
                    // loaded, since there is no model to store otherwise.
                    if(area2 == null || area2.UserID != requestedUserId)
                    {
                        //数据库更新区域物业管理账号ID
                        AreaDao.UpdatePropertyManager(areaId,requestedUserId);
                        //redis更新区域物业管理账号ID
                        if(area2 != null)
                        {
                            area2.UserID = requestedUserId;
                            WSProxyFactory.SaveToCache(area2);
                        }
                    }
                }

                #region 如果为对讲管理员，则写入对讲管理员权限表

                if (requestType == UserType.IntercomAdmin)
                {
                    //权限控制（设备）
                    IntercomAdminRightDao.DeleteIntercomAdminRight(requestedUserId, areaId);

                    // Intercom rights are replaced, not added to: the delete above clears this
                    // user's rights in the area, then one new row records user, area and inviter.
                    IntercomAdminRightDao.AddIntercomAdminRight(new IntercomAdminRightModel(requestedUserId, areaId,userId));
                }

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("保存用户【{0}】关系时出现错误", requestedUserId), ex);
            }

            // On success res is untouched, so code 0 comes back with no Data2.
            return res;
        }

        /// <summary>
        /// 邀请物业管理员
        /// </summary>
        /// <param name="relateUserID">发起邀请的用户</param>
        /// <param name="userRelation"></param>
        /// <returns></returns>
        public ResResult RequestManagerByModel(UserRelationModel userRelation)
        {
            // Unpacks the model in RequestManager's argument order: RelateUserID is the inviter
            // and UserID the invitee.
            return RequestManager(userRelation.RelateUserID, userRelation.UserID, userRelation.UserType, userRelation.AreaID, userRelation.DeptNo, userRelation.DeptName);
        }

        /// <summary>
        /// 物业游客确认
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public ResResult ConfirmRequest(long requestId, long msgId)
        {
            // The property manager's approval of a UserRequest: status moves to AreaRequest so the
            // invitee can then accept or reject. Relation and message updates share one
            // transaction pair and commit only if both succeed.
            ResResult res = new ResResult();
            UserRelationModel oldRelation = null;
            this.UserRelationDao.BeginTransaction();
            MsgDao.BeginTransaction();
            try
            {
                #region 更新邀请状态
                oldRelation = this.UserRelationDao.GetUserRelation(requestId);
                if (oldRelation == null)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】已不存在", requestId);
                }
                else if (oldRelation.Status != (int)RelationStatus.UserRequest)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】状态已改变", requestId);
                }
                else
                {
                    this.UserRelationDao.UpdateUserRelationStatus(requestId, (int)RelationStatus.AreaRequest);
                }
                #endregion
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户关系【{0}】时出现错误", requestId), ex);
            }

            if (res.ErrCode == 0)
            {
                #region 记录邀请通知消息状态
                try
                {
                    // Messages are looked up by the request id as a string and set back to Unread
                    // with source status UserConfirmRequest; Data2 returns the message with msgId,
                    // re-read after the update.
                    MsgDao.UpdateMsgStatus(requestId.ToString(), CatMsgStatus.Unread, CatMsgSourceStatus.UserConfirmRequest);
                    res.Data2 = MsgDao.GetMsg(msgId);
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("为用户关系【{0}】保存邀请消息时出现错误", requestId), ex);
                }
                #endregion
            }

            if (res.ErrCode == 0)
            {
                this.UserRelationDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            else
            {
                this.UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// 拒绝他人的游客邀请
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult RejectRequestByArea(long requestId, long msgId)
        {
            // Only a UserRequest can be rejected here; it becomes AreaRejectRequest, which
            // RequestUser treats as closed, so the same pair may be invited again.
            ResResult res = new ResResult();
            UserRelationModel oldRelation = null;
            this.UserRelationDao.BeginTransaction();
            MsgDao.BeginTransaction();
            try
            {
                #region 更新邀请状态
                oldRelation = this.UserRelationDao.GetUserRelation(requestId);
                if (oldRelation == null)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】已不存在", requestId);
                }
                else if (oldRelation.Status != (int)RelationStatus.UserRequest)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】状态已改变", requestId);
                }
                else
                {
                    this.UserRelationDao.UpdateUserRelationStatus(requestId, (int)RelationStatus.AreaRejectRequest);
                }
                #endregion
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户关系【{0}】时出现错误", requestId), ex);
            }

            if (res.ErrCode == 0)
            {
                #region 记录邀请通知消息状态
                try
                {
                    // The message is marked Read with source status AreaRejectRequest, and Data2
                    // stays empty.
                    MsgDao.UpdateMsgStatus(requestId.ToString(), CatMsgStatus.Read, CatMsgSourceStatus.AreaRejectRequest);
                    //不返回消息
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("为用户关系【{0}】保存邀请消息时出现错误", requestId), ex);
                }
                #endregion
            }

            if (res.ErrCode == 0)
            {
                this.UserRelationDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            else
            {
                this.UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// 用户接受邀请
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult AcceptRequest(long requestId, long msgId)
        {
            // The invitee accepts an AreaRequest, which becomes Normal. Steps run in order under
            // one transaction pair: status change, area statistics, message status, then a new
            // acceptance message; a failure in any step except statistics rolls back all of them.
            ResResult res = new ResResult();
            UserRelationModel oldRelation = null;
            this.UserRelationDao.BeginTransaction();
            MsgDao.BeginTransaction();
            try
            {
                #region 更新邀请状态
                oldRelation = this.UserRelationDao.GetUserRelation(requestId);
                if (oldRelation == null)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】已不存在", requestId);
                }
                else if (oldRelation.Status != (int)RelationStatus.AreaRequest)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】状态已改变", requestId);
                }
                else
                {
                    this.UserRelationDao.UpdateUserRelationStatus(requestId, (int)RelationStatus.Normal);
                }
                #endregion
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户接受邀请【{0}】时出现错误", requestId), ex);
            }

            if (res.ErrCode == 0)
            {
                // Statistics failures only log a warning and leave res untouched.
                try
                {
                    //接受邀请成功后，统计该物业管理分区相关信息
                    TotalInfoDao.AddTotalInfo(oldRelation.AreaID, TotalInfoType.App, DateTime.Now);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn("用户接受邀请时记录统计信息失败", ex);
                }
            }

            if (res.ErrCode == 0)
            {
                #region 记录邀请通知消息状态
                try
                {
                    MsgDao.UpdateMsgStatus(requestId.ToString(), CatMsgStatus.Read, CatMsgSourceStatus.Normal);
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("为用户关系【{0}】更新邀请消息状态时出现错误", requestId), ex);
                }
                #endregion
            }

            #region 生成接受通知消息
            UserModel requestUser = null;
            UserModel acceptUser = null;
            UserModel areaUser = null;
            AreaParamsModel area = null;
            MsgModel msg = null;
            if (res.ErrCode == 0)
            {
                // Reloads users and area from the relation's inviter, invitee and area, repeating
                // RequestUser's checks, so an invitee whose type is no longer NormalUser fails
                // here with code 9 and the whole acceptance rolls back.
                res = GetRequestUserInfos(oldRelation.RelateUserID, oldRelation.UserID, oldRelation.AreaID, out requestUser,
                    out acceptUser, out areaUser, out area);
            }
            if (res.ErrCode == 0)
            {
                try
                {
                    msg = oldRelation.ToAcceptRequestMsg(acceptUser, area.AreaNo);
                    MsgDao.AddMsg(msg);
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("为用户关系【{0}】生成【接受邀请通知】时出现错误", requestId), ex);
                }
            }
            #endregion

            if (res.ErrCode == 0)
            {
                this.UserRelationDao.CommitTransaction();
                MsgDao.CommitTransaction();
                // Data2 is set only after the commit and carries the new acceptance message.
                res.Data2 = msg;
            }
            else
            {
                this.UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
            }

            return res;
        }

        /// <summary>
        /// 用户拒绝邀请
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public ResResult RejectRequestByUser(long requestId, long msgId)
        {
            // The invitee declines an AreaRequest, which becomes UserRejectRequest; the message is
            // marked Read and Data2 stays empty.
            ResResult res = new ResResult();

            this.UserRelationDao.BeginTransaction();
            MsgDao.BeginTransaction();
            try
            {
                #region 更新邀请状态
                UserRelationModel oldRelation = this.UserRelationDao.GetUserRelation(requestId);
                if (oldRelation == null)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】已不存在", requestId);
                }
                else if (oldRelation.Status != (int)RelationStatus.AreaRequest)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = String.Format("邀请【{0}】状态已改变", requestId);
                }
                else
                {
                    this.UserRelationDao.UpdateUserRelationStatus(requestId, (int)RelationStatus.UserRejectRequest);
                }
                #endregion
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("更新用户关系【{0}】时出现错误", requestId), ex);
            }

            if (res.ErrCode == 0)
            {
                #region 记录邀请通知消息状态
                try
                {
                    MsgDao.UpdateMsgStatus(requestId.ToString(), CatMsgStatus.Read, CatMsgSourceStatus.UserRejectRequest);
                    //不返回消息
                }
                catch (Exception ex)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = ex.Message;
                    Logger.GetRoot().Error(String.Format("为用户关系【{0}】更新邀请消息状态时出现错误", requestId), ex);
                }
                #endregion
            }

            if (res.ErrCode == 0)
            {
                this.UserRelationDao.CommitTransaction();
                MsgDao.CommitTransaction();
            }
            else
            {
                this.UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
            }

            return res;
        }


        /// <summary>
        /// 启用APP用户
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="relationId"></param>
        /// <returns></returns>
        public ResResult UseAppUser(int userId, long requestId)
        {
            // Two modes: a SysManager caller works on the account itself, passing requestId cast
            // to int as the user id to UseUser; any other Normal caller works on the relation row
            // with that id, moving it from UserDeactivated or UserLocked back to Normal.
            ResResult res = new ResResult();

            try
            {
                UserModel me = UserDao.GetUser(userId);
                if (me == null || me.Status != (int)CatUserStatus.Normal)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "无权启用";
                }
                else if (me.UserType == UserType.SysManager)
                {
                    return UseUser(userId, (int)requestId);
                }

                var relation = this.UserRelationDao.GetUserRelation(requestId);
                if (relation == null)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已不存在";
                }
                else if (relation.Status != (int)RelationStatus.UserDeactivated && relation.Status != (int)RelationStatus.UserLocked)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "非停用或锁定的用户。";
                }

                if (res.ErrCode != 0)
                {
                    return res;
                }

                relation.Status = (int)RelationStatus.Normal;
                relation.UpdateDate = DateTime.Now;

                // Zero updated rows means the relation vanished after the read and gives code 3.
                int count = this.UserRelationDao.UpdateUserRelation(relation);
                if (count == 0)
                {
                    res.ErrCode = 3;
                    res.ErrMsg = "用户已不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】启用APP用户【{1}】时出现错误", userId, requestId), ex);
            }

            return res;
        }

        /// <summary>
        /// 停用Mini用户
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="relationId"></param>
        /// <returns></returns>
        public ResResult SuspendAppUser(int userId, long requestId)
        {
            // Mirror of UseAppUser: a SysManager suspends the account through SuspendUser, others
            // move a Normal relation to UserDeactivated.
            ResResult res = new ResResult();

            try
            {
                UserModel me = UserDao.GetUser(userId);
                if (me == null || me.Status != (int)CatUserStatus.Normal)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "无权停用";
                }
                else if (me.UserType == UserType.SysManager)
                {
                    return SuspendUser(userId, (int)requestId);
                }

                var relation = this.UserRelationDao.GetUserRelation(requestId);
                if (relation == null)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
                else if (relation.Status != (int)RelationStatus.Normal)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "不可以停用。";
                }

                if (res.ErrCode != 0)
                {
                    return res;
                }

                relation.Status = (int)RelationStatus.UserDeactivated;
                relation.UpdateDate = DateTime.Now;

                int count = this.UserRelationDao.UpdateUserRelation(relation);
                if (count == 0)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】停用APP用户【{1}】时出现错误", userId, requestId), ex);
            }

            return res;
        }

        /// <summary>
        /// 删除Mini用户
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="relationId"></param>
        /// <returns></returns>
        public ResResult DeleteAppUser(int userId, long requestId)
        {
            // A SysManager deletes the account itself through DeleteUser(userId, id). Otherwise
            // the relation row is deleted and the invitee's account type is recomputed from the
            // relations left, under UserDao, UserRelationDao and MsgDao transactions committed
            // together.
            ResResult res = new ResResult();

            try
            {
                UserModel me = UserDao.GetUser(userId);
                if (me == null || me.Status != (int)CatUserStatus.Normal)
                {
                    res.ErrCode = 1;
                    res.ErrMsg = "无权删除";
                }
                else if (me.UserType == UserType.SysManager)
                {
                    return DeleteUser(userId, (int)requestId);
                }

                if (res.ErrCode != 0)
                {
                    return res;
                }

                var relation = this.UserRelationDao.GetUserRelation(requestId);
                if (relation == null)
                {
                    res.ErrCode = 5;
                    res.ErrMsg = "用户已不存在";
                }
                else
                {
                    // The user is read before the transactions start; the type recalculation is
                    // skipped for SysCompanyManager accounts and when the user is missing.
                    var user = UserDao.GetUser(relation.UserID);
                    UserDao.BeginTransaction();
                    UserRelationDao.BeginTransaction();
                    MsgDao.BeginTransaction();
                    if (user != null && user.UserType != UserType.SysCompanyManager)
                    {
                        // The loop skips the relation being deleted. A remaining relation with the
                        // account's current type sets 1 and stops, leaving the type alone;
                        // otherwise each remaining relation sets 2 and userTypeMark keeps the
                        // largest type by enum value, starting from NormalUser. When the deleted
                        // relation was the only one, nothing is picked and the account falls back
                        // to NormalUser.
                        int userForRequestNum = 0;//2:为邀请他的角色 1:存在全新角色 0：不存在邀请他的角色
                        UserType userTypeMark = UserType.NormalUser;
                        var mylisturs = this.UserRelationDao.GetMyUserRelationList(relation.UserID);
                        if (mylisturs != null && mylisturs.Count > 0)
                        {
                            foreach (var x in mylisturs)
                            {
                                if (relation.RequestID == x.RequestID)
                                {
                                    continue;
                                }
                                if (x.UserType == user.UserType)
                                {
                                    userForRequestNum = 1;
                                    break;
                                }
                                userForRequestNum = 2;

                                userTypeMark = x.UserType > userTypeMark ? x.UserType : userTypeMark;
                            }
                            if (userForRequestNum != 1)
                            {
                                // DeptName is kept only when the resulting type is AreaManager,
                                // the one role for which RequestManager requires a department.
                                if (userTypeMark != UserType.AreaManager)
                                {
                                    user.DeptName = "";
                                }
                                user.UserType = userTypeMark;
                                user.UpdateDate = DateTime.Now;
                                user.UpdateOperID = userId;

                                UserDao.UpdateUser(user);
                            }
                        }
                    }

                    this.UserRelationDao.DeleteUserRelation(requestId);
                    // For a still pending invitation, messages of type UserRequest with this
                    // request id get source status UserDeleted; accepted or rejected relations
                    // leave their messages as they are.
                    if (relation.Status == (int)RelationStatus.UserRequest || relation.Status == (int)RelationStatus.AreaRequest)
                    {
                        MsgDao.UpdateMsgSourceStatus(CatMsgType.UserRequest, relation.RequestID.ToString(), CatMsgSourceStatus.UserDeleted);
                    }

                    UserDao.CommitTransaction();
                    UserRelationDao.CommitTransaction();
                    MsgDao.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                UserDao.RollbackTransaction();
                UserRelationDao.RollbackTransaction();
                MsgDao.RollbackTransaction();
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("用户【{0}】删除APP用户【{1}】时出现错误", userId, requestId), ex);
            }

            return res;
        }

        /// <summary>
        /// 获取邀请
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public ResResult GetUserRequest(long requestId)
        {
            ResResult res = new ResResult();

            try
            {
                // Data2 is null when no relation has this id, with code 0.
                res.Data2 = this.UserRelationDao.GetUserRelation(requestId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取邀请信息（用户关系）【{0}】时出现错误", requestId), ex);
            }

            return res;
        }

        /// <summary>
        /// 获得指定用户的所有App用户名单
        /// </summary>
        public ResResult GetAppUserList4NormalUser(int userId)
        {
            ResResult res = new ResResult();

            try
            {
                // Relations are read with GetUserRelationList; GetMyAppUserList reads the other
                // side through GetMyUserRelationList.
                List<UserRelationModel> userRelations = UserRelationDao.GetUserRelationList(userId);
                if (userRelations != null && userRelations.Count > 0)
                {
                    res.List = new List<ResultData>(userRelations);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取指定用户的APP用户信息列表时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 分页查询（多个参数）指定用户(required),指定分区(optinal)的所有App用户名单
        /// </summary>
        public ResResult GetAppUserList4NormalUser2(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            ResResult res = new ResResult();

            try
            {
                // Same page-plus-total shape as GetAppUserList, with Total counting all relations
                // matching the condition.
                List<UserRelationModel> userRelations = UserRelationDao.GetUserRelationList(condition, queryFormat);
                if (userRelations != null && userRelations.Count > 0)
                {
                    res.List = new List<ResultData>(userRelations);
                }
                res.Total = UserRelationDao.GetUserRelationCount(condition);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取指定用户的APP用户信息列表时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 获得指定用户所属的邀请记录数量
        /// </summary>
        public ResResult GetAppUserCount4NormalUser(int userId)
        {
            ResResult res = new ResResult();

            try
            {
                res.Total = UserRelationDao.GetUserRelationCount(userId);
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取普通用户的APP用户数量时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 我属于的用户
        /// </summary>
        public ResResult GetMyAppUserList(int userId)
        {
            ResResult res = new ResResult();

            try
            {
                // DeleteAppUser uses this same query to read the relations held by an invitee
                // before recomputing their type.
                List<UserRelationModel> userRelations = UserRelationDao.GetMyUserRelationList(userId);
                if (userRelations != null && userRelations.Count > 0)
                {
                    res.List = new List<ResultData>(userRelations);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error(String.Format("获取指定用户所属的APP用户信息列表时出现错误"), ex);
            }

            return res;
        }

        /// <summary>
        /// 查询邀请必要用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <param name="requestedUser"></param>
        /// <param name="areaUser"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        private ResResult GetRequestUserInfos(int userId, int requestedUserId, int areaId, out UserModel user,
            out UserModel requestedUser, out UserModel areaUser, out AreaParamsModel area)
        {
            // Outs are cleared first, so after an error return the ones not yet loaded are null.
            // Checks go in order with distinct codes: inviter missing 6, invitee missing 7,
            // invitee not NormalUser 9, area missing 4, area without property manager 8; an
            // exception gives 1.
            user = null;
            requestedUser = null;
            areaUser = null;
            area = null;

            try
            {
                #region 检查参数
                user = UserDao.GetUser(userId);
                if (user == null)
                {
                    return new ResResult(6, String.Format("发送邀请的用户【{0}】不存在", userId));
                }

                requestedUser = UserDao.GetUser(requestedUserId);
                if (requestedUser == null)
                {
                    return new ResResult(7, String.Format("被邀请的用户【{0}】不存在", requestedUserId));
                }

                // Only plain NormalUser accounts can receive these invitations, and AcceptRequest
                // repeats the check at acceptance time.
                if (requestedUser.UserType != UserType.NormalUser)
                {
                    return new ResResult(9, String.Format("被邀请的用户【{0}】类型不对", requestedUserId));
                }

                //分区检测
                area = AreaDao.GetAreaParams(areaId);
                if (area == null)
                {
                    return new ResResult(4, String.Format("分区【{0}】不存在", areaId));
                }

                //物业角色检查
                areaUser = UserDao.GetPropertyManager(areaId);
                if (areaUser == null)
                {
                    return new ResResult(8, String.Format("分区【{0}】不存在物业管理员，请联系管理员", areaId));
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("获取相关的用户信息时出现错误"), ex);
                return new ResResult(1, ex.Message);
            }

            return new ResResult();
        }

        /// <summary>
        /// 更新用户配置
        /// </summary>
        /// <param name="userConfig"></param>
        /// <returns></returns>
        public ResResult UpdateUserConfig(UserConfigModel userConfig)
        {
            ResResult res = new ResResult();

            try
            {
                // An empty AppKey is filled before the update, so an existing stored key is
                // replaced whenever the caller sends none.
                if (String.IsNullOrEmpty(userConfig.AppKey))
                {
                    userConfig.AppKey = GenerateAppKey();
                }

                // Works as an upsert: an update touching zero rows is followed by an insert of the
                // same model.
                int count = UserConfigDao.UpdateUserConfig(userConfig);
                if (count == 0)
                {
                    UserConfigDao.AddUserConfig(userConfig);
                }
            }
            catch (Exception ex)
            {
                res.ErrCode = 1;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error("更新用户配置时出现错误", ex);
            }

            return res;
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public ResResult SendMobileAuthNo(string mobile, SmsType smsType)
        {
            ResResult res = null;

            try
            {
                // Code creation and sending are left to SmsManager; its result is returned
                // unchanged, and only exceptions become code 1.
                res = SmsManager.GetSmsManager().SendAuthSms(mobile, smsType);
            }
            catch (Exception ex)
            {
                res = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(String.Format("发送手机【{0}】验证码时出现错误", mobile), ex);
            }

            return res;
        }

        /// <summary>
        /// 验证手机验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="authNo"></param>
        /// <returns></returns>
        public ResResult ValidateMobileAuthNo(string mobile, string authNo)
        {
            ResResult res = null;

            try
            {
                // SmsManager's verdict on the code is returned as is; only exceptions become code
                // 1.
                res = SmsManager.GetSmsManager().ValidateAuthNo(mobile, authNo);
            }
            catch (Exception ex)
            {
                res = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(String.Format("验证手机【{0}】验证码时出现错误", mobile), ex);
            }

            return res;
        }

        /// <summary>
        /// 检查手机号唯一性
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public ResResult ValidateMobileUnique(int userId, string mobile)
        {
            // Mirrors ValidateEmailUnique for mobile numbers, returning code 32, the same code
            // ValidateNewUser and ValidateUpdateUser use for a taken mobile; DAO exceptions also
            // reach the caller here.
            UserConditionModel condition = new UserConditionModel();
            condition.Mobile = mobile;
            condition.ExcludedStatus = (int)CatUserStatus.NotExist;
            List<UserModel> users = UserDao.GetUserList(condition);
            if (users != null && users.Count > 0 && (userId == 0 || userId != users[0].UserID))
            {
                return new ResResult(32, "手机号已注册");
            }

            return new ResResult();
        }

        /// <summary>
        /// 保存苹果设备信息
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        public ResResult SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            ResResult res = new ResResult();

            try
            {
                // Stores the token against the device serial through AppleUserDao; no user id is
                // involved.
                AppleUserDao.SaveAppleDeviceToken(deviceSN, deviceToken);
            }
            catch (Exception ex)
            {
                res = new ResResult(1, ex.Message);
                Logger.GetRoot().Error(String.Format("保存苹果设备【{0}】的deviceToken【{1}】时出现错误", deviceSN, deviceToken), ex);
            }

            return res;
        }

        private string GenerateAppKey()
        {
            // A GUID's default text form is 32 hex digits with four hyphens; removing the hyphens
            // leaves 32 lowercase hex characters.
            return Guid.NewGuid().ToString().Replace("-", ""); 
        }
    }
}
