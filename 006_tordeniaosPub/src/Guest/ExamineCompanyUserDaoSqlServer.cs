/*
 * Maps rows of Pub_ExamineUser, left-joined to Pub_ExamineCompany and given lookup names from
 * Sys_TypeList, into ExamineCompanyUserModel objects, and writes a user's third-party ID back.
 * GetExamineCompanyUser adds an AutoID filter to the shared SELECT and passes this object to
 * DBAccessor.Query, which hands each returned row to ProcessResultSet. UpdateExamineCompanyUser
 * builds its own UPDATE statement and needs no row mapping.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 参观反审单位人员Dao实现(MS SQLSERVER)
    /// </summary>
    public class ExamineCompanyUserDaoSqlServer : DaoBase, ExamineCompanyUserDao, DBResultSetProcessor
    {
        /// <summary>
        /// 基本查询语句
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.UserName,a.Gender,a.Mobile,a.CompanyID,a.Position,a.ThirdUserID,a.IdentityType,a.IdentityNo
                       ,a.Birthday,a.UserType,b.FullName AS CompanyName
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='UserType' AND ItemID=a.UserType) AS UserTypeName
                  FROM Pub_ExamineUser a LEFT JOIN Pub_ExamineCompany b ON a.CompanyID=b.AutoID";

        /// <summary>
        /// 结果集处理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Each column read here depends on an alias in SQL_GET. CompanyName, IdentityTypeName
            // and UserTypeName come from the join and subqueries, so a missing company or lookup
            // entry gives DBNull, which Convert.ToString turns into an empty string.
            ExamineCompanyUserModel res = new ExamineCompanyUserModel();

            //自动ID
            res.AutoID = Convert.ToInt64(row["AutoID"]);

            //人员姓名
            res.UserName = Convert.ToString(row["UserName"]);

            //性别 0:男 1:女
            if (row["Gender"] != DBNull.Value)
            {
                // Nullable columns are checked first because Convert.ToInt32 and
                // Convert.ToDateTime throw InvalidCastException on DBNull. When the column is
                // null, the model keeps whatever default its property has.
                res.Gender = Convert.ToInt32(row["Gender"]);
            }

            //移动电话
            res.Mobile = Convert.ToString(row["Mobile"]);

            //单位ID
            if (row["CompanyID"] != DBNull.Value)
            {
                res.CompanyID = Convert.ToInt32(row["CompanyID"]);
            }

            //单位名称
            res.CompanyName = Convert.ToString(row["CompanyName"]);

            //岗位
            res.Position = Convert.ToString(row["Position"]);

            //第三方（人脸服务器）人员ID
            res.ThirdUserID = Convert.ToString(row["ThirdUserID"]);

            //证件类型 1：身份证
            if (row["IdentityType"] != DBNull.Value)
            {
                res.IdentityType = Convert.ToInt32(row["IdentityType"]);
            }

            //证件类型名称
            res.IdentityTypeName = Convert.ToString(row["IdentityTypeName"]);

            //证件号
            res.IdentityNo = Convert.ToString(row["IdentityNo"]);

            //出生日期
            if (row["Birthday"] != DBNull.Value)
            {
                res.Birthday = Convert.ToDateTime(row["Birthday"]);
            }

            //人员类型
            if (row["UserType"] != DBNull.Value)
            {
                res.UserType = Convert.ToInt32(row["UserType"]);
            }

            //人员类型名称
            res.UserTypeName = Convert.ToString(row["UserTypeName"]);

            return res;
        }


        /// <summary>
        /// 获取反审人员实体
        /// </summary>
        /// <param name="userID">人员ID</param>
        /// <returns>检查单位人员实体</returns>
        public virtual ExamineCompanyUserModel GetExamineCompanyUser(long userID)
        {
            // userID is a long, so formatting it into the SQL yields only digits: 42 gives "...
            // WHERE a.AutoID=42".
            string strSql = String.Format("{0} WHERE a.AutoID={1}", SQL_GET, userID);

            List<ExamineCompanyUserModel> list = DBAccessor.Query<ExamineCompanyUserModel>(strSql, this, 0);

            // Returns the first mapped row, or null when the list is null or empty because no user
            // has that AutoID.
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 更新检查人员
        /// </summary>
        /// <param name="userID">人员ID</param>
        /// <param name="thirdUserID">第三方的人员ID</param>
        /// <returns>更新的记录数</returns>
        public virtual int UpdateExamineCompanyUser(long userID, string thirdUserID)
        {
            // A null thirdUserID is stored as an empty string. Each single quote is doubled so the
            // value stays inside the literal: O'Neil becomes 'O''Neil'.
            string strSql = String.Format(@"UPDATE Pub_ExamineUser SET ThirdUserID='{0}' WHERE AutoID={1}",
                                          (thirdUserID ?? string.Empty).Replace("'", "''"), userID);
            // Returns the affected row count, which is 0 when no row has that AutoID.
            return DBAccessor.ExecuteNonQuery(strSql);
        }
    }
}
