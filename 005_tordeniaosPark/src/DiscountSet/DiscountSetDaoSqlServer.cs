/*
 * Reads discount settings for one business from the Park_DiscountSet table. Both query methods
 * append a WHERE clause to the shared SQL_GET select and pass the text to DBAccessor.Query with
 * this object as the row processor, so ProcessResultSet turns each returned DataRow into a
 * DiscountSetModel. Audit columns map to differently named properties: COperID and CDateTime
 * become CreateOperID and CreateDate, and LMOperID and LMDateTime become UpdateOperID and
 * UpdateDate.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.DiscountSet
{
    public class DiscountSetDaoSqlServer : DaoBase, DiscountSetDao, DBResultSetProcessor
    {
        /// <summary>
        /// SQL_GET deliberately ends without a WHERE clause so callers can append their own filter
        /// and ordering.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT AutoID,BusinessID,DiscountID,DiscountName,PresentType,DiscountRate,MaxValue,DefaultType,Licensed,LicenseCardNo
                   ,IssueCoupon,CouponName,Remark,COperID,CDateTime,LMOperID,LMDateTime
              FROM Park_DiscountSet";

        /// <summary>
        /// AutoID, BusinessID and DiscountID are converted without a null check, so a NULL in any
        /// of them makes Convert.ToInt32 throw. Nullable value columns are checked against DBNull
        /// and otherwise left at the model's defaults. String columns go through Convert.ToString,
        /// which turns NULL into an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            DiscountSetModel model = new DiscountSetModel();
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.BusinessID = Convert.ToInt32(row["BusinessID"]);
            model.DiscountID = Convert.ToInt32(row["DiscountID"]);
            model.DiscountName = Convert.ToString(row["DiscountName"]);
            if (DBNull.Value != row["PresentType"])
            { model.PresentType = Convert.ToInt32(row["PresentType"]); }
            if (DBNull.Value != row["DiscountRate"])
            { model.DiscountRate = Convert.ToDecimal(row["DiscountRate"]); }
            if (DBNull.Value != row["MaxValue"])
            { model.MaxValue = Convert.ToInt32(row["MaxValue"]); }
            if (DBNull.Value != row["DefaultType"])
            { model.DefaultType = Convert.ToBoolean(row["DefaultType"]); }
            if (DBNull.Value != row["Licensed"])
            { model.Licensed = Convert.ToBoolean(row["Licensed"]); }
            model.LicenseCardNo = Convert.ToString(row["LicenseCardNo"]);
            if (DBNull.Value != row["IssueCoupon"])
            { model.IssueCoupon = Convert.ToBoolean(row["IssueCoupon"]); }
            model.CouponName = Convert.ToString(row["CouponName"]);
            model.Remark = Convert.ToString(row["Remark"]);

            if (DBNull.Value != row["COperID"])
            { model.CreateOperID = Convert.ToInt32(row["COperID"]); }
            if (DBNull.Value != row["CDateTime"])
            { model.CreateDate = Convert.ToDateTime(row["CDateTime"]); }
            if (DBNull.Value != row["LMOperID"])
            { model.UpdateOperID = Convert.ToInt32(row["LMOperID"]); }
            if (DBNull.Value != row["LMDateTime"])
            { model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]); }
            return model;
        }

        /// <summary>
        /// All discounts of the business are returned, sorted by DiscountName.
        /// </summary>
        public List<DiscountSetModel> GetDiscountSetList(int businessID)
        {
            string sql = string.Format(
                    @"{0} WHERE BusinessID={1} ORDER BY DiscountName",
                    SQL_GET,
                    businessID
                );
            return DBAccessor.Query<DiscountSetModel>(sql, this, 0);
        }
        public DiscountSetModel GetDiscountSet(int businessID,int discountID)
        {
            string sql = string.Format(
                    @"{0} WHERE BusinessID={1} and DiscountID={2}",
                    SQL_GET,
                    businessID,
                    discountID
                );
            List<DiscountSetModel> list = DBAccessor.Query<DiscountSetModel>(sql, this, 0);
            // Returns null when the query returns null or no rows; if several rows match, only the
            // first is kept.
            return (null==list || list.Count==0) ? null : list[0];
        }
    }
}
