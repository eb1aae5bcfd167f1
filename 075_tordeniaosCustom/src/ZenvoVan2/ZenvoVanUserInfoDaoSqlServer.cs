/*
 * Reads and updates Pub_HR_User rows for the user-info data access interface. GetUserInfoByUserNo
 * appends a WHERE clause to a select that left-joins Pub_ExamineCompany on company name and passes
 * it to DBAccessor.Query with this object as row processor; ProcessResultSet then turns each row
 * into a UserInfoModel. UpdateExamineCompanyUser writes a third-party id into the OtherID column
 * for a user number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.ZenvoVan2
{
    public class ZenvoVanUserInfoDaoSqlServer : DaoBase, ZenvoVanUserInfoDao, DBResultSetProcessor
    {
        #region Private Method
        private const string GET_USERINFO = @"select a.AutoID, a.UserNo, a.DeptID, a.FstName, a.SndName, a.Gender, a.Birthday, a.IdentityType, a.IdentityNo, a.DutyID, 
                                a.PostID, a.HomePhone, a.Mobile, a.HomeAddr, a.HomePCode, a.CompanyName, a.OfficePhone, a.CompanyAddr, a.CompanyPCode, 
                                a.Email, a.SOSName, a.SOSPhone, a.SOSAddr, a.BankID, a.Account, a.UserStatus, a.Psw, a.OperDateTime, a.Remark, a.COperID, 
                                a.CDateTime, a.LMOperID, a.LMDateTime, a.Photo, a.RoomID, a.CarDot, a.HasSend, a.CitizenType, a.Census, a.EmployeeType, 
                                a.Position, a.CertificateType, a.OtherID,b.OtherID as OtherCompanyID
                                from Pub_HR_User a ";

        /// <summary>
        /// Property returning a constant select; the left join matches Pub_ExamineCompany.FullName
        /// to the user's CompanyName, keeps users with no match (OtherCompanyID is then DBNull),
        /// and repeats a user once per company sharing that name.
        /// </summary>
        private static string GET_APPENDUSERTABLE
        {
            get
            {
                return @"select a.AutoID, a.UserNo, a.DeptID, a.FstName, a.SndName, a.Gender, a.Birthday, a.IdentityType, a.IdentityNo, a.DutyID, 
                                a.PostID, a.HomePhone, a.Mobile, a.HomeAddr, a.HomePCode, a.CompanyName, a.OfficePhone, a.CompanyAddr, a.CompanyPCode, 
                                a.Email, a.SOSName, a.SOSPhone, a.SOSAddr, a.BankID, a.Account, a.UserStatus, a.Psw, a.OperDateTime, a.Remark, a.COperID, 
                                a.CDateTime, a.LMOperID, a.LMDateTime, a.Photo, a.RoomID, a.CarDot, a.HasSend, a.CitizenType, a.Census, a.EmployeeType, 
                                a.Position, a.CertificateType, a.OtherID,b.OtherID as OtherCompanyID
                                from Pub_HR_User a  left join Pub_ExamineCompany b on b.FullName = a.CompanyName ";
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so values stay inside the quoted SQL literals, e.g. a'b
            // becomes a''b; null passes through and string.Format writes it as an empty string, so
            // the query then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region DBResultSetProcessor Members

        /// <summary>
        /// Copies fourteen of the selected columns into a new UserInfoModel, checking each for
        /// DBNull first so conversion never receives a database null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            UserInfoModel userInfoModel = new UserInfoModel();
            if (row["UserNo"] != DBNull.Value)
            {
                userInfoModel.UserNo = System.Convert.ToString(row["UserNo"]);
            }
            else
            {
                userInfoModel.UserNo = null;
            }
            if (row["FstName"] != DBNull.Value)
            {
                userInfoModel.FstName = System.Convert.ToString(row["FstName"]);
            }
            else
            {
                userInfoModel.FstName = null;
            }
            if (row["IdentityNo"] != DBNull.Value)
            {
                userInfoModel.IdentityNo = System.Convert.ToString(row["IdentityNo"]);
            }
            else
            {
                userInfoModel.IdentityNo = null;
            }
            if (row["Gender"] != DBNull.Value)
            {
                userInfoModel.Gender = Convert.ToInt32(row["Gender"]);
            }
            else
            {
                // Convert.ToInt32(null) returns 0, so a null Gender becomes 0, the same as a
                // stored 0.
                userInfoModel.Gender = Convert.ToInt32(null);
            }
            if (row["Birthday"] != DBNull.Value)
            {
                userInfoModel.Birthday = Convert.ToDateTime(row["Birthday"]);
            }
            else
            {
                // Convert.ToDateTime(null) returns DateTime.MinValue, so a missing birthday is
                // stored as that value rather than as null.
                userInfoModel.Birthday = Convert.ToDateTime(null);
            }
            if (row["HomePhone"] != DBNull.Value)
            {
                userInfoModel.HomePhone = Convert.ToString(row["HomePhone"]);
            }
            else
            {
                userInfoModel.HomePhone = null;
            }
            if (row["CitizenType"] != DBNull.Value)
            {
                userInfoModel.CitizenType = Convert.ToInt32(row["CitizenType"]);
            }
            else
            {
                // As with Gender, a null CitizenType becomes 0.
                userInfoModel.CitizenType = Convert.ToInt32(null);
            }
            if (row["Position"] != DBNull.Value)
            {
                userInfoModel.Position = Convert.ToString(row["Position"]);
            }
            else
            {
                userInfoModel.Position = null;
            }
            if (row["Census"] != DBNull.Value)
            {
                userInfoModel.Census = Convert.ToString(row["Census"]);
            }
            else
            {
                userInfoModel.Census = null;
            }
            if (row["HomeAddr"] != DBNull.Value)
            {
                userInfoModel.HomeAddr = Convert.ToString(row["HomeAddr"]);
            }
            else
            {
                userInfoModel.HomeAddr = null;
            }
            if (row["EmployeeType"] != DBNull.Value)
            {
                userInfoModel.EmployeeType = Convert.ToString(row["EmployeeType"]);
            }
            else
            {
                userInfoModel.EmployeeType = null;
            }
            if (row["CertificateType"] != DBNull.Value)
            {
                userInfoModel.CertificateType = Convert.ToString(row["CertificateType"]);
            }
            else
            {
                userInfoModel.CertificateType = null;
            }
            // Tested by string emptiness: DBNull.ToString() is empty, so both a database null and
            // a stored empty string map to null.
            if (!string.IsNullOrEmpty(row["OtherID"].ToString()))
            {
                userInfoModel.OtherID = Convert.ToString(row["OtherID"]);
            }
            else
            {
                userInfoModel.OtherID = null;
            }
            // OtherCompanyID comes from the joined Pub_ExamineCompany row and is DBNull when no
            // company name matched.
            if (!string.IsNullOrEmpty(row["OtherCompanyID"].ToString()))
            {
                userInfoModel.OtherCompanyID = Convert.ToString(row["OtherCompanyID"]);
            }
            else
            {
                userInfoModel.OtherCompanyID = null;
            }
            return userInfoModel;
        }

        public UserInfoModel GetUserInfoByUserNo(string userNo)
        {

            // E.g. userNo "U01" appends WHERE a.UserNo = 'U01' to the joined select.
            string strSql = GET_APPENDUSERTABLE+string.Format(" WHERE a.UserNo = '{0}'", EscapeSql(userNo));

            List<UserInfoModel> lstuserInfoModel = DBAccessor.Query<UserInfoModel>(strSql, this);

            // Returns the first row when several come back, and null when none do or when Query
            // returns null.
            return lstuserInfoModel != null && lstuserInfoModel.Count > 0 ? lstuserInfoModel[0] : null;

        }

        public int UpdateExamineCompanyUser(string userNo, string thirdUserID)
        {
            // Returns the affected-row count from ExecuteNonQuery; 0 means no user had that
            // UserNo, and every row sharing that UserNo is updated.
            string strSql = string.Format("UPDATE Pub_HR_User SET OtherID='{0}' WHERE UserNo='{1}'",EscapeSql(thirdUserID),EscapeSql(userNo));
            return DBAccessor.ExecuteNonQuery(strSql);
        }

        #endregion
    }
}
