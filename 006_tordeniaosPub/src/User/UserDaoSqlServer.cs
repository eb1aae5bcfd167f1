/*
 * Reads and writes person records in the Pub_HR_User table on SQL Server, turning each result row
 * into a UserModel through ProcessResultSet, which the class hands to DBAccessor.Query as its own
 * row processor. Reads are built from one shared SELECT column list (SQL_GET and its variants),
 * optionally followed by WHERE text from GetWhere or GetWhereByID, so every variant must return
 * the column names the mapper reads. Inserts and updates fill DBAccessor's shared parameter list
 * by index, execute against it and then clear it. The _yktType value chosen at construction
 * decides which column set and statement are used. Sync-task methods first record matching AutoIDs
 * in Pub_MQTaskTempData and then read only rows listed there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Security.Cryptography;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// Acts as both the data access object and the row processor: query methods pass this instance
    /// to DBAccessor.Query, which calls ProcessResultSet once per DataRow. DBAccessor and its
    /// parameter list are shared across methods, so every method that creates parameters has to
    /// clear them before returning or throwing. Otherwise the next statement would run with stale
    /// values.
    /// </summary>
    public class UserDaoSqlServer : DaoBase, UserDao, DBResultSetProcessor
    {
        private const string SQL_INSERT = @"Insert into Pub_HR_User (
             UserNo
           ,DeptID
           ,FstName
           ,SndName
           ,Gender
           ,Birthday
           ,IdentityType
           ,IdentityNo
           ,DutyID
           ,PostID
           ,HomePhone
           ,Mobile
           ,HomeAddr
           ,HomePCode
           ,CompanyName
           ,OfficePhone
           ,CompanyAddr
           ,CompanyPCode
           ,Email
           ,SOSName
           ,SOSPhone
           ,SOSAddr
           ,BankID
           ,Account
           ,UserStatus
           ,OperDateTime
           ,Remark
           ,HasSend
           ,EmployeeType,EntrancePersonType
           ,OtherID
           ,CDateTime
           ,PersonCode
           ,UserUploadStatus
           ,Photo
           ,ThirdpartyPID
           ,OrgID
           ,PersonNo
           ,Census
           )
           VALUES
           (
	       @UserNo
           ,@DeptID
           ,@FstName
           ,@SndName
           ,@Gender
           ,@Birthday
           ,@IdentityType
           ,@IdentityNo
           ,@DutyID
           ,@PostID
           ,@HomePhone
           ,@Mobile
           ,@HomeAddr
           ,@HomePCode
           ,@CompanyName
           ,@OfficePhone
           ,@CompanyAddr
           ,@CompanyPCode
           ,@Email
           ,@SOSName
           ,@SOSPhone
           ,@SOSAddr
           ,@BankID
           ,@Account
           ,@UserStatus
           ,@OperDateTime
           ,@Remark
           ,@HasSend
           ,@EmployeeType,@EntrancePersonType
           ,@OtherID
           ,@CDateTime
           ,@PersonCode
           ,@UserUploadStatus
           ,@Photo
           ,@ThirdpartyPID
           ,@OrgID
           ,@PersonNo
           ,@Census
			)";

        /// <summary>
        /// Full update used when _yktType is "1". UserNo appears both in SET and in WHERE with the
        /// same parameter, so this statement can never change a user's number. It only rewrites the
        /// other columns of the row that already holds it.
        /// </summary>
        private const string SQL_Update = @"UPDATE Pub_HR_User set 
             Account=@Account
            ,ArcClass=@ArcClass
            ,ArcClassID=@ArcClassID
            ,BankID=@BankID
            ,BankName=@BankName
            ,Birthday=@Birthday
            ,BirthPlace=@BirthPlace
            ,CarDot=@CarDot
            ,Census=@Census
            ,CitizenType=@CitizenType
            ,ClassName=@ClassName
            ,ClassNo=@ClassNo
            ,CompanyAddr=@CompanyAddr
            ,CompanyEnterTime=@CompanyEnterTime
            ,CompanyID=@CompanyID
            ,CompanyName=@CompanyName
            ,CompanyPCode=@CompanyPCode
            ,CreateDate=@CreateDate
            ,CreateOperID=@CreateOperID
            ,DeptID=@DeptID
            ,DeptName=@DeptName
            ,Diploma=@Diploma
            ,DiplomaID=@DiplomaID
            ,Duty=@Duty
            ,DutyID=@DutyID
            ,Email=@Email
            ,EmployeeType=@EmployeeType,EntrancePersonType=@EntrancePersonType
            ,FstName=@FstName
            ,Gender=@Gender
            ,HomeAddr=@HomeAddr
            ,HomePCode=@HomePCode
            ,HomePhone=@HomePhone
            ,IdentityNo=@IdentityNo
            ,IdentityType=@IdentityType
            ,IdentityTypeID=@IdentityTypeID
            ,Mobile=@Mobile
            ,Nation=@Nation
            ,NationID=@NationID
            ,OfficePhone=@OfficePhone
            ,OperDate=@OperDate
            ,OtherCompanyID=@OtherCompanyID
            ,OtherID=@OtherID
            ,PersonNo=@PersonNo
            ,Polity=@Polity
            ,PolityID=@PolityID
            ,Position=@Position
            ,PositionID=@PositionID
            ,Remark=@Remark
            ,RoomID=@RoomID
            ,SiteID=@SiteID
            ,SndName=@SndName
            ,SOSAddr=@SOSAddr
            ,SOSName=@SOSName
            ,SOSPhone=@SOSPhone
            ,Status=@Status
            ,SyncType=@SyncType
            ,SyncVersion=@SyncVersion
            ,Tech=@Tech
            ,TechID=@TechID
            ,UpdateDate=@UpdateDate
            ,UpdateOperID=@UpdateOperID
            ,UserNo=@UserNo
            where UserNo=@UserNo
";

        /// <summary>
        /// Update used when _yktType is "2". It writes the same columns SQL_INSERT fills, plus
        /// CarDot, and stamps LMDateTime from the model's UpdateDate. Photo is left out here
        /// because UpdateUser writes it in a second statement only when a photo is supplied.
        /// </summary>
        private const string SQL_UPDATE_BS = @" UPDATE Pub_HR_User SET
            UserNo=@UserNo
            ,DeptID=@DeptID
            ,FstName=@FstName
            ,SndName=@SndName
            ,Gender=@Gender
            ,Birthday=@Birthday
            ,IdentityType=@IdentityType
            ,IdentityNo=@IdentityNo
            ,DutyID=@DutyID
            ,PostID=@PostID
            ,HomePhone=@HomePhone
            ,Mobile=@Mobile
            ,HomeAddr=@HomeAddr
            ,HomePCode=@HomePCode
            ,CompanyName=@CompanyName
            ,OfficePhone=@OfficePhone
            ,CompanyAddr=@CompanyAddr
            ,CompanyPCode=@CompanyPCode
            ,Email=@Email
            ,SOSName=@SOSName
            ,SOSPhone=@SOSPhone
            ,SOSAddr=@SOSAddr
            ,BankID=@BankID
            ,Account=@Account
            ,UserStatus=@UserStatus
            ,OperDateTime=@OperDateTime
            ,Remark=@Remark
            ,HasSend=@HasSend
            ,EmployeeType=@EmployeeType,EntrancePersonType=@EntrancePersonType,CarDot=@CarDot
            ,OtherID=@OtherID
            ,LMDateTime=@LMDateTime
            ,PersonCode=@PersonCode
            ,UserUploadStatus=@UserUploadStatus
            ,ThirdpartyPID=@ThirdpartyPID
            ,OrgID=@OrgID
            ,PersonNo=@PersonNo
            ,Census=@Census
            where UserNo=@UserNo
";

        #region SQL_GET_FIELDS
        private const string SQL_GET_FIELDS = @"
            SELECT a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a ";
        #endregion


        #region SQL_GET_COUNT
        /// <summary>
        /// Read template with two String.Format slots: {0} takes an optional row limit such as "
        /// top 50", and {1} takes a whole WHERE clause. The literal null AS columns exist so that
        /// ProcessResultSet, which indexes every column by name, finds them all. CompanyID and
        /// OtherCompanyID come from the left join and stay null when CompanyName does not equal a
        /// Pub_ExamineCompany AutoID rendered as text.
        /// </summary>
        private const string SQL_GET_COUNT = @"
            SELECT {0} a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a 
              LEFT JOIN Pub_ExamineCompany b ON a.CompanyName=CAST(b.AutoID as varchar)
              {1} ";
        #endregion

        // 取50条
        #region SQL_GET_FIELDS_DORVIREL
        private const string SQL_GET_FIELDS_DORVIREL = @"
            SELECT Top(50) a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a ";
        #endregion

        /// <summary>
        /// Status lookup joined to Pub_CardInfo, so only users with a card row can match.
        /// GetWhereByID appends " AND ..." conditions that may refer to either alias.
        /// </summary>
        private const string SQL_GET_STATUS = "SELECT a.UserStatus FROM Pub_HR_User a, Pub_CardInfo b WHERE a.UserNo = b.UserNo";

        /// <summary>
        /// Account lookup with the same join and appended condition as SQL_GET_STATUS;
        /// GetBankCardNoByID reads the first value returned.
        /// </summary>
        private const string SQL_GET_BANKCARDNO = "SELECT a.Account FROM Pub_HR_User a, Pub_CardInfo b WHERE a.UserNo = b.UserNo";

        #region GetPhoto
        /// <summary>
        /// Photo query read by PhotoDBResultSetProcessor, which needs only UserNo and Photo.
        /// Callers append a WHERE clause built from either GetWhere or a UserNo match.
        /// </summary>
        private const string SQL_GET_PHOTO = @"SELECT UserNo, Photo FROM Pub_HR_User a";

        /// <summary>
        /// The {0} slot receives the " AND ..." text from GetWhereByID. The inner query resolves
        /// the identifier through the card join; the outer query then returns photos for the
        /// matching user numbers.
        /// </summary>
        private const string SQL_GET_PHOTO_BY_ID = @"SELECT UserNo, Photo FROM Pub_HR_User 
            WHERE UserNo IN (SELECT a.UserNo FROM Pub_HR_User a, Pub_CardInfo b WHERE a.UserNo = b.UserNo {0})";
        #endregion

        /// <summary>
        /// Base read query used by most single-row and list lookups. Callers apply String.Format
        /// with Config.LangID, but the text has no placeholder, so the call leaves the query
        /// unchanged. Any WHERE text is concatenated after the left join.
        /// </summary>
        private static string SQL_GET
        {
            get
            {
                return @"
            SELECT a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a LEFT JOIN Pub_ExamineCompany b ON a.CompanyName=CAST(b.AutoID as varchar)";
            }
        }

        /// <summary>
        /// Same column list and join as SQL_GET, limited to Top(50); GetUserListForDORVIREL appends
        /// its filter and ordering after it.
        /// </summary>
        private static string SQL_GET_DORVIREL
        {
            get
            {
                return @"
            SELECT Top(50) a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a  LEFT JOIN Pub_ExamineCompany b ON a.CompanyName=CAST(b.AutoID as varchar)";
            }
        }


        /// <summary>
        /// Column list and join identical to SQL_GET; GetExamineCompanyUser reads through it with a
        /// UserNo filter.
        /// </summary>
        private static string SQL_GET_EXAMINE
        {
            get
            {
                return @"
            SELECT a.AutoID,a.UserNo,a.DeptID,a.FstName,a.SndName,a.Gender,a.Birthday,a.IdentityType AS IdentityTypeID,a.IdentityNo,DutyID
                  ,a.PostID,a.HomePhone,a.Mobile,a.HomeAddr,a.HomePCode,a.CompanyName,a.OfficePhone,a.CompanyAddr,a.CompanyPCode,a.Email
                  ,a.SOSName,a.SOSPhone,a.SOSAddr,a.BankID,a.Account,a.UserStatus,a.Psw,a.OperDateTime,a.Remark,a.COperID
                  ,a.CDateTime,a.LMOperID,a.LMDateTime,null AS Photo,a.RoomID,a.CarDot,a.HasSend,null AS SyncType,null AS SyncVersion,null AS PersonNo
                  ,null AS SiteID,null AS BirthPlace,null AS NationID,null AS PolityID,null AS DiplomaID,null AS ArcClassID,null AS TechID,null AS CompanyEnterTime,null AS WorkStationNo
                  ,a.CitizenType,a.Census,a.EmployeeType,a.EntrancePersonType,a.OtherID
                  ,(SELECT DeptName FROM Pub_HR_Dept WHERE DeptID = a.DeptID) AS DeptName
                  ,null AS Nation
                  ,null AS Polity
                  ,null AS Diploma
                  ,(SELECT ITName FROM Pub_HR_IdentityType WHERE ITID=a.IdentityType) AS IdentityType
                  ,null AS ArcClass
                  ,(SELECT DutyName FROM Pub_HR_Duty WHERE DutyID = a.DutyID) AS Duty
                  ,null AS Tech
                  ,(SELECT PostName FROM Pub_HR_Post WHERE PostID = a.PostID) AS Position
                  ,(SELECT BankName FROM Pub_Bank WHERE BankID = a.BankID) AS BankName
                  ,b.AutoID AS CompanyID,b.OtherID AS OtherCompanyID
                  ,a.PersonCode,a.ThirdpartyPID,a.OrgID,a.IdentityExpireDate,a.PhotoCollectType,a.CompanyCode,a.Country
              FROM Pub_HR_User a LEFT JOIN Pub_ExamineCompany b ON a.CompanyName=CAST(b.AutoID as varchar)";
            }
        }

        /// <summary>
        /// Mode switch read by AddUserInfo and UpdateUser. "1" is the default from the
        /// parameterless constructor; UpdateUser acts only on "1" or "2".
        /// </summary>
        private string _yktType = "1";

        public UserDaoSqlServer() { }

        /// <summary>
        /// Lets the caller choose the statement set; any value other than "1" sends AddUserInfo
        /// down the second branch.
        /// </summary>
        public UserDaoSqlServer(string yktType) 
        {
            _yktType = yktType;
        }

        /// <summary>
        /// Starting user number for GetNewUserNo, read from configuration on every access. Its
        /// string length also sets the width of generated numbers.
        /// </summary>
        protected string MinUserNo
        {
            get
            {
                string minUserNo = Config.Get("MinUserNo");
                if (String.IsNullOrEmpty(minUserNo))
                {
                    // Fallback when the setting is missing or empty; its ten characters make
                    // generated numbers ten digits wide.
                    return "1000000000";
                }
                else return minUserNo;
            }
        }

        #region ad
        public int AddUserInfo(UserModel model)
        {
            // Reserves 40 slots; index 38 binds @IdentityTypeID, a name that SQL_INSERT does not
            // reference.
            if (_yktType == "1")
            {
                DBAccessor.CreateParameters(40);
                DBAccessor.AddParameters(0, "@UserNo", model.UserNo);
                DBAccessor.AddParameters(1, "@DeptID", model.DeptID);
                DBAccessor.AddParameters(2, "@FstName", model.FstName);
                DBAccessor.AddParameters(3, "@SndName", model.SndName);
                DBAccessor.AddParameters(4, "@Gender", model.Gender);
                DBAccessor.AddParameters(5, "@Birthday", model.Birthday);
                DBAccessor.AddParameters(6, "@IdentityType", model.IdentityType);
                DBAccessor.AddParameters(7, "@IdentityNo", model.IdentityNo);
                DBAccessor.AddParameters(8, "@DutyID", model.DutyID);
                DBAccessor.AddParameters(9, "@PostID", model.PositionID);
                DBAccessor.AddParameters(10, "@HomePhone", model.HomePhone);
                DBAccessor.AddParameters(11, "@Mobile", model.Mobile);
                DBAccessor.AddParameters(12, "@HomeAddr", model.HomeAddr);
                DBAccessor.AddParameters(13, "@HomePCode", model.HomePCode);
                DBAccessor.AddParameters(14, "@CompanyName", model.CompanyName);
                DBAccessor.AddParameters(15, "@OfficePhone", model.OfficePhone);
                DBAccessor.AddParameters(16, "@CompanyAddr", model.CompanyAddr);
                DBAccessor.AddParameters(17, "@CompanyPCode", model.CompanyPCode);
                DBAccessor.AddParameters(18, "@Email", model.Email);
                DBAccessor.AddParameters(19, "@SOSName", model.SOSName);
                DBAccessor.AddParameters(20, "@SOSPhone", model.SOSPhone);
                DBAccessor.AddParameters(21, "@SOSAddr", model.SOSAddr);
                DBAccessor.AddParameters(22, "@BankID", model.BankID);
                DBAccessor.AddParameters(23, "@Account", model.Account);
                DBAccessor.AddParameters(24, "@UserStatus", model.Status);
                DBAccessor.AddParameters(25, "@OperDateTime", model.OperDate);
                DBAccessor.AddParameters(26, "@Remark", model.Remark);
                DBAccessor.AddParameters(27, "@HasSend", false);
                DBAccessor.AddParameters(28, "@EmployeeType", model.EmployeeType);
                DBAccessor.AddParameters(29, "@OtherID", model.OtherID);
                DBAccessor.AddParameters(30, "@CDateTime", model.CreateDate);
                DBAccessor.AddParameters(31, "@PersonCode", model.PersonCode);
                DBAccessor.AddParameters(32, "@UserUploadStatus", model.UserUploadStatus);
                // The photo is bound with an explicit binary type, so a byte array reaches the
                // image column as raw bytes.
                DBAccessor.AddParameters(33, "@Photo", model.Photo, System.Data.DbType.Binary, System.Data.ParameterDirection.Input);
                DBAccessor.AddParameters(34, "@ThirdpartyPID", model.ThirdpartyPID);
                DBAccessor.AddParameters(35, "@OrgID", model.OrgID);
                DBAccessor.AddParameters(36, "@PersonNo", model.PersonNo);
                DBAccessor.AddParameters(37, "@Census", model.Census);
                DBAccessor.AddParameters(38, "@IdentityTypeID", model.IdentityTypeID);
                DBAccessor.AddParameters(39, "@EntrancePersonType", model.EntrancePersonType);
            }
            else
            {
                // Reserves 39 slots for exactly the 39 names SQL_INSERT uses.
                DBAccessor.CreateParameters(39);
                DBAccessor.AddParameters(0, "@UserNo", model.UserNo);
                DBAccessor.AddParameters(1, "@DeptID", model.DeptID);
                DBAccessor.AddParameters(2, "@FstName", model.FstName);
                DBAccessor.AddParameters(3, "@SndName", model.SndName);
                DBAccessor.AddParameters(4, "@Gender", model.Gender);
                DBAccessor.AddParameters(5, "@Birthday", model.Birthday);
                // In this branch the numeric IdentityTypeID goes into the IdentityType column.
                // This matches the read side, where a.IdentityType is selected AS IdentityTypeID.
                DBAccessor.AddParameters(6, "@IdentityType", model.IdentityTypeID);
                DBAccessor.AddParameters(7, "@IdentityNo", model.IdentityNo);
                DBAccessor.AddParameters(8, "@DutyID", model.DutyID);
                DBAccessor.AddParameters(9, "@PostID", model.PositionID);
                DBAccessor.AddParameters(10, "@HomePhone", model.HomePhone);
                DBAccessor.AddParameters(11, "@Mobile", model.Mobile);
                DBAccessor.AddParameters(12, "@HomeAddr", model.HomeAddr);
                DBAccessor.AddParameters(13, "@HomePCode", model.HomePCode);
                DBAccessor.AddParameters(14, "@CompanyName", model.CompanyName);
                DBAccessor.AddParameters(15, "@OfficePhone", model.OfficePhone);
                DBAccessor.AddParameters(16, "@CompanyAddr", model.CompanyAddr);
                DBAccessor.AddParameters(17, "@CompanyPCode", model.CompanyPCode);
                DBAccessor.AddParameters(18, "@Email", model.Email);
                DBAccessor.AddParameters(19, "@SOSName", model.SOSName);
                DBAccessor.AddParameters(20, "@SOSPhone", model.SOSPhone);
                DBAccessor.AddParameters(21, "@SOSAddr", model.SOSAddr);
                DBAccessor.AddParameters(22, "@BankID", model.BankID);
                DBAccessor.AddParameters(23, "@Account", model.Account);
                DBAccessor.AddParameters(24, "@UserStatus", model.Status);
                DBAccessor.AddParameters(25, "@OperDateTime", model.OperDate);
                DBAccessor.AddParameters(26, "@Remark", model.Remark);
                DBAccessor.AddParameters(27, "@HasSend", false);
                DBAccessor.AddParameters(28, "@EmployeeType", model.EmployeeType);
                DBAccessor.AddParameters(29, "@OtherID", model.OtherID);
                DBAccessor.AddParameters(30, "@CDateTime", model.CreateDate);
                DBAccessor.AddParameters(31, "@PersonCode", model.PersonCode);
                DBAccessor.AddParameters(32, "@UserUploadStatus", model.UserUploadStatus);
                DBAccessor.AddParameters(33, "@Photo", model.Photo, System.Data.DbType.Binary, System.Data.ParameterDirection.Input);
                DBAccessor.AddParameters(34, "@ThirdpartyPID", model.ThirdpartyPID);
                DBAccessor.AddParameters(35, "@OrgID", model.OrgID);
                DBAccessor.AddParameters(36, "@PersonNo", model.PersonNo);
                DBAccessor.AddParameters(37, "@Census", model.Census);
                DBAccessor.AddParameters(38, "@EntrancePersonType", model.EntrancePersonType);
            }

            // Parameters are cleared on both the success and failure paths, so a failed insert
            // cannot leave its values in the shared list for the next statement. The exception is
            // then rethrown to InsertUserInfo.
            try
            {
                int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
                DBAccessor.ClearParameters();
                return result;
            }
            catch (Exception ex)
            {
                DBAccessor.ClearParameters();
                throw ex;
            }
        }
        #endregion



        #region up
        /// <summary>
        /// Rewrites an existing row matched by UserNo and returns ExecuteNonQuery's count. For any
        /// _yktType other than "1" or "2" nothing is executed and 0 is returned, which
        /// UpdateUserInfo reports as false.
        /// </summary>
        public int UpdateUser(UserModel model)
        {
            int result = 0;
            if (_yktType == "1")
            {
                // Binds 63 parameters in alphabetical order of the SQL_Update names.
                // @EntrancePersonType is added last at index 62, so the count must grow if another
                // column is added.
                DBAccessor.CreateParameters(63);
                DBAccessor.AddParameters(0, "@Account", model.Account);
                DBAccessor.AddParameters(1, "@ArcClass", model.ArcClass);
                DBAccessor.AddParameters(2, "@ArcClassID", model.ArcClassID);
                DBAccessor.AddParameters(3, "@BankID", model.BankID);
                DBAccessor.AddParameters(4, "@BankName", model.BankName);
                DBAccessor.AddParameters(5, "@Birthday", model.Birthday);
                DBAccessor.AddParameters(6, "@BirthPlace", model.BirthPlace);
                DBAccessor.AddParameters(7, "@CarDot", model.CarDot);
                DBAccessor.AddParameters(8, "@Census", model.Census);
                DBAccessor.AddParameters(9, "@CitizenType", model.CitizenType);
                DBAccessor.AddParameters(10, "@ClassName", model.ClassName);
                DBAccessor.AddParameters(11, "@ClassNo", model.ClassNo);
                DBAccessor.AddParameters(12, "@CompanyAddr", model.CompanyAddr);
                DBAccessor.AddParameters(13, "@CompanyEnterTime", model.CompanyEnterTime);
                DBAccessor.AddParameters(14, "@CompanyID", model.CompanyID);
                DBAccessor.AddParameters(15, "@CompanyName", model.CompanyName);
                DBAccessor.AddParameters(16, "@CompanyPCode", model.CompanyPCode);
                DBAccessor.AddParameters(17, "@CreateDate", model.CreateDate);
                DBAccessor.AddParameters(18, "@CreateOperID", model.CreateOperID);
                DBAccessor.AddParameters(19, "@DeptID", model.DeptID);
                DBAccessor.AddParameters(20, "@DeptName", model.DeptName);
                DBAccessor.AddParameters(21, "@Diploma", model.Diploma);
                DBAccessor.AddParameters(22, "@DiplomaID", model.DiplomaID);
                DBAccessor.AddParameters(23, "@Duty", model.Duty);
                DBAccessor.AddParameters(24, "@DutyID", model.DutyID);
                DBAccessor.AddParameters(25, "@Email", model.Email);
                DBAccessor.AddParameters(26, "@EmployeeType", model.EmployeeType);
                DBAccessor.AddParameters(27, "@FstName", model.FstName);
                DBAccessor.AddParameters(28, "@Gender", model.Gender);
                DBAccessor.AddParameters(29, "@HomeAddr", model.HomeAddr);
                DBAccessor.AddParameters(30, "@HomePCode", model.HomePCode);
                DBAccessor.AddParameters(31, "@HomePhone", model.HomePhone);
                DBAccessor.AddParameters(32, "@IdentityNo", model.IdentityNo);
                DBAccessor.AddParameters(33, "@IdentityType", model.IdentityType);
                DBAccessor.AddParameters(34, "@IdentityTypeID", model.IdentityTypeID);
                DBAccessor.AddParameters(35, "@Mobile", model.Mobile);
                DBAccessor.AddParameters(36, "@Nation", model.Nation);
                DBAccessor.AddParameters(37, "@NationID", model.NationID);
                DBAccessor.AddParameters(38, "@OfficePhone", model.OfficePhone);
                DBAccessor.AddParameters(39, "@OperDate", model.OperDate);
                DBAccessor.AddParameters(40, "@OtherCompanyID", model.OtherCompanyID);
                DBAccessor.AddParameters(41, "@OtherID", model.OtherID);
                DBAccessor.AddParameters(42, "@PersonNo", model.PersonNo);
                DBAccessor.AddParameters(43, "@Polity", model.Polity);
                DBAccessor.AddParameters(44, "@PolityID", model.PolityID);
                DBAccessor.AddParameters(45, "@Position", model.Position);
                DBAccessor.AddParameters(46, "@PositionID", model.PositionID);
                DBAccessor.AddParameters(47, "@Remark", model.Remark);
                DBAccessor.AddParameters(48, "@RoomID", model.RoomID);
                DBAccessor.AddParameters(49, "@SiteID", model.SiteID);
                DBAccessor.AddParameters(50, "@SndName", model.SndName);
                DBAccessor.AddParameters(51, "@SOSAddr", model.SOSAddr);
                DBAccessor.AddParameters(52, "@SOSName", model.SOSName);
                DBAccessor.AddParameters(53, "@SOSPhone", model.SOSPhone);
                DBAccessor.AddParameters(54, "@Status", model.Status);
                DBAccessor.AddParameters(55, "@SyncType", model.SyncType);
                DBAccessor.AddParameters(56, "@SyncVersion", model.SyncVersion);
                DBAccessor.AddParameters(57, "@Tech", model.Tech);
                DBAccessor.AddParameters(58, "@TechID", model.TechID);
                DBAccessor.AddParameters(59, "@UpdateDate", model.UpdateDate);
                DBAccessor.AddParameters(60, "@UpdateOperID", model.UpdateOperID);
                DBAccessor.AddParameters(61, "@UserNo", model.UserNo);
                DBAccessor.AddParameters(62, "@EntrancePersonType", model.EntrancePersonType);
                try
                {
                    result = DBAccessor.ExecuteNonQuery(SQL_Update);
                    DBAccessor.ClearParameters();
                }
                catch (Exception ex)
                {
                    DBAccessor.ClearParameters();
                    // Only the statement text is logged here; the exception itself goes to the
                    // caller.
                    Logger.GetRoot().Error(SQL_Update);
                    throw ex;
                }
            }
            else if (_yktType == "2")
            {
                // Mode "2" binds exactly the 39 names SQL_UPDATE_BS uses. As in AddUserInfo,
                // IdentityTypeID is written into the IdentityType column.
                DBAccessor.CreateParameters(39);
                DBAccessor.AddParameters(0, "@UserNo", model.UserNo);
                DBAccessor.AddParameters(1, "@DeptID", model.DeptID);
                DBAccessor.AddParameters(2, "@FstName", model.FstName);
                DBAccessor.AddParameters(3, "@SndName", model.SndName);
                DBAccessor.AddParameters(4, "@Gender", model.Gender);
                DBAccessor.AddParameters(5, "@Birthday", model.Birthday);
                DBAccessor.AddParameters(6, "@IdentityType", model.IdentityTypeID);
                DBAccessor.AddParameters(7, "@IdentityNo", model.IdentityNo);
                DBAccessor.AddParameters(8, "@DutyID", model.DutyID);
                DBAccessor.AddParameters(9, "@PostID", model.PositionID);
                DBAccessor.AddParameters(10, "@HomePhone", model.HomePhone);
                DBAccessor.AddParameters(11, "@Mobile", model.Mobile);
                DBAccessor.AddParameters(12, "@HomeAddr", model.HomeAddr);
                DBAccessor.AddParameters(13, "@HomePCode", model.HomePCode);
                DBAccessor.AddParameters(14, "@CompanyName", model.CompanyName);
                DBAccessor.AddParameters(15, "@OfficePhone", model.OfficePhone);
                DBAccessor.AddParameters(16, "@CompanyAddr", model.CompanyAddr);
                DBAccessor.AddParameters(17, "@CompanyPCode", model.CompanyPCode);
                DBAccessor.AddParameters(18, "@Email", model.Email);
                DBAccessor.AddParameters(19, "@SOSName", model.SOSName);
                DBAccessor.AddParameters(20, "@SOSPhone", model.SOSPhone);
                DBAccessor.AddParameters(21, "@SOSAddr", model.SOSAddr);
                DBAccessor.AddParameters(22, "@BankID", model.BankID);
                DBAccessor.AddParameters(23, "@Account", model.Account);
                DBAccessor.AddParameters(24, "@UserStatus", model.Status);
                DBAccessor.AddParameters(25, "@OperDateTime", model.OperDate);
                DBAccessor.AddParameters(26, "@Remark", model.Remark);
                DBAccessor.AddParameters(27, "@HasSend", false);
                DBAccessor.AddParameters(28, "@EmployeeType", model.EmployeeType);
                DBAccessor.AddParameters(29, "@OtherID", model.OtherID);
                // The model's UpdateDate is stored in LMDateTime, the column ProcessResultSet maps
                // back to UpdateDate.
                DBAccessor.AddParameters(30, "@LMDateTime", model.UpdateDate);
                DBAccessor.AddParameters(31, "@PersonCode", model.PersonCode);
                DBAccessor.AddParameters(32, "@UserUploadStatus", model.UserUploadStatus);
                DBAccessor.AddParameters(33, "@ThirdpartyPID", model.ThirdpartyPID);
                DBAccessor.AddParameters(34, "@OrgID", model.OrgID);
                DBAccessor.AddParameters(35, "@PersonNo", model.PersonNo);
                DBAccessor.AddParameters(36, "@Census", model.Census);
                DBAccessor.AddParameters(37, "@EntrancePersonType", model.EntrancePersonType);
                DBAccessor.AddParameters(38, "@CarDot", model.CarDot);

                // Runs the main update and then, optionally, a photo update as a second statement.
                // Nothing here wraps the two in a transaction, so if the photo statement fails,
                // the main update has already been applied when the exception is rethrown.
                try
                {
                    result = DBAccessor.ExecuteNonQuery(SQL_UPDATE_BS);
                    DBAccessor.ClearParameters();

                    // A null or empty photo skips the second statement, so the stored photo stays
                    // unchanged rather than being cleared.
                    if (model.Photo != null && model.Photo.Length > 0)
                    {
                        string updatePhot_SQl = " update pub_hr_user set Photo = @Photo where UserNo=@UserNo ";
                        // Parameters from the first statement were cleared above, so a fresh
                        // two-slot list is created for the photo statement.
                        DBAccessor.CreateParameters(2);
                        DBAccessor.AddParameters(0, "@UserNo", model.UserNo);
                        // The photo slot is filled directly with a SqlParameter typed as Image
                        // instead of going through AddParameters. The value is the model's photo
                        // cast to a byte array, which becomes null if the object is some other
                        // type.
                        DBAccessor.Parameters[1] = new SqlParameter("@Photo", SqlDbType.Image) { Value = model.Photo as byte[] };

                        DBAccessor.ExecuteNonQuery(updatePhot_SQl);
                        DBAccessor.ClearParameters();
                    }


                }
                catch (Exception ex)
                {
                    DBAccessor.ClearParameters();
                    Logger.GetRoot().Error(SQL_UPDATE_BS);
                    throw ex;
                }
            }
            // Only the main update's count is returned; the photo statement's count is ignored.
            return result;
        }
        #endregion

        #region Process
        /// <summary>
        /// Builds a UserModel from one row produced by any of the SQL_GET-style queries. Every
        /// column except DeptName is read by name without checking that it exists, so a query
        /// missing one of them fails here. DBNull columns are skipped and the model keeps its
        /// default for that property. Numeric columns go through Convert.ToInt32 and date columns
        /// through Convert.ToDateTime.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            UserModel user = new UserModel();

            // SyncType, SyncVersion, SiteID, PersonNo and several other fields are selected as
            // literal nulls by the shared queries, so these assignments only run when some query
            // supplies real values under those names.
            if (DBNull.Value != row["SyncType"])
            {
                user.SyncType = Convert.ToInt32(row["SyncType"]);
            }

            if (DBNull.Value != row["SyncVersion"])
            {
                user.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            }

            if (DBNull.Value != row["SiteID"])
            {
                user.SiteID = Convert.ToInt32(row["SiteID"]);
            }

            if (DBNull.Value != row["UserNo"]) user.UserNo = row["UserNo"].ToString();

            if (DBNull.Value != row["PersonNo"]) user.PersonNo = row["PersonNo"].ToString();

            if (DBNull.Value != row["DeptID"])
            {
                user.DeptID = Convert.ToInt32(row["DeptID"]);
            }

            // DeptName is the one column whose presence is checked, so a row source without it
            // still maps.
            if (row.Table.Columns.Contains("DeptName"))
            {
                if (DBNull.Value != row["DeptName"]) user.DeptName = row["DeptName"].ToString();
            }

            if (DBNull.Value != row["FstName"]) user.FstName = row["FstName"].ToString();

            if (DBNull.Value != row["SndName"]) user.SndName = row["SndName"].ToString();

            if (DBNull.Value != row["Gender"])
            {
                user.Gender = Convert.ToInt32(row["Gender"]);
            }

            if (DBNull.Value != row["Birthday"])
            {
                user.Birthday = Convert.ToDateTime(row["Birthday"]);
            }

            if (DBNull.Value != row["BirthPlace"]) user.BirthPlace = row["BirthPlace"].ToString();

            if (DBNull.Value != row["NationID"])
            {
                user.NationID = Convert.ToInt32(row["NationID"]);
            }

            if (DBNull.Value != row["Nation"]) user.Nation = row["Nation"].ToString();

            if (DBNull.Value != row["PolityID"])
            {
                user.PolityID = Convert.ToInt32(row["PolityID"]);
            }

            if (DBNull.Value != row["Polity"]) user.Polity = row["Polity"].ToString();

            if (DBNull.Value != row["DiplomaID"])
            {
                user.DiplomaID = Convert.ToInt32(row["DiplomaID"]);
            }

            if (DBNull.Value != row["Diploma"]) user.Diploma = row["Diploma"].ToString();

            // The raw IdentityType column arrives as IdentityTypeID, and the lookup name from
            // Pub_HR_IdentityType arrives as IdentityType.
            if (DBNull.Value != row["IdentityTypeID"])
            {
                user.IdentityTypeID = Convert.ToInt32(row["IdentityTypeID"]);
            }

            if (DBNull.Value != row["IdentityType"]) user.IdentityType = row["IdentityType"].ToString();

            if (DBNull.Value != row["IdentityNo"]) user.IdentityNo = row["IdentityNo"].ToString();

            if (DBNull.Value != row["IdentityExpireDate"]) user.IdentityExpireDate = Convert.ToDateTime(row["IdentityExpireDate"]);

            if (DBNull.Value != row["ArcClassID"])
            {
                user.ArcClassID = Convert.ToInt32(row["ArcClassID"]);
            }

            if (DBNull.Value != row["ArcClass"]) user.ArcClass = row["ArcClass"].ToString();

            if (DBNull.Value != row["DutyID"])
            {
                user.DutyID = Convert.ToInt32(row["DutyID"]);
            }

            if (DBNull.Value != row["Duty"]) user.Duty = row["Duty"].ToString();

            if (DBNull.Value != row["TechID"])
            {
                user.TechID = Convert.ToInt32(row["TechID"]);
            }

            if (DBNull.Value != row["Tech"]) user.Tech = row["Tech"].ToString();

            // The stored PostID fills PositionID, and the post name looked up from Pub_HR_Post
            // fills Position.
            if (DBNull.Value != row["PostID"])
            {
                user.PositionID = Convert.ToInt32(row["PostID"]);
            }

            if (DBNull.Value != row["Position"]) user.Position = row["Position"].ToString();

            if (DBNull.Value != row["HomePhone"]) user.HomePhone = row["HomePhone"].ToString();

            if (DBNull.Value != row["Mobile"]) user.Mobile = row["Mobile"].ToString();

            if (DBNull.Value != row["HomeAddr"]) user.HomeAddr = row["HomeAddr"].ToString();

            if (DBNull.Value != row["HomePCode"]) user.HomePCode = row["HomePCode"].ToString();

            if (DBNull.Value != row["RoomID"])
            {
                user.RoomID = Convert.ToInt32(row["RoomID"]);
            }

            if (DBNull.Value != row["CompanyEnterTime"])
            {
                user.CompanyEnterTime = Convert.ToDateTime(row["CompanyEnterTime"]);
            }

            if (DBNull.Value != row["CompanyName"]) user.CompanyName = row["CompanyName"].ToString();

            if (DBNull.Value != row["OfficePhone"]) user.OfficePhone = row["OfficePhone"].ToString();

            if (DBNull.Value != row["CompanyAddr"]) user.CompanyAddr = row["CompanyAddr"].ToString();

            if (DBNull.Value != row["CompanyPCode"]) user.CompanyPCode = row["CompanyPCode"].ToString();

            if (DBNull.Value != row["Email"]) user.Email = row["Email"].ToString();

            if (DBNull.Value != row["SOSName"]) user.SOSName = row["SOSName"].ToString();

            if (DBNull.Value != row["SOSPhone"]) user.SOSPhone = row["SOSPhone"].ToString();

            if (DBNull.Value != row["SOSAddr"]) user.SOSAddr = row["SOSAddr"].ToString();

            if (DBNull.Value != row["BankID"])
            {
                user.BankID = Convert.ToInt32(row["BankID"]);
            }

            if (DBNull.Value != row["BankName"]) user.BankName = row["BankName"].ToString();

            if (DBNull.Value != row["Account"]) user.Account = row["Account"].ToString();

            if (DBNull.Value != row["UserStatus"])
            {
                user.Status = Convert.ToInt32(row["UserStatus"]);
            }

            if (DBNull.Value != row["OperDateTime"])
            {
                user.OperDate = Convert.ToDateTime(row["OperDateTime"]);
            }

            if (DBNull.Value != row["CarDot"]) user.CarDot = row["CarDot"].ToString();

            if (DBNull.Value != row["Remark"]) user.Remark = row["Remark"].ToString();

            // The creator and last-modifier IDs, COperID and LMOperID, map onto CreateOperID and
            // UpdateOperID.
            if (DBNull.Value != row["COperID"])
            {
                user.CreateOperID = Convert.ToInt32(row["COperID"]);
            }

            if (DBNull.Value != row["CDateTime"])
            {
                user.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["LMOperID"])
            {
                user.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }

            if (DBNull.Value != row["LMDateTime"])
            {
                user.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            if (DBNull.Value != row["CitizenType"])
            {
                user.CitizenType = Convert.ToInt32(row["CitizenType"]);
            }

            if (DBNull.Value != row["Census"])
            {
                user.Census = Convert.ToString(row["Census"]);
            }
            if (DBNull.Value != row["EmployeeType"])
            {
                user.EmployeeType = Convert.ToString(row["EmployeeType"]);
            }
            if (DBNull.Value != row["EntrancePersonType"])
            {
                user.EntrancePersonType = Convert.ToString(row["EntrancePersonType"]);
            }

            if (DBNull.Value != row["OtherID"])
            {
                user.OtherID = Convert.ToString(row["OtherID"]);
            }

            // CompanyID and OtherCompanyID come from the joined Pub_ExamineCompany row and are
            // kept as strings.
            if (DBNull.Value != row["CompanyID"])
            {
                user.CompanyID = Convert.ToString(row["CompanyID"]);
            }

            if (DBNull.Value != row["OtherCompanyID"])
            {
                user.OtherCompanyID = Convert.ToString(row["OtherCompanyID"]);
            }

            if (DBNull.Value != row["AutoID"])
            {
                user.AutoID = Convert.ToInt32(row["AutoID"]);
            }

            if (DBNull.Value != row["PersonCode"])
            {
                user.PersonCode = Convert.ToString(row["PersonCode"]);
            }
            if (DBNull.Value != row["ThirdpartyPID"])
            {
                user.ThirdpartyPID = Convert.ToString(row["ThirdpartyPID"]);
            }
            if (DBNull.Value != row["OrgID"])
            {
                user.OrgID = Convert.ToInt32(row["OrgID"]);
            }
            if (DBNull.Value != row["PhotoCollectType"])
            {
                user.PhotoCollectType = Convert.ToInt32(row["PhotoCollectType"]);
            }
            // CompanyCode has no DBNull check; Convert.ToString turns DBNull into an empty string,
            // so the property is never left null by this line.
            user.CompanyCode = Convert.ToString(row["CompanyCode"]);
            if (DBNull.Value != row["Country"])
            {
                user.Country = Convert.ToInt32(row["Country"]);
            }

            return user;
        }
        #endregion

        /// <summary>
        /// Static lock shared by all instances in the process, so calls to GetNewUserNo are
        /// serialised and two calls cannot both read the same stored maximum.
        /// </summary>
        protected static Object _lockNewUserNo = new Object();
        /// <summary>
        /// Returns the largest UserNo in the table as text, or null when the table is empty or the
        /// result is DBNull.
        /// </summary>
        public string GetMaxUserNo()
        {

            object o = DBAccessor.ExecuteScalar("SELECT MAX(UserNo) FROM Pub_HR_User");
            return o == null || DBNull.Value == o ? null : o.ToString();
        }

        /// <summary>
        /// Allocates the next user number and stores it back as the new maximum in Sys_InfoSet,
        /// under the static lock. The stored value comes first. If it is missing, the table's own
        /// maximum is used and the setting row is created afterwards. The result is always returned
        /// as text.
        /// </summary>
        public virtual string GetNewUserNo()
        {
            bool isNew = false;
            lock (_lockNewUserNo)
            {
                isNew = false;
                // Reads the last issued number from the MaxUserNo setting row; a missing row and a
                // DBNull value are both treated as absent.
                object objMaxUserNo = DBAccessor.ExecuteScalar("Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxUserNo'");
                string ret = objMaxUserNo == null || DBNull.Value == objMaxUserNo ? null : objMaxUserNo.ToString();
                if (string.IsNullOrEmpty(ret))
                {
                    // isNew records that no setting row exists yet, so the value computed below
                    // must be inserted rather than updated.
                    ret = GetMaxUserNo();
                    isNew = true;
                }

                // With no stored value and an empty table, the first number is MinUserNo itself,
                // with no increment.
                if (string.IsNullOrEmpty(ret))
                {
                    ret = MinUserNo;
                }
                else
                {
                    Int64 number = 0;
                    // A numeric value is incremented by one. A value that does not parse as Int64,
                    // for example one containing letters, restarts at MinUserNo.
                    if (Int64.TryParse(ret, out number))
                    {
                        number++;
                        // Numbers shorter than MinUserNo are widened: with the default MinUserNo
                        // of ten characters, a stored "123" becomes 124, which is padded to nine
                        // digits and prefixed with "1", giving "1000000124". A stored "1000000005"
                        // is already long enough and simply becomes "1000000006".
                        ret = ret.Length >= MinUserNo.Length ? number.ToString() : "1" + number.ToString().PadLeft(MinUserNo.Length - 1, '0');
                    }
                    else
                    {
                        ret = MinUserNo;
                    }
                }

                // The chosen number is persisted before it is returned, so the next call continues
                // from it even if the caller never saves a user with it.
                if (isNew)
                {
                    DBAccessor.ExecuteNonQuery(string.Format("insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxUserNo','{0}')", EscapeSqlText(ret)));
                }
                else
                {
                    DBAccessor.ExecuteNonQuery(string.Format("update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxUserNo'", EscapeSqlText(ret)));
                }

                return ret;
            }
        }



        /// <summary>
        /// Returns the highest SyncVersion stored in the table, or 0 when there are no rows or all
        /// values are null.
        /// </summary>
        public int GetVersion()
        {
            object version = DBAccessor.ExecuteScalar("SELECT MAX(SyncVersion) FROM Pub_HR_User");
            return version == null || DBNull.Value == version ? 0 : Convert.ToInt32(version);
        }

        /// <summary>
        /// Looks up one user by AutoID; the integer is written into the WHERE text as a quoted
        /// literal. Returns null when nothing matches, and the first row otherwise.
        /// </summary>
        public UserModel GetUser(int autoId)
        {
            List<UserModel> list = DBAccessor.Query<UserModel>(
                string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.AutoID = '{0}'", autoId), this);

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Looks up one user by exact UserNo after doubling any single quotes; returns null when
        /// there is no match.
        /// </summary>
        public UserModel GetUser(string userNo)
        {
            List<UserModel> list = DBAccessor.Query<UserModel>(
                string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.UserNo = '{0}'", EscapeSqlText(userNo)), this);

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Matches FstName exactly, using GetFieldValueSql to prepare the value. When several users
        /// share the name, only the first row returned is used.
        /// </summary>
        public UserModel GetUserByName(string userName)
        {
            List<UserModel> list = DBAccessor.Query<UserModel>(
                string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.FstName = '{0}'", GetFieldValueSql(userName)), this);

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Matches IdentityNo exactly; when several rows share the number, only the first row
        /// returned is kept.
        /// </summary>
        public UserModel GetUserByIdentityNo(string identityNo)
        {
            List<UserModel> list = DBAccessor.Query<UserModel>(
                string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.IdentityNo = '{0}'", EscapeSqlText(identityNo)), this);

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Reads every user whose number is in the given list, building an IN list of quoted,
        /// escaped values.
        /// </summary>
        public List<UserModel> GetUsers(List<string> userNos)
        {
            // A null or empty list returns null, not an empty list, so callers must check for
            // null.
            if (userNos == null || userNos.Any() == false) return null;
            // Distinct runs after quoting, so repeated user numbers appear only once in the IN
            // list. For example, ["A1","A1","B2"] becomes 'A1','B2'.
            IEnumerable<string> userNoList = userNos.Select(p => "'" + EscapeSqlText(p) + "'").Distinct();
            string strSql = string.Format("{0} where UserNo in ({1}) ", SQL_GET, string.Join(",", userNoList));
            return DBAccessor.Query<UserModel>(strSql, this);
        }

        /// <summary>
        /// Reports whether any row has this UserNo; only a null scalar result is treated as not
        /// found.
        /// </summary>
        public bool IsExistFromUserno(string userNo)
        {
            string sql = string.Format("select 1 from Pub_HR_User where UserNo='{0}' ", EscapeSqlText(userNo));
            object found = DBAccessor.ExecuteScalar(sql);
            if (found == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Same existence check as IsExistFromUserno, matched on IdentityNo.
        /// </summary>
        public bool IsExistFromIdentityNo(string identityNo)
        {
            string sql = string.Format("select 1 from Pub_HR_User where IdentityNo='{0}' ", EscapeSqlText(identityNo));
            object found = DBAccessor.ExecuteScalar(sql);
            if (found == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Same existence check, matched on exact FstName.
        /// </summary>
        public bool IsExistFromName(string userName)
        {
            string sql = string.Format("select 1 from Pub_HR_User where FstName='{0}' ", EscapeSqlText(userName));
            object found = DBAccessor.ExecuteScalar(sql);
            if (found == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Wraps AddUserInfo and reports true when at least one row was inserted. A null user
        /// returns false without touching the database.
        /// </summary>
        public bool InsertUserInfo(UserModel user)
        {
            bool result = false;
            if (user != null)
            {
                try
                {
                    int cnt = AddUserInfo(user);
                    if (cnt > 0) result = true;
                }
                catch (Exception e)
                {
                    // The inner exception is preferred when present, both for the log entry and
                    // for the exception rethrown to the caller.
                    Logger.GetRoot().Error(string.Format("添加用户信息时出错"), e.InnerException??e);
                    throw e.InnerException ?? e;
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps UpdateUser, returning true when at least one row changed. Unlike InsertUserInfo,
        /// failures are logged as warnings and swallowed, so an exception also yields false.
        /// </summary>
        public bool UpdateUserInfo(UserModel user)
        {
            bool result = false;
            if (user != null)
            {
                try
                {
                    int cnt = UpdateUser(user);
                    if (cnt > 0) result = true;
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Warn(string.Format("修改用户信息时出错"), e);
                }
            }
            return result;
        }

        /// <summary>
        /// Sets FstName for one user; an empty userNo returns false without a query. Database
        /// errors are logged and reported as false.
        /// </summary>
        public bool UpdateUserName(string userNo, string userName)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(userNo))
            {
                try
                {
                    string sql = string.Format("update Pub_HR_User set FstName='{1}' where UserNo='{0}' ", EscapeSqlText(userNo), EscapeSqlText(userName));
                    int cnt = DBAccessor.ExecuteNonQuery(sql);
                    if (cnt > 0) result = true;
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Warn(string.Format("修改用户名时出错"), e);
                }
            }
            return result;
        }

        /// <summary>
        /// Moves a user to a room and stamps OperDateTime with the database server's current time;
        /// returns whether any row changed.
        /// </summary>
        public bool UpdateUserRoom(string userNo, int roomId)
        {
            string sql = string.Format("update Pub_HR_User set RoomID={1},OperDateTime=getdate() where UserNo='{0}' ", EscapeSqlText(userNo), roomId);
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Sets UploadStatus for the row with this AutoID and returns the affected-row count.
        /// </summary>
        public int UpdateUserInfoUploadStatus(long autoID, int uploadStatus)
        {
            string updateSql = string.Format(" update Pub_HR_User set UploadStatus={1} where autoID = {0} ", autoID, uploadStatus );
            return DBAccessor.ExecuteNonQuery(updateSql);
        }

        /// <summary>
        /// Sets PersonCode by AutoID, doubling single quotes first. personCode must not be null,
        /// because Replace is called on it.
        /// </summary>
        public int UpdateUserInfoPersonCode(long autoID, string personCode)
        {
            string updateSql = string.Format(" update Pub_HR_User set PersonCode= '{1}' where autoID = {0}  ", autoID, personCode.Replace("'", "''"));
            return DBAccessor.ExecuteNonQuery(updateSql);
        }

        /// <summary>
        /// Runs the base query with the filters from GetWhere; a null condition returns every user.
        /// </summary>
        public List<UserModel> GetUserList(UserConditionModel condition)
        {
            string sql = string.Format(SQL_GET
                , Config.LangID) + GetWhere(condition);

            return DBAccessor.Query<UserModel>(sql, this);
        }

        /// <summary>
        /// Puts " top " plus count into the template's first slot and the GetWhere text into the
        /// second. A count of 20 therefore yields "SELECT  top 20 a.AutoID,...".
        /// </summary>
        public List<UserModel> GetUserListByCount(int count, UserConditionModel condition)
        {
            string sql = string.Format(SQL_GET_COUNT, " top " + count, GetWhere(condition));
            return DBAccessor.Query<UserModel>(sql, this);
        }

        #region 指令下载task任务专用

        /// <summary>
        /// 获取某个指令的任务数据
        /// </summary>
        /// <param name="task"></param>
        /// <param name="count"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<UserModel> GetUserListByTask(SyncTask.MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            // Status 0 means the task has not been seeded yet. In that case every user changed
            // within the date window is first written to the task's temporary data through
            // AddBatchMQTaskTempData, with no row limit. Any non-zero result from that call aborts
            // the read with an exception that carries the task ID and error code.
            if (task.Status == 0)
            {
                var wherebuilder = new StringBuilder();
                wherebuilder.Append(" where 1 =1 ");
                if (startDate.HasValue)
                {
                    // Both bounds filter on LMDateTime with millisecond text: the start is
                    // inclusive and the end exclusive. For example, a start of 2:00 and an end of
                    // 3:00 includes 2:00:00.000 but not 3:00:00.000.
                    wherebuilder.AppendFormat(" and a.LMDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                if (endDate.HasValue)
                {
                    wherebuilder.AppendFormat(" and a.LMDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                //先初始化task所有人员数据到临时数据
                string sql = string.Format(SQL_GET_COUNT, " ", wherebuilder);
                var syncTask = new SyncTaskBusiness();
                int ret = syncTask.AddBatchMQTaskTempData(task.AutoID, "Pub_HR_User", "AutoID", sql);
                if (ret != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, ret));
                }
            }
            // The page read applies the same date window again and also requires the task row to
            // exist in Pub_MQCommandGetTask.
            var builder = new StringBuilder();
            builder.AppendFormat(" where EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);
            if (startDate.HasValue)
            {
                builder.AppendFormat(" and a.LMDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            if (endDate.HasValue)
            {
                builder.AppendFormat(" and a.LMDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }

            // Only users whose AutoID, as text, is listed in the task's temporary data are
            // returned, at most count rows per call.
            builder.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Pub_HR_User' and recordId = cast(a.AutoId as varchar(50)) ) ", task.AutoID);

            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat(SQL_GET_COUNT, " top " + count, builder);
            return DBAccessor.Query<UserModel>(sbSql.ToString(), this);
        }

        /// <summary>
        /// Reads users named by record IDs for a sync task, seeding the task's temporary data first
        /// when Status is 0. A null or empty list returns an empty list.
        /// </summary>
        public List<UserModel> GetUserListByIds(SyncTask.MQCommandGetTaskModel task, List<string> recordIds)
        {
            if (recordIds == null || recordIds.Count == 0) return new List<UserModel>();
            var primaryKeyValues = new string[] { };
            var list = new List<string>();
            foreach (var recordId in recordIds)
            {
                // Each record ID is split on underscores and the last segment is used when it
                // parses as a long. "Pub_HR_User_57" yields 57; an ID whose last segment is not
                // numeric is dropped.
                primaryKeyValues = recordId.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                if (primaryKeyValues.Length > 0)
                {
                    long recordAutoId;
                    if (long.TryParse(primaryKeyValues[primaryKeyValues.Length - 1], out recordAutoId))
                    {
                        list.Add(primaryKeyValues[primaryKeyValues.Length - 1]);
                    }
                }
            }

            // Seeding uses the same AutoID list with no row limit; a non-zero result from
            // AddBatchMQTaskTempData is turned into an exception.
            if (task.Status == 0)
            {
                var builder = new StringBuilder();
                builder.AppendFormat(" where a.AutoID in ({0}) ", string.Join(",", list));
                //先初始化task所有人员数据到临时数据
                string sql = string.Format(SQL_GET_COUNT, " ", builder);
                var syncTask = new SyncTaskBusiness();
                int ret = syncTask.AddBatchMQTaskTempData(task.AutoID, "Pub_HR_User", "AutoID", sql);
                if (ret != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, ret));
                }
            }

            // The final read keeps only listed AutoIDs that are also present in the task's
            // temporary data, with an empty row-limit slot.
            var whereBuilder = new StringBuilder();
            whereBuilder.AppendFormat(" where a.AutoID in ({0}) ", string.Join(",", list));
            whereBuilder.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Pub_HR_User' and recordId = cast(a.AutoId as varchar(50)) ) ", task.AutoID);
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat(SQL_GET_COUNT, "", whereBuilder);
            return DBAccessor.Query<UserModel>(sbSql.ToString(), this);
        }
        #endregion

        #region GetUserListforDORVIREL
        /// <summary>
        /// Returns up to 50 users whose UserUploadStatus is null or 0, in AutoID order.
        /// UpdateUserUploadStatus and UpdateItemId set the flag that drops rows from this list.
        /// </summary>
        public List<UserModel> GetUserListForDORVIREL()
        {
            string sql = string.Format(SQL_GET_DORVIREL, Config.LangID) + "  where  isnull(UserUploadStatus,0)=0  order by AutoID ; ";
            return DBAccessor.Query<UserModel>(sql, this);
        }

        /// <summary>
        /// 更新人员记录状态信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int UpdateUserUploadStatus(string userNo, int status)
        {
            // An empty or null userNo produces an update with no WHERE clause, which sets the
            // status on every row in the table.
            string updateSql = string.IsNullOrEmpty(userNo) ? string.Format(" update Pub_HR_User set UserUploadStatus={0}; ", status)
                                                            : string.Format(" update Pub_HR_User set UserUploadStatus={0} where UserNo = '{1}'; ", status, DBAccessor.GetFieldValueSql(userNo));
            return DBAccessor.ExecuteNonQuery(updateSql);
        }

        /// <summary>
        /// Each pair writes its Key into ItemId for the user whose UserNo is the pair's Value, and
        /// sets that user's UserUploadStatus to 1. All pairs are sent as one batch.
        /// </summary>
        public bool UpdateItemId(Dictionary<string, string> list)
        {
            // A null or empty dictionary returns true without running any SQL.
            if (list == null || list.Count < 1) return true;
            string updateSql = "";
            foreach (KeyValuePair<string, string> item in list)
            {
                updateSql += string.Format(@" update Pub_HR_User set ItemId = '{0}' where UserNo = '{1}' ;
                                            update Pub_HR_User set UserUploadStatus=1 where UserNo = '{2}'; 
                                            ", EscapeSqlText(item.Key), EscapeSqlText(item.Value), EscapeSqlText(item.Value));
            }
            // The affected-row count is ignored; the method always returns true once the batch has
            // run.
            DBAccessor.ExecuteNonQuery(updateSql);
            return true;
        }
        #endregion

        /// <summary>
        /// Thin wrapper that looks up the status by UserNo through GetUserStatusByID.
        /// </summary>
        public int GetUserStatus(string userNo)
        {
            return GetUserStatusByID(userNo, IDType.UserNo);
        }

        /// <summary>
        /// Thin wrapper that looks up the status by card number through GetUserStatusByID.
        /// </summary>
        public int GetUserStatusByCardNo(string cardNo)
        {
            return GetUserStatusByID(cardNo, IDType.CardNo);
        }

        /// <summary>
        /// 通过识别号获取状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        public int GetUserStatusByID(string id, IDType idType)
        {
            // Returns the first UserStatus from the card-joined query, or 0 when no row matches or
            // the value is null. An unsupported idType throws from GetWhereByID.
            object status = DBAccessor.ExecuteScalar(SQL_GET_STATUS + GetWhereByID(id, idType));
            return status == null || DBNull.Value == status ? 0 : Convert.ToInt32(status);
        }

        /// <summary>
        /// The photo version is the same SyncVersion maximum that GetVersion returns.
        /// </summary>
        public int GetPhotoVersion()
        {
            return GetVersion();
        }

        /// <summary>
        /// Returns the photo row for one UserNo, or null; rows are mapped by
        /// PhotoDBResultSetProcessor.
        /// </summary>
        public UserPhotoModel GetPhotoInfo(string userNo)
        {
            List<UserPhotoModel> list = DBAccessor.Query<UserPhotoModel>(
                SQL_GET_PHOTO + string.Format(" WHERE UserNo = '{0}'", EscapeSqlText(userNo)), new PhotoDBResultSetProcessor());

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Uses the same GetWhere filters as the user queries, but on the photo query. GetWhere's
        /// filter columns all belong to Pub_HR_User, which carries the alias a.
        /// </summary>
        public List<UserPhotoModel> GetPhotoList(UserConditionModel condition)
        {
            return DBAccessor.Query<UserPhotoModel>(SQL_GET_PHOTO + GetWhere(condition), new PhotoDBResultSetProcessor());
        }

        /// <summary>
        /// Resolves the identifier through the card join, then returns the first matching photo
        /// row, or null.
        /// </summary>
        public UserPhotoModel GetPhotoInfoByID(string id, IDType idType)
        {
            List<UserPhotoModel> list = DBAccessor.Query<UserPhotoModel>(
                string.Format(SQL_GET_PHOTO_BY_ID, GetWhereByID(id, idType)), new PhotoDBResultSetProcessor());

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Reads photos with SyncVersion greater than the given value, because GetWhere filters on
        /// a.SyncVersion &gt; n. A syncVersion of 0 or less adds no version filter. maxReturnCount
        /// is passed through to DBAccessor.Query.
        /// </summary>
        public List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount)
        {
            UserConditionModel condition = new UserConditionModel();
            condition.SyncVersion = syncVersion;
            return DBAccessor.Query<UserPhotoModel>(
                SQL_GET_PHOTO + GetWhere(condition), new PhotoDBResultSetProcessor(), maxReturnCount);
        }

        /// <summary>
        /// Delegates with a maxReturnCount of 0.
        /// </summary>
        public List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion)
        {
            return GetSpecCountPhotoListAfter(syncVersion, 0);
        }

        /// <summary>
        /// Returns the Account for the identified user, or an empty string when there is no match
        /// or the value is null.
        /// </summary>
        public string GetBankCardNoByID(string id, IDType idType)
        {
            object bankCardNo = DBAccessor.ExecuteScalar(SQL_GET_BANKCARDNO + GetWhereByID(id, idType));
            return bankCardNo == null || DBNull.Value == bankCardNo ? string.Empty : bankCardNo.ToString();
        }

        /// <summary>
        /// Finds a user number through Pub_CardInfo, matching the value against either cardid or
        /// numno. Returns an empty string when nothing is found.
        /// </summary>
        public string GetUserNoByCarNumber(string carNumber)
        {
            string sql = string.Format("select userno from pub_cardinfo where cardid = '{0}' or numno = '{0}'", EscapeSqlText(carNumber));
            object userNo = DBAccessor.ExecuteScalar(sql);
            return userNo == null || DBNull.Value == userNo ? string.Empty : userNo.ToString();
        }



        /// <summary>
        /// Deletes every user row with this IdentityNo and returns whether any row was removed.
        /// </summary>
        public bool DeleteFromIdentityNo(string identityNo)
        {
            string sql = string.Format("delete from Pub_HR_User where IdentityNo='{0}'", EscapeSqlText(identityNo));
            return DBAccessor.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Deletes by UserNo using a bound parameter instead of inline text.
        /// </summary>
        public bool DeleteByUserNo(string userNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserNo", userNo);
            return DBAccessor.ExecuteNonQuery("delete from Pub_HR_User where UserNo=@UserNo") > 0;
        }

        /// <summary>
        /// Builds the next user number of the form prefix plus eight digits. The prefix must be
        /// exactly two characters, otherwise an exception is thrown.
        /// </summary>
        public string GetAutoUserNo(string prefix)
        {
            if (string.IsNullOrEmpty(prefix) || string.IsNullOrWhiteSpace(prefix) || prefix.Length != 2)
            {
                throw new Exception("前缀prefix参数应为2个字符");
            }
            // The LIKE pattern matches only the two-character prefix followed by exactly eight
            // digits. The newest such row is taken by AutoID, not by numeric value.
            string sql = string.Format(" select top 1 UserNo from Pub_HR_User where UserNo like '{0}[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]' order by  AutoID desc ", EscapeSqlText(prefix));
            object lastUserNo = DBAccessor.ExecuteScalar(sql);
            int number = 0;
            // With prefix "AB" and a last number of "AB00000041", removing the prefix leaves
            // "00000041", so the result is "AB00000042". With no match, or text that does not
            // parse as int, the result is "AB00000000".
            string ret = lastUserNo == null || !int.TryParse(lastUserNo.ToString().Replace(prefix, ""), out number) ? string.Format("{0}00000000", prefix) : string.Format("{0}{1}", prefix, (number + 1).ToString("00000000"));
            return ret;
        }

        /// <summary>
        /// Looks up a user by personCode. Query errors are logged with the SQL text and end in a
        /// null return, as does a missing match.
        /// </summary>
        public UserModel GetUserBy(string personCode)
        {
            string strsql = SQL_GET + string.Format(" WHERE  a.personCode = '{0}' ", DBAccessor.GetFieldValueSql(personCode));
            try
            {
                List<UserModel> list = DBAccessor.Query<UserModel>(strsql, this);
                return list == null || list.Count == 0 ? null : list[0];
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(strsql, ex);
            }
            return null;
        }

        /// <summary>
        /// Copies DeptID from the Pub_HR_Dept row whose ThirdpartyID equals the user's
        /// ThirdpartyPID, limited to departments with OrgType 0. Users with a null or blank
        /// ThirdpartyPID are untouched. Returns the number of rows updated.
        /// </summary>
        public int UpdateDeptIdByThirdpartyPID()
        {
            string sql = @" UPDATE Pub_HR_User SET DeptID = p.DeptID
                FROM Pub_HR_User
                INNER JOIN dbo.Pub_HR_Dept p ON dbo.Pub_HR_User.ThirdpartyPID = p.ThirdpartyID
                WHERE p.OrgType = 0 AND dbo.Pub_HR_User.ThirdpartyPID IS NOT NULL AND RTRIM(LTRIM(dbo.Pub_HR_User.ThirdpartyPID)) <> '' ";
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Deletes all rows with this PersonCode and returns the count removed.
        /// </summary>
        public int DeleteUserByPersonCode(string personCode)
        {
            string sql = string.Format(" delete from Pub_HR_User where personCode='{0}' ", EscapeSqlText(personCode));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Reads one user through SQL_GET_EXAMINE by UserNo and returns null when there is no
        /// match.
        /// </summary>
        public UserModel GetExamineCompanyUser(string userNo)
        {
            List<UserModel> list = DBAccessor.Query<UserModel>(
                string.Format(SQL_GET_EXAMINE, Config.LangID) + string.Format(" WHERE a.UserNo = '{0}'", EscapeSqlText(userNo)), this);

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Stores the given third-party user ID in OtherID for this UserNo and returns the
        /// affected-row count.
        /// </summary>
        public int UpdateExamineCompanyUser(string userNo, string thirdUserID)
        {
            string sql = string.Format("UPDATE Pub_HR_User SET OtherID='{0}' WHERE UserNo='{1}'", EscapeSqlText(thirdUserID), EscapeSqlText(userNo));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #region Private
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null passes
        /// through as null, which String.Format then renders as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an " AND ..." fragment that must be appended after a WHERE clause joining alias
        /// a (Pub_HR_User) and alias b (Pub_CardInfo). CardNo and CardCode filter on the card
        /// table, while UserNo and PersonNo filter on the user table.
        /// </summary>
        private string GetWhereByID(string id, IDType idType)
        {
            string where = null;
            // The identifier is prepared once with SqlUtil.GetValue4SqlServer before it is placed
            // in any branch.
            id = SqlUtil.GetValue4SqlServer(id);
            switch (idType)
            {
                case IDType.UserNo:
                    where = string.Format(" AND a.UserNo = '{0}'", id);
                    break;
                case IDType.CardNo:
                    where = string.Format(" AND b.CardNo = '{0}'", id);
                    break;
                case IDType.CardCode:
                    where = string.Format(" AND b.NumNo = '{0}'", id);
                    break;
                case IDType.PersonNo:
                    where = string.Format(" AND a.PersonNo = '{0}'", id);
                    break;
                // Any other IDType throws, and the message carries its numeric value.
                default:
                    throw new Exception(string.Format("不支持的识别号类型{0}。", ((int)idType).ToString("D")));
            }
            return where;
        }

        /// <summary>
        /// Turns a UserConditionModel into a WHERE clause, adding one AND term per filled field.
        /// Numeric IDs of 0 or less and null or empty strings are skipped. FstName and SndName
        /// match as substrings; the other text fields match exactly.
        /// </summary>
        private string GetWhere(UserConditionModel condition)
        {
            // A null condition yields no WHERE at all, so the caller's query returns every row.
            if (condition == null) return string.Empty;

            // The "1=1" start lets each later condition be appended with AND regardless of which
            // ones are present.
            string where = " WHERE 1=1";
            if (condition.SyncType > 0)
            {
                where += string.Format(" AND a.SyncType = {0}", condition.SyncType);
            }
            if (condition.SyncVersion > 0)
            {
                where += string.Format(" AND a.SyncVersion > {0}", condition.SyncVersion);
            }
            if (condition.SiteID > 0)
            {
                where += string.Format(" AND a.SiteID = {0}", condition.SiteID);
            }

            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                where += string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }
            if (condition.DeptID > 0)
            {
                where += string.Format(" AND a.DeptID = {0}", condition.DeptID);
            }
            if (!string.IsNullOrEmpty(condition.FstName))
            {
                where += string.Format(" AND a.FstName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.FstName));
            }
            if (!string.IsNullOrEmpty(condition.SndName))
            {
                where += string.Format(" AND a.SndName like '%{0}%'", SqlUtil.GetValue4SqlServer(condition.SndName));
            }
            if (condition.Gender > 0)
            {
                where += string.Format(" AND a.Gender = {0}", condition.Gender);
            }
            // CONVERT style 112 renders Birthday as yyyymmdd text, so this term matches only when
            // DateUtil.ToShortText produces the same form.
            if (!DateUtil.IsEmpty(condition.Birthday))
            {
                where += string.Format(" AND CONVERT(varchar,a.Birthday,112) = '{0}'", DateUtil.ToShortText(condition.Birthday));
            }
            if (!string.IsNullOrEmpty(condition.BirthPlace))
            {
                where += string.Format(" AND a.BirthPlace = '{0}'", SqlUtil.GetValue4SqlServer(condition.BirthPlace));
            }
            if (condition.NationID > 0)
            {
                where += string.Format(" AND a.NationID = {0}", condition.NationID);
            }
            if (condition.PolityID > 0)
            {
                where += string.Format(" AND a.PolityID = {0}", condition.PolityID);
            }
            if (condition.DiplomaID > 0)
            {
                where += string.Format(" AND a.DiplomaID = {0}", condition.DiplomaID);
            }
            // The IdentityTypeID filter is compared with the raw IdentityType column, which holds
            // the numeric type.
            if (condition.IdentityTypeID > 0)
            {
                where += string.Format(" AND a.IdentityType = {0}", condition.IdentityTypeID);
            }
            if (!string.IsNullOrEmpty(condition.IdentityNo))
            {
                where += string.Format(" AND a.IdentityNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.IdentityNo));
            }
            if (condition.ArcClassID > 0)
            {
                where += string.Format(" AND a.ArcClassID = {0}", condition.ArcClassID);
            }
            if (condition.DutyID > 0)
            {
                where += string.Format(" AND a.DutyID = {0}", condition.DutyID);
            }
            if (condition.TechID > 0)
            {
                where += string.Format(" AND a.TechID = {0}", condition.TechID);
            }
            if (condition.PositionID > 0)
            {
                where += string.Format(" AND a.PostID = {0}", condition.PositionID);
            }
            if (!string.IsNullOrEmpty(condition.HomePhone))
            {
                where += string.Format(" AND a.HomePhone = '{0}'", SqlUtil.GetValue4SqlServer(condition.HomePhone));
            }
            if (!string.IsNullOrEmpty(condition.Mobile))
            {
                where += string.Format(" AND a.Mobile = '{0}'", SqlUtil.GetValue4SqlServer(condition.Mobile));
            }
            if (!string.IsNullOrEmpty(condition.OfficePhone))
            {
                where += string.Format(" AND a.OfficePhone = '{0}'", SqlUtil.GetValue4SqlServer(condition.OfficePhone));
            }
            if (!string.IsNullOrEmpty(condition.Email))
            {
                where += string.Format(" AND a.Email = '{0}'", SqlUtil.GetValue4SqlServer(condition.Email));
            }
            if (condition.RoomID > 0)
            {
                where += string.Format(" AND a.RoomID = {0}", condition.RoomID);
            }
            if (!string.IsNullOrEmpty(condition.CarDot))
            {
                where += string.Format(" AND a.CarDot = '{0}'", SqlUtil.GetValue4SqlServer(condition.CarDot));
            }
            // SqlUtil.GetSqlWhere builds the status condition from the Statuses collection. It is
            // wrapped in parentheses so that any OR inside it stays within this single AND term.
            string statusWhere = SqlUtil.GetSqlWhere("a.UserStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(statusWhere))
            {
                where += string.Format(" AND ({0})", statusWhere);
            }
            if (!string.IsNullOrEmpty(condition.PersonCode))
            {
                where += string.Format("  AND a.PersonCode = '{0}'", SqlUtil.GetValue4SqlServer(condition.PersonCode));
            }
            // A requested status of 0 also matches rows where the column is null, so rows written
            // before the flag existed count as not uploaded. Any other value must match exactly.
            if (condition.UploadStatus.HasValue)
            {
                // 需要兼容老数据
                if (condition.UploadStatus == 0)
                    where += string.Format("  AND (a.UploadStatus is null OR a.UploadStatus = {0}) ", condition.UploadStatus);
                else
                    where += string.Format("  AND a.UploadStatus = {0} ", condition.UploadStatus);
            }
            if (condition.UserUploadStatus.HasValue)
            {
                if (condition.UserUploadStatus == 0)
                    where += string.Format("  AND (a.UserUploadStatus is null OR a.UserUploadStatus = {0}) ", condition.UserUploadStatus);
                else
                    where += string.Format("  AND a.UserUploadStatus = {0} ", condition.UserUploadStatus);
            }
            return where;
        }
        #endregion

        #region private class
        /// <summary>
        /// Maps rows from the photo queries, which return only UserNo and Photo, to UserPhotoModel.
        /// </summary>
        private class PhotoDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                UserPhotoModel photo = new UserPhotoModel();
                photo.UserNo = row["UserNo"].ToString();
                // A DBNull photo is not a byte array, so the as cast leaves Photo null instead of
                // throwing.
                photo.Photo = row["Photo"] as byte[];

                return photo;
            }
        }
        #endregion
    }
}
