/*
 * Stores relation requests in Cat_UserRelation, where UserID is the requested user and
 * RelateUserID the relating user, as GetUserRelation's parameters show. Reads join the relation
 * (a) to Cat_User twice, b for the requested user and c for the relating one, add the area name,
 * and drop rows whose requested user has UserStatus 3; lookups append AND clauses to SQL_GET and
 * hand each row to ProcessResultSet. GetWhere turns a UserConditionModel into the filter shared by
 * the paged list, its count and the MySQL subclass. Writes build SQL text and run it through
 * DBAccessor.
 */
using System;
using System.Text;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户关联关系的访问接口SqlServer实现
    /// </summary>
    public class UserRelationDaoSqlServer : DaoBase, UserRelationDao, DBResultSetProcessor
    {
        /// <summary>
        /// The area-name subquery reuses alias c for Cat_AreaParams; inside it c means that table,
        /// not the outer Cat_User c. The statement ends in the status filter so callers can append
        /// further AND conditions and an ORDER BY.
        /// </summary>
        private const String SQL_GET = @"SELECT a.AutoId,a.UserID,a.AreaID,a.DeptNo,a.DeptName,a.UserType,a.UserStatus,a.RelateUserID,a.RelateDate,a.UpdateDate 
                 ,b.HeadPic,b.UserName,c.HeadPic AS RelateHeadPic,c.UserName AS RelateUserName
                 ,(SELECT AreaName FROM Cat_AreaParams c WHERE c.AreaID=a.AreaID) AS AreaName
            FROM Cat_UserRelation a, Cat_User b, Cat_User c WHERE a.UserID=b.UserID AND a.RelateUserID=c.UserID AND b.UserStatus<>"
            + "3";
        /// <summary>
        /// Pages with TOP and NOT IN: {0} is the page size, {1} the rows to skip, and {2} the same
        /// filter placed in both inner and outer query so they select from identical sets in
        /// identical order. With RowIndex 20 and MaxRowCount 10, the inner query takes the first 20
        /// AutoIds and the outer returns the next 10, rows 21 to 30.
        /// </summary>
        private const String SQL_GET_PAGE = @"
            SELECT top {0} a.AutoId,a.UserID,a.AreaID,a.DeptNo,a.DeptName,a.UserType,a.UserStatus,a.RelateUserID,a.RelateDate,a.UpdateDate 
                 ,b.HeadPic,b.UserName,c.HeadPic AS RelateHeadPic,c.UserName AS RelateUserName
                 ,(SELECT AreaName FROM Cat_AreaParams c WHERE c.AreaID=a.AreaID) AS AreaName
              FROM Cat_UserRelation a, Cat_User b, Cat_User c WHERE a.UserID=b.UserID AND a.RelateUserID=c.UserID AND b.UserStatus<>"
            + "3" + @"
               and a.AutoId not in(select top {1} a.AutoId from Cat_UserRelation a, Cat_User b, Cat_User c WHERE a.UserID=b.UserID AND a.RelateUserID=c.UserID AND b.UserStatus<>"
            + "3" + " {2} order by b.UserName,b.CDateTime desc) {2} order by b.UserName,b.CDateTime desc";

        #region DBResultSetProcessor成员

        /// <summary>
        /// 将结果集中的当前行的列转换为实体属性
        /// </summary>
        /// <param name="row">结果集中的数据行</param>
        /// <returns>用户关联关系</returns>
        public Object ProcessResultSet(System.Data.DataRow row)
        {
            // Columns read without a DBNull check (AutoID, UserID, RelateUserID) must be non-null
            // or Convert throws; nullable ones keep the model's defaults.
            UserRelationModel user = new UserRelationModel();
            // The queries select AutoId; DataRow lookup by name falls back to a case-insensitive
            // match, so AutoID still resolves.
            user.RequestID = Convert.ToInt64(row["AutoID"]);
            user.UserID = Convert.ToInt32(row["UserID"]);
            if (DBNull.Value != row["AreaID"])
                user.AreaID = Convert.ToInt32(row["AreaID"]);
            user.DeptNo = Convert.ToString(row["DeptNo"]);
            user.DeptName = Convert.ToString(row["DeptName"]);
            if (DBNull.Value != row["UserType"])
                user.UserType = (UserType)Convert.ToInt32(row["UserType"]);
            if (DBNull.Value != row["UserStatus"])
                user.Status = Convert.ToInt32(row["UserStatus"]);
            user.RelateUserID = Convert.ToInt32(row["RelateUserID"]);
            if (DBNull.Value != row["RelateDate"])
                user.RelateDate = Convert.ToDateTime(row["RelateDate"]);
            if (DBNull.Value != row["UpdateDate"])
                user.UpdateDate = Convert.ToDateTime(row["UpdateDate"]);

            // Text columns come from the joins; Convert.ToString turns a NULL into an empty string
            // rather than null.
            user.UserName = Convert.ToString(row["UserName"]);
            user.AreaName = Convert.ToString(row["AreaName"]);
            user.HeadPic = Convert.ToString(row["HeadPic"]);
            user.RelateUserName = Convert.ToString(row["RelateUserName"]);
            user.RelateHeadPic = Convert.ToString(row["RelateHeadPic"]);

            return user;
        }

        #endregion

        #region UserRelationDao成员
        /// <summary>
        /// 添加用户关联关系。车主用户只允许是添加，不允许修改
        /// </summary>
        /// <param name="user">用户关联关系对象</param>
        /// <returns>新创建的RequestID</returns>        
        public long AddUserRelation(UserRelationModel user)
        {
            // A missing relation date becomes now on the caller's model before the insert.
            if (DateUtil.IsEmpty(user.RelateDate))
            {
                user.RelateDate = DateTime.Now;
            }

            StringBuilder sql = new StringBuilder("INSERT INTO Cat_UserRelation(UserID,AreaID,DeptNo,DeptName,UserType,UserStatus,RelateUserID,RelateDate,UpdateDate) VALUES(");
            sql.Append(user.UserID).Append(",");
            sql.Append(user.AreaID).Append(",");
            // Empty department text is stored as SQL NULL, not an empty string; the same applies
            // to DeptName.
            if (String.IsNullOrEmpty(user.DeptNo))
                sql.Append("null,");
            else
                sql.Append("'").Append(GetFieldValueSql(user.DeptNo)).Append("',");
            if (String.IsNullOrEmpty(user.DeptName))
                sql.Append("null,");
            else
                sql.Append("'").Append(GetFieldValueSql(user.DeptName)).Append("',");
            // The enum is written as its integer value; ToString("D") gives plain decimal digits,
            // so a member whose value is 2 writes 2.
            sql.Append(((int)user.UserType).ToString("D")).Append(",");
            sql.Append(user.Status).Append(",");
            sql.Append(user.RelateUserID).Append(",");
            sql.Append(GetFieldValueSql(user.RelateDate)).Append(",");
            // Unlike RelateDate, an empty update date is not defaulted; it is stored as NULL.
            if (DateUtil.IsEmpty(user.UpdateDate))
                sql.Append("null");
            else
                sql.Append(GetFieldValueSql(user.UpdateDate)).Append("");
            sql.Append(");");
            // The ID returned by ExecuteIdentity is stored on the caller's model as well as
            // returned.
            user.RequestID = DBAccessor.ExecuteIdentity(sql.ToString());

            return user.RequestID;
        }

        /// <summary>
        /// 删除用户关联关系
        /// </summary>
        /// <param name="requestId">指定的用户关联关系ID</param>
        /// <returns>影响的行数</returns>       
        public int DeleteUserRelation(long requestId)
        {
            // Deletes the single relation whose AutoId equals the request ID.
            String sql = String.Format("DELETE FROM Cat_UserRelation WHERE AutoId={0}", requestId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除用户关联关系
        /// </summary>
        /// <param name="areaId">指定区域ID</param>
        /// <param name="requestedUserId">指定被请求的用户ID</param>
        /// <param name="requestType">指定用户类型</param>
        /// <returns>影响的行数</returns>        
        public int DeleteUserRelation(int areaId, int requestedUserId, UserType requestType)
        {
            // Removes every relation of that type for the requested user in the area, so several
            // rows may go; the requested user matches UserID, not RelateUserID.
            String sql = String.Format("DELETE FROM Cat_UserRelation WHERE UserType={0} AND UserID={1} AND AreaID={2}", ((int)requestType).ToString("D"), requestedUserId, areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新用户关联关系
        /// </summary>
        /// <param name="user">用户关联关系对象</param>
        /// <returns>影响的行数</returns>     
        public int UpdateUserRelation(UserRelationModel user)
        {
            // Defaults the update date on the caller's model to now when it is empty.
            if (DateUtil.IsEmpty(user.UpdateDate))
            {
                user.UpdateDate = DateTime.Now;
            }
            // Every column except RelateDate is overwritten with the model's values, so a partly
            // filled model clears the omitted fields, e.g. an empty DeptNo becomes NULL.
            StringBuilder sb = new StringBuilder("UPDATE Cat_UserRelation SET ");
            sb.Append("UserID=").Append(user.UserID).Append(",");
            sb.Append("AreaID=").Append(user.AreaID).Append(",");
            if (String.IsNullOrEmpty(user.DeptNo))
                sb.Append("DeptNo=null,");
            else
                sb.Append("DeptNo='").Append(GetFieldValueSql(user.DeptNo)).Append("',");
            if (String.IsNullOrEmpty(user.DeptName))
                sb.Append("DeptName=null,");
            else
                sb.Append("DeptName='").Append(GetFieldValueSql(user.DeptName)).Append("',");
            sb.Append("UserType=").Append(((int)user.UserType).ToString("D")).Append(",");
            sb.Append("UserStatus=").Append(user.Status).Append(",");
            sb.Append("RelateUserID=").Append(user.RelateUserID).Append(",");
            sb.Append("UpdateDate=").Append(GetFieldValueSql(user.UpdateDate)).Append(" ");
            // The row is chosen by RequestID, which holds the AutoID that ProcessResultSet or
            // AddUserRelation set.
            sb.Append("WHERE AutoID = ").Append(user.RequestID);
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 更新请求状态
        /// </summary>
        /// <param name="requestId">请求ID</param>
        /// <param name="status">状态</param>
        /// <returns>影响的行数</returns>
        public int UpdateUserRelationStatus(long requestId, int status)
        {
            // Placeholder order differs from argument order: {0} is the status, {1} the request ID
            // and {2} the current time, so the status change also refreshes UpdateDate.
            String sql = String.Format("UPDATE Cat_UserRelation SET UserStatus={0},UpdateDate={2} WHERE AutoID = {1}", status, requestId, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取用户关联关系
        /// </summary>
        /// <param name="requestId">用户请求ID</param>
        /// <returns>用户关联关系对象</returns>        
        public UserRelationModel GetUserRelation(long requestId)
        {
            // Because SQL_GET excludes requested users with status 3, a row that exists for such a
            // user still yields null here.
            List<UserRelationModel> users = DBAccessor.Query<UserRelationModel>(
                String.Format("{0} AND a.AutoID = {1}", SQL_GET, requestId),
                this);
            return (users == null || users.Count == 0) ? null : users[0];
        }

        /// <summary>
        /// 获取用户关联关系
        /// </summary>
        /// <param name="userId">关联用户ID</param>
        /// <param name="requestedUserId">被请求的用户ID</param>
        /// <param name="areaId">区域ID</param>
        /// <returns>用户关联关系对象</returns>        
        public UserRelationModel GetUserRelation(int userId, int requestedUserId, int areaId)
        {
            // userId matches RelateUserID and requestedUserId matches UserID; if several rows
            // match, the first returned is used.
            List<UserRelationModel> users = DBAccessor.Query<UserRelationModel>(
                String.Format(@"{0} AND a.RelateUserID = {1} AND a.UserID = {2} AND a.AreaID = {3}",
                    SQL_GET, userId, requestedUserId, areaId),
                this);
            return (users == null || users.Count == 0) ? null : users[0];
        }

        /// <summary>
        /// 获取用户关联关系
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="requestedUserId">被请求的用户ID</param>
        /// <param name="requestType">请求权限查看类型</param>
        /// <param name="deptNo">部门</param>
        /// <returns>用户关联关系对象</returns>        
        public UserRelationModel GetUserRelation(int areaId, int requestedUserId, UserType requestType, String deptNo)
        {
            String sql = String.Format("{0} AND a.UserType={1} AND a.UserID={2} AND a.AreaID={3}",
                    SQL_GET, ((int)requestType).ToString("D"), requestedUserId, areaId);
            // An empty deptNo drops the department filter, so any department matches.
            if (!String.IsNullOrEmpty(deptNo))
            {
                sql = String.Format("{0} AND a.DeptNo='{1}'", sql, GetFieldValueSql(deptNo));
            }
            List<UserRelationModel> users = DBAccessor.Query<UserRelationModel>(sql, this);
            // With no ORDER BY, which of several matching rows comes first is left to the
            // database.
            return (users == null || users.Count == 0) ? null : users[0];
        }

        /// <summary>
        /// 获取用户关联关系
        /// </summary>
        /// <param name="requestedUserId">被请求的用户ID</param>
        /// <param name="areaId">区域ID</param>
        /// <returns>用户关联关系对象</returns>        
        public List<UserRelationModel> GetUserRelationList(int requestedUserId, int areaId)
        {
            // Relations where the user is the requested side, limited to one area.
            return DBAccessor.Query<UserRelationModel>(
                String.Format(@"{0} AND a.UserID = {1} AND a.AreaID = {2} order by b.UserName",
                    SQL_GET, requestedUserId, areaId),
                this);
        }


        /// <summary>
        /// 获取用户关联关系
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>用户关联关系对象列表</returns>        
        public List<UserRelationModel> GetUserRelationList(int userId)
        {
            // Here the user is the relating side; results are sorted by the requested users'
            // names, b.UserName.
            return DBAccessor.Query<UserRelationModel>(
                String.Format(@"{0} AND a.RelateUserID = {1} order by b.UserName",
                    SQL_GET, userId),
                this);
        }

        /// <summary>
        /// 获取用户关联关系数量
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>关联关系数量</returns>        
        public int GetUserRelationCount(int userId)
        {
            // Placeholder {1} receives the literal 3, matching the status exclusion in SQL_GET;
            // this count joins only b.
            Object scalar = DBAccessor.ExecuteScalar(String.Format(@"SELECT COUNT(1) FROM Cat_UserRelation a, Cat_User b WHERE a.UserID=b.UserID AND b.UserStatus<>{1} AND a.RelateUserID={0}",
                    userId, 3));
            // A NULL or missing scalar counts as 0.
            return (null == scalar || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);
        }

        #endregion

        /// <summary>
        /// 根据条件分页获取用户关联关系列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat">分页对象</param>
        /// <returns>用户关联关系列表</returns>        
        public virtual List<UserRelationModel> GetUserRelationList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            // A null condition gives a null fragment, which String.Format writes as nothing, so
            // the page is unfiltered apart from the status 3 exclusion.
            String where = GetWhere(condition);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(SQL_GET_PAGE,
                queryFormat.MaxRowCount, queryFormat.RowIndex, where);
            return DBAccessor.Query<UserRelationModel>(sb.ToString(), this);
        }

        /// <summary>
        /// 根据条件获取用户关联关系数量
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>用户关联关系数量</returns>        
        public virtual int GetUserRelationCount(UserConditionModel condition)
        {
            // Uses the same joins, status exclusion and GetWhere fragment as the paged query, so
            // the total agrees with the pages it returns.
            Object scalar = DBAccessor.ExecuteScalar(String.Format(@"SELECT COUNT(a.AutoId) from Cat_UserRelation a, Cat_User b, Cat_User c WHERE a.UserID=b.UserID AND a.RelateUserID=c.UserID AND b.UserStatus<>3 {0}",
                GetWhere(condition)));
            return (null == scalar || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);
        }

        /// <summary>
        /// 获取指定用户的关联关系列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>用户关联关系列表</returns>        
        public List<UserRelationModel> GetMyUserRelationList(int userId)
        {
            // Same as the two-argument GetUserRelationList but across all areas: relations where
            // the user is the requested side.
            return DBAccessor.Query<UserRelationModel>(
              String.Format(@"{0} AND a.UserID = {1} order by b.UserName",
                  SQL_GET, userId),
              this);

        }

        /// <summary>
        /// 根据条件获取过滤子句
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>过滤子句</returns>
        protected String GetWhere(UserConditionModel condition)
        {
            // Each set field adds one clause starting with " AND ", so the result can follow an
            // existing WHERE directly; with nothing set it stays empty. Example: UserID 5 and
            // Gender 1 give " AND a.UserID = 5 AND b.Gender = 1".
            String where = String.Empty;
            // A null condition returns null rather than an empty string; String.Format writes both
            // as nothing.
            if (null == condition)
                return null;
            // Numeric fields count as set only when positive, so 0 means no filter.
            if (condition.UserID > 0)
            {
                where += String.Format(" AND a.UserID = {0}", condition.UserID);
            }
            if (condition.RequestUserID > 0)
            {
                where += String.Format(" AND a.RelateUserID={0}", condition.RequestUserID);
            }
            // UserName is a substring LIKE match; UserName2 below is an exact match on the same
            // column.
            if (!String.IsNullOrEmpty(condition.UserName))
            {
                where += String.Format(" AND b.UserName like '%{0}%'", GetFieldValueSql(condition.UserName));
            }
            if (!String.IsNullOrEmpty(condition.UserName2))
            {
                where += String.Format(" AND b.UserName = '{0}'", GetFieldValueSql(condition.UserName2));
            }
            // UserType.Null means any type.
            if (condition.UserType != UserType.Null)
            {
                where += String.Format(" AND a.UserType = {0}", ((int)condition.UserType).ToString("D"));
            }
            if (condition.Gender > 0)
            {
                where += String.Format(" AND b.Gender = {0}", condition.Gender);
            }
            // The birthday comparison text comes from GetFieldSql4ShortDateText; an empty date
            // adds nothing.
            if (!DateUtil.IsEmpty(condition.Birthday))
            {
                where += String.Format(" AND {0}", GetFieldSql4ShortDateText("b.Birthday", condition.Birthday));
            }
            if (!String.IsNullOrEmpty(condition.DeptName))
            {
                where += String.Format(" AND a.DeptName like '%{0}%'", GetFieldValueSql(condition.DeptName));
            }
            if (!String.IsNullOrEmpty(condition.Mobile))
            {
                where += String.Format(" AND b.Mobile = '{0}'", GetFieldValueSql(condition.Mobile));
            }
            if (!String.IsNullOrEmpty(condition.Email))
            {
                where += String.Format(" AND b.Email = '{0}'", GetFieldValueSql(condition.Email));
            }

            // Parenthesized below so whatever expression GetSqlWhere returns combines with the AND
            // chain as a single term; an empty result adds nothing.
            string statusWhere = SqlUtil.GetSqlWhere("a.UserStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(statusWhere))
            {
                where += string.Format(" AND ({0})", statusWhere);
            }

            // Applied alongside Statuses, so a status listed there is still removed when it equals
            // ExcludedStatus.
            if (condition.ExcludedStatus>0)
            {
                where += string.Format(" AND a.UserStatus<>{0}", condition.ExcludedStatus);
            }

            return where;
        }
    }
}
