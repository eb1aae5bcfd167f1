/*
 * Saves, deletes and lists rows of Pay_BillOrder, several of which can share one AreaId and
 * OrderNo. InsertBillOrder fills the {0} slot of SQL_INSERT with a comma-separated value list.
 * Reads go through SQL_GET and ProcessResultSet, and the MySql subclass reuses all of it
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 账单订单表
    /// Class BillOrderDao.
    /// </summary>
    public class BillOrderDaoSqlServer : DaoBase, BillOrderDao, DBResultSetProcessor
    {
        #region SQL定义

        /// <summary>
        /// The SQL get
        /// </summary>
        private const string SQL_GET = @"
            SELECT AreaId,OrderNo,TollID,BarCode,PresentType,DiscountRate
              FROM Pay_BillOrder";
        /// <summary>
        /// The SQL insert
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Pay_BillOrder(AreaId,OrderNo,TollID,BarCode,PresentType,DiscountRate)
                 VALUES ({0})";

        #endregion

        /// <summary>
        /// The db result set processor method.
        /// </summary>
        /// <param name="row">The row <see cref="DataRow" />
        /// </param>
        /// <returns>.</returns>
        public object ProcessResultSet(DataRow row)
        {
            // AreaId, OrderNo, TollID and BarCode are converted without DBNull checks. PresentType
            // and DiscountRate keep the model defaults when NULL.
            BillOrderModel model = new BillOrderModel();
 
            model.AreaID = Convert.ToInt32(row["AreaId"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.TollID = Convert.ToInt64(row["TollID"]);
            model.BarCode = Convert.ToString(row["BarCode"]);
            if (DBNull.Value != row["PresentType"])
            {
                model.PresentType = Convert.ToInt32(row["PresentType"]);
            }
            if (DBNull.Value != row["DiscountRate"])
            {
                model.DiscountRate = Convert.ToDecimal(row["DiscountRate"]);
            }

            return model;
        }

        /// <summary>
        /// Inserts the bill order.
        /// </summary>
        /// <param name="billOrderModel">The bill order model.</param>
        public int InsertBillOrder(BillOrderModel billOrderModel)
        {
            StringBuilder values = new StringBuilder();


            // Values follow SQL_INSERT's column order, with numbers bare and OrderNo and BarCode
            // in quotes. For example, AreaID 3, OrderNo X1, TollID 10, BarCode B7, PresentType 1
            // and DiscountRate 0.8 produce 3,'X1',10,'B7',1,0.8, provided GetFieldValueSql leaves
            // the strings unchanged.
            values.Append("").Append(billOrderModel.AreaID).Append(",");
            values.Append("'").Append(GetFieldValueSql(billOrderModel.OrderNo)).Append("',");
            values.Append("").Append(billOrderModel.TollID).Append(",");
            values.Append("'").Append(GetFieldValueSql(billOrderModel.BarCode)).Append("',");
            values.Append("").Append(billOrderModel.PresentType).Append(",");
            values.Append("").Append(billOrderModel.DiscountRate).Append("");
      
            // string.Format calls ToString on the StringBuilder to fill the single placeholder.
            string sql = string.Format(SQL_INSERT, values);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除账单订单
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="orderNo"></param>
        public int DeleteBillOrder(int areaID,string orderNo)
        {
            // Removes every row of that order in that area and returns the affected count from
            // DBAccessor.ExecuteNonQuery.
            string sql = string.Format(@"DELETE FROM Pay_BillOrder WHERE AreaId={0} AND OrderNo='{1}'"
            , areaID,GetFieldValueSql(orderNo));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        public List<BillOrderModel> GetBillOrderList(int areaID, string orderNo)
        {
            // The rows of one order come back sorted by BarCode.
            string sql = string.Format(@"{0} WHERE AreaId={1} AND OrderNo='{2}' ORDER BY BarCode"
                , SQL_GET
                ,areaID
            , GetFieldValueSql(orderNo));

            List<BillOrderModel> models = DBAccessor.Query<BillOrderModel>(sql, this, 0);

            return models;
        }
    }

    public class BillOrderDaoMySql : BillOrderDaoSqlServer
    {
    }
}
