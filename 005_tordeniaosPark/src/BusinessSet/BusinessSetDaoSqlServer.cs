using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.Park.BusinessSet
{
    /// <summary>
    /// 业务设置表的SQLSERVER数据操作类
    /// 功能描述：商家DAO实现
    /// </summary>
    public class BusinessSetDaoSqlServer : tordenia.os.Util.DaoBase ,BusinessSetDao ,tordenia.os.Util.DBResultSetProcessor
    {
        #region 变量/属性

        /// <summary>
        /// This is a bare SELECT with no WHERE, and callers append " WHERE ..." to it. The column
        /// list must match the names read in ProcessResultSet, because dropping one makes
        /// row["..."] throw.
        /// </summary>
        private const string SQL_GET = @"SELECT BusinessID,BusinessName,IfConsume,IfScore,Psw,DiscountAmountBalance,DiscountTimeBalance
                 ,NeedPurchaseDiscount
                 ,LoginFailNum,Status,Remark,COperID,CDateTime,LMOperID,LMDateTime 
            FROM Park_BusinessSet";

        #endregion

        #region 内部方法

        /// <summary>
        /// 数据集处理器
        /// </summary>
        /// <param name="row">数据集</param>
        /// <returns>键值集合</returns>
        public object ProcessResultSet(DataRow row)
        {
            //初始化变量
            BusinessSetModel businessSet = new BusinessSetModel();
            // BusinessID, LoginFailNum and Status are read with no DBNull check. A NULL in any of
            // them makes Convert.ToInt32 throw, so those columns must always hold a value.
            businessSet.BusinessID = Convert.ToInt32(row["BusinessID"]);
            businessSet.BusinessName = Convert.ToString(row["BusinessName"]);
            // For each guarded column, a NULL leaves that property at the model's own default
            // instead of failing the conversion.
            if (DBNull.Value != row["IfConsume"])
            {
                businessSet.IfConsume = Convert.ToBoolean(row["IfConsume"]);
            }
            if (DBNull.Value != row["IfScore"])
            {
                businessSet.IfScore = Convert.ToBoolean(row["IfScore"]);
            }
            // Convert.ToString turns DBNull into an empty string, so a NULL password reads back as
            // "" rather than null. BusinessName and Remark behave the same way.
            businessSet.Psw = Convert.ToString(row["Psw"]);
            if (DBNull.Value != row["DiscountAmountBalance"])
            {
                businessSet.DiscountAmountBalance = Convert.ToInt32(row["DiscountAmountBalance"]);
            }
            if (DBNull.Value != row["DiscountTimeBalance"])
            {
                businessSet.DiscountTimeBalance = Convert.ToInt32(row["DiscountTimeBalance"]);
            }
            if (DBNull.Value != row["NeedPurchaseDiscount"])
            {
                businessSet.NeedPurchaseDiscount = Convert.ToBoolean(row["NeedPurchaseDiscount"]);
            }
            // Not guarded, unlike the balance and audit columns above it.
            businessSet.LoginFailNum = Convert.ToInt32(row["LoginFailNum"]);
            businessSet.Status = Convert.ToInt32(row["Status"]);
            businessSet.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["COperID"])
            {
                businessSet.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                businessSet.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                businessSet.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                businessSet.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return businessSet;
        }

        #endregion
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="password">新密码</param>
        /// <returns>受影响的行数</returns>
        public int ChangePassword(int businessID, string password)
        {
            //转义单引号
            string safePassword = (password ?? string.Empty).Replace("'", "''");

            //构建SQL语句
            string strSql = string.Format(
                @"UPDATE Park_BusinessSet SET Psw = '{0}', LMDateTime = GETDATE() WHERE BusinessID = {1};", safePassword, businessID);

            //执行Sql语句并返回受影响的行数
            return this.DBAccessor.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 更新商家状态和登录失败次数
        /// </summary>
        /// <param name="businessSet">商家状态和登录失败次数</param>
        public int UpdateBusinessSet(BusinessSetModel businessSet)
        {
            //构建SQL语句
            string strSql = string.Format(
                @"UPDATE Park_BusinessSet SET LoginFailNum = {0}, Status = {1}, LMDateTime = GETDATE() WHERE BusinessID = {2};",
                businessSet.LoginFailNum, businessSet.Status, businessSet.BusinessID);

            //执行Sql语句并返回受影响的行数
            return this.DBAccessor.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 充值商家折扣金额
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountAmount">充值折扣金额</param>
        /// <returns>受影响的行数</returns>
        public int AddDiscountAmount(int businessID, int discountAmount)
        {
            //构建SQL语句
            string strSql = string.Format(
                @"UPDATE Park_BusinessSet SET DiscountAmountBalance=ISNULL(DiscountAmountBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountAmountBalance,0)+{1}>=0", businessID, discountAmount);

            //执行Sql语句并返回受影响的行数
            return this.DBAccessor.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 增加商家折扣次数
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountTime">折扣次数</param>
        /// <returns>受影响的行数</returns>
        public int AddDiscountTime(int businessID, int discountTime)
        {
            //构建SQL语句
            string strSql = string.Format(
                @"UPDATE Park_BusinessSet SET DiscountTimeBalance=ISNULL(DiscountTimeBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountTimeBalance,0)+{1}>=0", businessID, discountTime);

            //执行Sql语句并返回受影响的行数
            return this.DBAccessor.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 获取一个实例
        /// </summary>
        /// <returns>BusinessSetModel结构的实例</returns>
        public BusinessSetModel GetBusinessSet(int businessID)
        {
            // SQL语句
            string sqlString = string.Format("{0} WHERE BusinessID = {1}", SQL_GET, businessID);

            // 执行SQL语句 
            List<BusinessSetModel> arrBusinessSet = DBAccessor.Query<BusinessSetModel>(sqlString, this, 0);
            // Returns null when no row has this BusinessID. If several rows matched, only the
            // first one would be used.
            return arrBusinessSet == null || arrBusinessSet.Count == 0 ? null : arrBusinessSet[0];
        }
    }
}
