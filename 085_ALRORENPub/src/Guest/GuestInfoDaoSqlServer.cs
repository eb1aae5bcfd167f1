/*
 * Reads and updates visitor records in Pub_ExamineUser with SQL Server text queries. The queries
 * join each visitor to its order and company rows. Lookups run one shared SELECT through
 * ProcessResultSet, which maps each DataRow to a GuestInfoModel. Updates and the duplicate check
 * build SQL by string formatting: numeric ids go in as they are and string values pass through
 * EscapeSql first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.Common.Data;

namespace ALROREN.Pub.Guest
{
    /// <summary>
    /// 访客信息数据层
    /// </summary>
    public class GuestInfoDaoSqlServer : GuestInfoDao
    {
        /// <summary>
        /// The left joins keep visitors that have no order or company row; for them CompanyID,
        /// CardNo and OtherCompanyID come back as NULL. A visitor with several orders gives several
        /// rows.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.IdentityType,a.IdentityNo,a.UserName,a.Gender,a.Mobile,a.HomeAddr,a.CompanyName,a.OfficePhone,a.CompanyAddr
                       ,a.CompanyCode,a.Email,a.Photo,a.LicensePlateNo,a.LicensePlateNoPhotoPath,a.IdentityPhotoPath,a.IdentityPhotoPath2
                       ,a.Indate,a.Remark,a.Birthday,a.Census,a.EmployeeType,Position,a.OtherID
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,b.ExamineCompanyID AS CompanyID,b.CardNo
                       ,c.OtherID AS OtherCompanyID
                  FROM Pub_ExamineUser a
             LEFT JOIN Pub_ExamineOrder as b on a.AutoID=b.ExamineUserID
             LEFT JOIN Pub_ExamineCompany as c on b.ExamineCompanyID=c.AutoID";

        /// <summary>
        /// Same columns and joins as SQL_GET, with a {0} placeholder for the TOP count. There is no
        /// ORDER BY, so which rows come back is left to the server.
        /// </summary>
        private const string SQL_GET_NUM = @"
                SELECT top {0} a.AutoID,a.IdentityType,a.IdentityNo,a.UserName,a.Gender,a.Mobile,a.HomeAddr,a.CompanyName,a.OfficePhone,a.CompanyAddr
                       ,a.CompanyCode,a.Email,a.Photo,a.LicensePlateNo,a.LicensePlateNoPhotoPath,a.IdentityPhotoPath,a.IdentityPhotoPath2
                       ,a.Indate,a.Remark,a.Birthday,a.Census,a.EmployeeType,Position,a.OtherID
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,b.ExamineCompanyID AS CompanyID,b.CardNo
                       ,c.OtherID AS OtherCompanyID
                  FROM Pub_ExamineUser a
             LEFT JOIN Pub_ExamineOrder as b on a.AutoID=b.ExamineUserID
             LEFT JOIN Pub_ExamineCompany as c on b.ExamineCompanyID=c.AutoID";
        /// <summary>
        /// Context every query runs through; it is set once in the constructor.
        /// </summary>
        private DbContext _db;

        protected DbContext Db
        {
            get { return _db; }
        }

        public GuestInfoDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so text columns come back as "" when
        /// NULL. Gender, IdentityType, Birthday and CardNo are checked first, so they keep the
        /// model's defaults instead.
        /// </summary>
        public GuestInfoModel ProcessResultSet(System.Data.DataRow row)
        {
            var user = new GuestInfoModel();
            user.AutoID = Convert.ToInt64(row["AutoID"]);
            user.OtherID = Convert.ToString(row["OtherID"]);
            user.UserName = Convert.ToString(row["UserName"]);
            if (row["Gender"] != DBNull.Value)
            {
                user.Gender = Convert.ToInt32(row["Gender"]);
            }
            user.Mobile = Convert.ToString(row["Mobile"]);
            if (row["IdentityType"] != DBNull.Value)
            {
                user.IdentityType = Convert.ToInt32(row["IdentityType"]);
            }
            user.IdentityTypeName = Convert.ToString(row["IdentityTypeName"]);
            user.IdentityNo = Convert.ToString(row["IdentityNo"]);
            user.LicensePlate = Convert.ToString(row["LicensePlateNo"]);
            if (row["Birthday"] != DBNull.Value)
            {
                user.Birthday = Convert.ToDateTime(row["Birthday"]);
            }
            user.EmployeeType = Convert.ToString(row["EmployeeType"]);
            user.Census = Convert.ToString(row["Census"]);
            user.Position = Convert.ToString(row["Position"]);
            user.CompanyID = Convert.ToString(row["CompanyID"]);
            user.OtherCompanyID = Convert.ToString(row["OtherCompanyID"]);
            // The explicit check leaves CardNo at its default instead of "" when the visitor has
            // no order row.
            if (row["CardNo"] != DBNull.Value)
            {
                user.CardNo = Convert.ToString(row["CardNo"]);
            }
            return user;
        }

        /// <summary>
        /// 读取访客信息
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public virtual GuestInfoModel GetGuestInfo(long userID)
        {
            GuestInfoModel userInfo = null;
            // userID is a long, so it is formatted straight into the WHERE clause without quoting.
            string sql = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, userID);
            System.Data.DataSet ds = Db.QueryDataSet(sql);
            // Only the first row is mapped; if the joins give several rows for one visitor, the
            // rest are ignored. Returns null when nothing matches.
            if (ds.Tables[0].Rows.Count > 0)
            {
                userInfo = ProcessResultSet(ds.Tables[0].Rows[0]);
            }
            return userInfo;
        }

        public List<GuestInfoModel> GetGuestInfoByNum(int num)
        {
            // Keeps the count between 0 and 100: -5 becomes 100, 150 becomes 100, 0 stays 0 and
            // runs TOP 0.
            if (num < 0 || num > 100)
            {
                num = 100;
            }
            // Stays null unless at least one row is found, so callers get null rather than an
            // empty list.
            List<GuestInfoModel> userInfos = null;
            string sql = string.Format(SQL_GET_NUM, num);
            System.Data.DataSet ds = Db.QueryDataSet(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                userInfos = new List<GuestInfoModel>();
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    userInfos.Add(ProcessResultSet(row));
                }
            }
            return userInfos;
        }

        /// <summary>
        /// 更新访客信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="thirdUserID"></param>
        /// <returns></returns>
        public virtual int UpdateGuestInfo(long userID, string thirdUserID)
        {
            // Stores the third-party id in OtherID; quotes in it are doubled by EscapeSql.
            string sqlTmp = string.Format("UPDATE Pub_ExamineUser SET OtherID='{0}' WHERE AutoID={1}"
                ,EscapeSql(thirdUserID),userID); 
            return Db.Excute(sqlTmp);
        }

        /// <summary>
        /// 启用访客
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public int EnableGuestInfo(long userID)
        {
            // Sets IsEnable to 1, which also takes the visitor out of the rows that
            // ValidateGuestInfo counts.
            string sqlTmp = string.Format("UPDATE Pub_ExamineUser SET IsEnable=1 WHERE AutoID={0}"
                , userID);
            return Db.Excute(sqlTmp);  
        }

        /// <summary>
        /// SQL校验访客是否重复
        /// </summary>
        /// <returns></returns>
        public bool ValidateGuestInfo(int identityType,string identityNo,string mobile)
        {
            // With neither an identity number nor a mobile there is nothing to match, so the
            // visitor counts as not a duplicate.
            if (string.IsNullOrEmpty(identityNo) && string.IsNullOrEmpty(mobile))
            {
                return true;
            }
            string tmp = null;
            if (!string.IsNullOrEmpty(identityNo))
            {
                // Identity number and type are matched together, so the same number under another
                // type does not match.
                tmp = string.Format("(IdentityType={0} and IdentityNo='{1}')", identityType, EscapeSql(identityNo));
            }
            if (!string.IsNullOrEmpty(mobile))
            {
                if (tmp != null)
                {
                    tmp += " or ";
                }
                // With both values present the condition becomes "(IdentityType=1 and
                // IdentityNo='X') or Mobile='Y'"; with only a mobile, tmp starts null and the +=
                // yields just the Mobile clause.
                tmp += string.Format("Mobile='{0}'", EscapeSql(mobile));
            }
            // Counts only rows with IsEnable=0 and returns true when none match either condition.
            int count = Db.GetSingle<int>(string.Format("select COUNT(*) from Pub_ExamineUser where IsEnable=0 and ({0})",tmp));
            return count == 0;
        }
    }
}
