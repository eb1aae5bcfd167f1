/*
 * Loads and updates rows of Pub_ExamineUser as ExamineCompanyUserModel objects.
 * GetExamineCompanyUser appends an AutoID filter to the shared SQL_GET query, which joins the
 * company name and looks up display names for the identity and user types. ProcessResultSet then
 * maps the first resulting row into the model. UpdateExamineCompanyUser writes only the
 * ThirdUserID column of one row.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using TordeNia.Common.Data;
using tordenia.os.Util;
using TordeNia.Common.Extensions;

namespace ALROREN.Pub.Guest
{
    /// <summary>
    /// Serialized through its DataMember properties. CompanyName, IdentityTypeName and UserTypeName
    /// are not columns of Pub_ExamineUser; they come from the join and the subqueries in SQL_GET.
    /// </summary>
    [DataContract]
    public class ExamineCompanyUserModel : ResultData
    {
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// 性别:0保密 1男 2女
        /// </summary>
        [DataMember]
        public int Gender { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        [DataMember]
        public long CompanyID { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        [DataMember]
        public string Position { get; set; }

        /// <summary>
        /// 第三方平台的用户ID
        /// </summary>
        [DataMember]
        public string ThirdUserID { get; set; }

        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public int IdentityType { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        public string IdentityNo { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        [DataMember]
        public DateTime? Birthday { get; set; }

        /// <summary>
        /// 类型:0内部 1访客
        /// </summary>
        [DataMember]
        public int UserType { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// 证件类型
        /// </summary>
        [DataMember]
        public string IdentityTypeName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [DataMember]
        public string UserTypeName { get; set; }
    }

    public class ExamineCompanyUserDaoSqlServer : ExamineCompanyUserDao
    {
        /// <summary>
        /// Set by the constructor and used by both the read and the update.
        /// </summary>
        private DbContext _db;

        public ExamineCompanyUserDaoSqlServer(DbContext db)
        {
            _db = db;
        }


        /// <summary>
        /// The LEFT JOIN keeps users whose CompanyID has no matching company, and their CompanyName
        /// comes back NULL. Each subquery takes TOP 1 from Sys_TypeList, so a type id with no entry
        /// gives NULL and duplicate entries give a single name. The text ends without a WHERE
        /// clause so that callers can append one.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.UserName,a.Gender,a.Mobile,a.CompanyID,a.Position,a.ThirdUserID,a.IdentityType,a.IdentityNo
                       ,a.Birthday,a.UserType,b.FullName AS CompanyName
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='UserType' AND ItemID=a.UserType) AS UserTypeName
                  FROM Pub_ExamineUser a LEFT JOIN Pub_ExamineCompany b ON a.CompanyID=b.AutoID";

        public ExamineCompanyUserModel ProcessResultSet(DataRow row)
        {
            ExamineCompanyUserModel entity = new ExamineCompanyUserModel();
            // AutoID must not be NULL, because Convert.ToInt64 throws on DBNull. The string
            // columns are read without a check, and Convert.ToString turns NULL into an empty
            // string, so those properties come out empty rather than null.
            entity.AutoID = Convert.ToInt64(row["AutoID"]);
            entity.UserName = Convert.ToString(row["UserName"]);

            // Numeric and date columns that may be NULL are checked first; when NULL, the property
            // keeps its default, which is 0 for the ints and null for Birthday.
            if (row["Gender"] != DBNull.Value)
            {
                entity.Gender = Convert.ToInt32(row["Gender"]);
            }

            entity.Mobile = Convert.ToString(row["Mobile"]);

            if (row["CompanyID"] != DBNull.Value)
            {
                entity.CompanyID = Convert.ToInt32(row["CompanyID"]);
            }

            entity.CompanyName = Convert.ToString(row["CompanyName"]);
            entity.Position = Convert.ToString(row["Position"]);
            entity.ThirdUserID = Convert.ToString(row["ThirdUserID"]);

            if (row["IdentityType"] != DBNull.Value)
            {
                entity.IdentityType = Convert.ToInt32(row["IdentityType"]);
            }

            entity.IdentityTypeName = Convert.ToString(row["IdentityTypeName"]);
            entity.IdentityNo = Convert.ToString(row["IdentityNo"]);

            if (row["Birthday"] != DBNull.Value)
            {
                entity.Birthday = Convert.ToDateTime(row["Birthday"]);
            }


            if (row["UserType"] != DBNull.Value)
            {
                entity.UserType = Convert.ToInt32(row["UserType"]);
            }

            entity.UserTypeName = Convert.ToString(row["UserTypeName"]);

            return entity;
        }

        /// <summary>
        /// 根据记录ID获取用户信息
        /// </summary>
        /// <param name="userID">记录ID</param>
        /// <returns>数据集</returns>
        public virtual ExamineCompanyUserModel GetExamineCompanyUser(long userID)
        {
            ExamineCompanyUserModel entity = null;
            // userID is a long, so it is formatted into the filter without quoting; for example,
            // 42 gives WHERE a.AutoID=42.
            string sql = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, userID);
            DataSet ds = _db.QueryDataSet(sql);
            // Only the first row is mapped, and when no user has that id the method returns null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                entity = ProcessResultSet(ds.Tables[0].Rows[0]);
            }

            return entity;
        }

        /// <summary>
        /// 根据记录ID更新第三方系统的用户ID
        /// </summary>
        /// <param name="userID">记录ID</param>
        /// <param name="thirdUserID">第三方系统的用户ID</param>
        /// <returns>影响行数</returns>
        public virtual int UpdateExamineCompanyUser(long userID, string thirdUserID)
        {
            // Single quotes are doubled so the value stays inside the quoted SQL literal.
            string safeThirdUserID = thirdUserID == null ? null : thirdUserID.Replace("'", "''");
            // This updates Pub_ExamineUser, the table GetExamineCompanyUser reads. A null
            // thirdUserID is written as an empty string, not NULL.
            string sql = string.Format("UPDATE Pub_ExamineUser SET ThirdUserID='{0}' WHERE AutoID={1}", safeThirdUserID, userID);
            // No existence check is made first, so an unknown userID simply matches no row and
            // nothing is updated.
            return _db.Excute(sql);
        }
    }
}
