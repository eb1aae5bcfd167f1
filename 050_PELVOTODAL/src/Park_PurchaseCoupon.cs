/*
 * Stores and adjusts purchase-coupon settings for a business, where each row is identified by
 * BusinessID and PresentType, and keeps a balance column in Park_BusinessSet in step with it.
 * SavePurchaseCoupon inserts one row and returns its new identity, and ExistsPurchaseRecord
 * reports whether a row for that pair is already there, which lets a caller choose between
 * inserting and updating. Both update methods branch on PresentType. The value 1 targets the money
 * columns and DiscountAmountBalance, and any other value targets the time columns and
 * DiscountTimeBalance. All database work goes through DbHelperMSSQL.
 */
using PELVOTO.Entity;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PELVOTO.DAL
{
    public class Park_PurchaseCoupon : IPark_PurchaseCoupon
    {
        public int SavePurchaseCoupon(PELVOTO.Entity.Park_PurchaseCoupon model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_PurchaseCoupon(");
            strSql.Append("BusinessID,PresentType,DiscountRate,ExpireTime,BeforePurchaseTime,BeforePurchaseMoney,AfterPurchaseTime,AfterPurchaseMoney,Remark,COperID,CDateTime,LMOperID,LMDateTime");
            strSql.Append(") values (");
            strSql.Append("@BusinessID,@PresentType,@DiscountRate,@ExpireTime,@BeforePurchaseTime,@BeforePurchaseMoney,@AfterPurchaseTime,@AfterPurchaseMoney,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            // The identity query runs in the same batch as the insert, so the scalar that
            // GetSingle returns is the key of the row just added.
            strSql.Append(";select @@IDENTITY");
            // Values are assigned by index below, so adding or moving a parameter here needs the
            // same change to those assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),
					new SqlParameter("@PresentType", SqlDbType.SmallInt,2),
					new SqlParameter("@DiscountRate", SqlDbType.Int),
                    new SqlParameter("@ExpireTime", SqlDbType.DateTime),
                    new SqlParameter("@BeforePurchaseTime", SqlDbType.Int),
                    new SqlParameter("@BeforePurchaseMoney", SqlDbType.Int),
                    new SqlParameter("@AfterPurchaseTime", SqlDbType.Int),
                    new SqlParameter("@AfterPurchaseMoney", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.BusinessID;
            parameters[1].Value = model.PresentType;
            parameters[2].Value = model.DiscountRate;
            parameters[3].Value = model.ExpireTime;
            parameters[4].Value = model.BeforePurchaseTime;
            parameters[5].Value = model.BeforePurchaseMoney;
            parameters[6].Value = model.AfterPurchaseTime;
            parameters[7].Value = model.AfterPurchaseMoney;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.COperID;
            parameters[10].Value = model.CDateTime;
            parameters[11].Value = model.LMOperID;
            parameters[12].Value = model.LMDateTime;
            object newId= DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar becomes 0, so a caller can treat 0 as no key. Otherwise the scalar is
            // converted, so an identity of 17 returns 17.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }

        }

        public bool ExistsPurchaseRecord(int businessId, int presentType)
        {
            // Both integers are formatted straight into the query text, and the count is handed to
            // DbHelperMSSQL.Exists, whose bool is returned unchanged.
            string strSql = string.Format("SELECT COUNT(1) FROM Park_PurchaseCoupon WHERE BusinessID={0} AND PresentType={1}",
                businessId, presentType);
            bool result = DbHelperMSSQL.Exists(strSql);
            return result;
        }

        public int UpdateDiscountRate(int businessId, int presentType,int discountRate)
        {
            int result;
            string strSql;
            // Type 1 writes DiscountAmountBalance and every other type writes DiscountTimeBalance,
            // each set to discountRate itself. For example, (5, 1, 300) sets DiscountAmountBalance
            // to 300 for business 5.
            if (presentType == 1)
            {
                strSql = string.Format("UPDATE Park_BusinessSet SET DiscountAmountBalance={0} WHERE BusinessID ={1}",discountRate,businessId);
               result= DbHelperMSSQL.ExecuteSql(strSql);
            }
            else
            { 
               strSql = string.Format("UPDATE Park_BusinessSet SET DiscountTimeBalance={0} WHERE BusinessID ={1}", discountRate, businessId);
               result= DbHelperMSSQL.ExecuteSql(strSql);
            }
            // Returns whatever ExecuteSql returns for the single statement.
            return result;
        }

        public int UpdateSecondPurchasePurchase(int businessId, int presentType, int discountRate, int beforeNum, int laterNum, DateTime expireTime,int operID,string remark)
        {
            int result;
            string strSql;
            // Single quotes are doubled because the remark is placed inside a quoted literal in
            // the SQL text below. A null remark stays null, and string.Format writes it as empty
            // text.
            string escapedRemark = remark == null ? null : remark.Replace("'", "''");
            if (presentType == 1)
            {
                // Placeholders are out of order. {3} and {4} fill the WHERE clause, and {2}
                // (laterNum) goes both to AfterPurchaseMoney and to the business balance. {6} and
                // {8} both take DateTime.Now, so CDateTime also gets the update time.
                strSql = "UPDATE Park_PurchaseCoupon SET DiscountRate={0},BeforePurchaseMoney={1},AfterPurchaseMoney={2},ExpireTime='{5}',CDateTime='{6}',LMOperID={7},LMDateTime='{8}',Remark='{9}' WHERE BusinessID ={3} AND PresentType={4};UPDATE Park_BusinessSet SET DiscountAmountBalance={2} WHERE BusinessID ={3} ";
                strSql = string.Format(strSql, discountRate, beforeNum, laterNum, businessId,presentType,expireTime,DateTime.Now,operID,DateTime.Now,escapedRemark);
                // Both statements go to ExecuteSql as one batch, and its single return value is
                // passed back for the pair.
                result = DbHelperMSSQL.ExecuteSql(strSql);
            }
            else
            {
                // Same layout as the money branch, except that beforeNum and laterNum fill the
                // Time columns and laterNum also becomes DiscountTimeBalance.
                strSql = "UPDATE Park_PurchaseCoupon SET DiscountRate={0},BeforePurchaseTime={1},AfterPurchaseTime={2},ExpireTime='{5}',CDateTime='{6}',LMOperID={7},LMDateTime='{8}',Remark='{9}' WHERE BusinessID ={3} AND PresentType={4};UPDATE Park_BusinessSet SET DiscountTimeBalance={2} WHERE BusinessID ={3}";
                strSql = string.Format(strSql, discountRate, beforeNum, laterNum, businessId, presentType, expireTime, DateTime.Now, operID, DateTime.Now, escapedRemark);
                result = DbHelperMSSQL.ExecuteSql(strSql);
            }
            return result;
        }
    }

}
