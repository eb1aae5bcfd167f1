/*
 * Reuses the SQL Server relation DAO for MySQL, replacing only the paged list query, which uses
 * LIMIT instead of the nested TOP/NOT IN form. The page constant is declared new because the base
 * method formats its own constant, so the override is needed to use this one.
 */
using System;
using System.Text;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户关联关系的访问接口MySql实现
    /// </summary>
    public class UserRelationDaoMySql : UserRelationDaoSqlServer
    {
        private new const String SQL_GET_PAGE = @"
            SELECT a.AutoId,a.UserID,a.AreaID,a.DeptNo,a.DeptName,a.UserType,a.UserStatus,a.RelateUserID,a.RelateDate,a.UpdateDate 
                 ,b.HeadPic,b.UserName,c.HeadPic AS RelateHeadPic,c.UserName AS RelateUserName
                 ,(SELECT AreaName FROM Cat_AreaParams c WHERE c.AreaID=a.AreaID) AS AreaName
              FROM Cat_UserRelation a, Cat_User b, Cat_User c WHERE a.UserID=b.UserID AND a.RelateUserID=c.UserID AND b.UserStatus<>3 {0} order by b.UserName,b.CDateTime desc limit {1},{2}";
        /// <summary>
        /// 根据条件分页获取用户关联关系列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryFormat">分页对象</param>
        /// <returns>用户关联关系列表</returns>
        public override List<UserRelationModel> GetUserRelationList(UserConditionModel condition, DBQueryFormat queryFormat)
        {
            String where = GetWhere(condition);
            StringBuilder sb = new StringBuilder();
            // Placeholders here are {0} filter, {1} offset, {2} count: RowIndex 20 and MaxRowCount
            // 10 give limit 20,10, rows 21 to 30.
            sb.AppendFormat(SQL_GET_PAGE, where, queryFormat.RowIndex, queryFormat.MaxRowCount);
            return DBAccessor.Query<UserRelationModel>(sb.ToString(), this);
        }
    }
}
