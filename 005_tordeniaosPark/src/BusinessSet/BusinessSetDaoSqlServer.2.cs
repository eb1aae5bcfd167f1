using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.BusinessSet
{
    /// <summary>
    /// 功能描述：商家DAO实现
    /// </summary>
    public class BusinessSetDaoSqlServer : DaoBase, BusinessSetDao, DBResultSetProcessor
    {
        //查询SQL
        private const string SQL_GET = @"SELECT BusinessID,BusinessName,IfConsume,IfScore,Psw,DiscountAmountBalance,DiscountTimeBalance
                 ,NeedPurchaseDiscount
                 ,LoginFailNum,Status,Remark,COperID,CDateTime,LMOperID,LMDateTime 
            FROM Park_BusinessSet";

        /// <summary>
        /// 加载数据集
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Maps one row of SQL_GET to a model, so every column read here must appear in that
            // select list.
            BusinessSetModel model = new BusinessSetModel();

            model.BusinessID = Convert.ToInt32(row["BusinessID"]);
            model.BusinessName = Convert.ToString(row["BusinessName"]);
            // Nullable columns are read only when not DBNull, so the model keeps its default for
            // them; LoginFailNum and Status are converted without this check.
            if (DBNull.Value != row["IfConsume"])
            {
                model.IfConsume = Convert.ToBoolean(row["IfConsume"]);
            }
            if (DBNull.Value != row["IfScore"])
            {
                model.IfScore = Convert.ToBoolean(row["IfScore"]);
            }
            model.Psw = Convert.ToString(row["Psw"]);
            if (DBNull.Value != row["DiscountAmountBalance"])
            {
                model.DiscountAmountBalance = Convert.ToInt32(row["DiscountAmountBalance"]);
            }
            if (DBNull.Value != row["DiscountTimeBalance"])
            {
                model.DiscountTimeBalance = Convert.ToInt32(row["DiscountTimeBalance"]);
            }
            if (DBNull.Value != row["NeedPurchaseDiscount"])
            {
                model.NeedPurchaseDiscount = Convert.ToBoolean(row["NeedPurchaseDiscount"]);
            }
            model.LoginFailNum = Convert.ToInt32(row["LoginFailNum"]);
            model.Status = Convert.ToInt32(row["Status"]);
            model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["COperID"])
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return model;
        }

        /// <summary>
        /// 变更登陆密码
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="password">密码</param>
        /// <returns>执行结果，0：失败；1：成功</returns>
        public int ChangePassword(int businessID, string password)
        {
            // Single quotes are doubled so a password containing ' stays inside the SQL literal; a
            // null password is stored as an empty string.
            string sql = string.Format(@"UPDATE Park_BusinessSet SET Psw = '{0}', LMDateTime = GETDATE() WHERE BusinessID = {1};",
                                        (password ?? string.Empty).Replace("'", "''"), businessID);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新登陆状态
        /// </summary>
        /// <param name="businessSet"></param>
        /// <returns></returns>
        public int UpdateBusinessSet(BusinessSetModel businessSet)
        {
            // Only the login fail count and status are written from the model; other fields on it
            // are ignored here.
            string sql = string.Format(@"UPDATE Park_BusinessSet SET LoginFailNum = {0}, Status = {1}, LMDateTime = GETDATE() WHERE BusinessID = {2};",
                                        businessSet.LoginFailNum, businessSet.Status, businessSet.BusinessID);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 添加优惠额度
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountAmount">额度，可以负数</param>
        /// <returns>执行结果</returns>
        public int AddDiscountAmount(int businessID, int discountAmount)
        {
            // The balance only changes when the result stays at or above zero, so an overdraw
            // matches no row and returns 0 rather than failing; a NULL balance counts as 0, e.g.
            // NULL + 50 stores 50 and NULL - 1 updates nothing.
            string sql = string.Format(@"UPDATE Park_BusinessSet SET DiscountAmountBalance=ISNULL(DiscountAmountBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountAmountBalance,0)+{1}>=0", businessID, discountAmount);

            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 添加次卡（时间优惠卡）次数
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountTime">次数，可以负数</param>
        /// <returns>执行结果</returns>
        public int AddDiscountTime(int businessID, int discountTime)
        {
            // Same rule as the amount balance: a draw that would push the count below zero updates
            // no row and returns 0, and a NULL count is treated as 0.
            string sql = string.Format(@"UPDATE Park_BusinessSet SET DiscountTimeBalance=ISNULL(DiscountTimeBalance,0)+{1}, LMDateTime=GETDATE() 
                                          WHERE BusinessID={0} AND ISNULL(DiscountTimeBalance,0)+{1}>=0", businessID, discountTime);

            return this.DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取商户设置
        /// </summary>
        /// <param name="businessID">商户ID</param>
        /// <returns>商户设置</returns>
        public BusinessSetModel GetBusinessSet(int businessID)
        {
            // The query can return several rows, but only the first is used; no row gives null.
            List<BusinessSetModel> models = this.DBAccessor.Query<BusinessSetModel>(string.Format("{0} WHERE BusinessID = {1}", SQL_GET, businessID), this, 0);

            return (models == null || 0 == models.Count) ? null : models[0];
        }
    }
}
