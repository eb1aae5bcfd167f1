/*
 * Stores and reads the item lines of a shopping bill order in Pay_ShoppingBillOrder, keyed by area
 * id and order number. Inserts build a comma-separated value list that must follow the column
 * order of SQL_INSERT. Reads append a WHERE clause to SQL_GET and map each row through
 * ProcessResultSet. Delete and query both select rows by the same area and order pair.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    public class ShoppingBillOrderDaoSqlServer : DaoBase, ShoppingBillOrderDao, DBResultSetProcessor
    {
        /// <summary>
        /// Has no WHERE clause, so callers append their own filter. The column list must keep
        /// matching what ProcessResultSet reads.
        /// </summary>
        private const string SQL_GET =
@"
            SELECT AreaId,OrderNo,BarCode,PresentType,DiscountRate,Counter,ShoppingMoney,ShoppingTime
              FROM Pay_ShoppingBillOrder";

        /// <summary>
        /// {0} takes the full value list, in the same order as the column list.
        /// </summary>
        private const string SQL_INSERT =
@"
            INSERT INTO Pay_ShoppingBillOrder(AreaId,OrderNo,BarCode,PresentType,DiscountRate,Counter,ShoppingMoney,ShoppingTime)
                 VALUES ({0})";

        /// <summary>
        /// AreaId is converted with no DBNull check, so a null value throws. OrderNo, BarCode and
        /// Counter go through Convert.ToString, which gives an empty string for DBNull. The other
        /// columns keep their model defaults when null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ShoppingBillOrderModel billOrderModel = new ShoppingBillOrderModel();

            billOrderModel.AreaID = Convert.ToInt32(row["AreaId"]);
            billOrderModel.OrderNo = Convert.ToString(row["OrderNo"]);
            billOrderModel.BarCode = Convert.ToString(row["BarCode"]);
            billOrderModel.Counter = Convert.ToString(row["Counter"]);
            if (!DBNull.Value.Equals(row["PresentType"]))
            {
                billOrderModel.PresentType = Convert.ToInt32(row["PresentType"]);
            }
            if (!DBNull.Value.Equals(row["DiscountRate"]))
            {
                billOrderModel.DiscountRate = Convert.ToDecimal(row["DiscountRate"]);
            }
            if (!DBNull.Value.Equals(row["ShoppingMoney"]))
            {
                billOrderModel.ShoppingMoney = Convert.ToDecimal(row["ShoppingMoney"]);
            }
            if (!DBNull.Value.Equals(row["ShoppingTime"]))
            {
                billOrderModel.ShoppingTime = Convert.ToDateTime(row["ShoppingTime"]);
            }

            return billOrderModel;
        }

        /// <summary>
        /// 插入消费单订单表
        /// </summary>
        /// <param name="billOrderModel">消费订单表Model对象</param>
        /// <returns>插入记录数</returns>
        public int InsertShoppingBillOrder(ShoppingBillOrderModel billOrderModel)
        {
            // Builds the values in SQL_INSERT column order. Strings are passed through
            // GetFieldValueSql and wrapped in quotes, and numbers are appended bare. For example,
            // AreaID 5 and OrderNo A1 begin the list with "5,'A1',". ShoppingTime gets no quotes
            // around the GetFieldValueSql result, so that result must already be a complete SQL
            // literal.
            StringBuilder insertValuesBuilder = new StringBuilder();
            insertValuesBuilder.Append("").Append(billOrderModel.AreaID).Append(",");
            insertValuesBuilder.Append("'").Append(GetFieldValueSql(billOrderModel.OrderNo)).Append("',");
            insertValuesBuilder.Append("'").Append(GetFieldValueSql(billOrderModel.BarCode)).Append("',");
            insertValuesBuilder.Append("").Append(billOrderModel.PresentType).Append(",");
            insertValuesBuilder.Append("").Append(billOrderModel.DiscountRate).Append(",");
            insertValuesBuilder.Append("'").Append(GetFieldValueSql(billOrderModel.Counter)).Append("',");
            insertValuesBuilder.Append("").Append(billOrderModel.ShoppingMoney).Append(",");
            insertValuesBuilder.Append("").Append(GetFieldValueSql(billOrderModel.ShoppingTime)).Append("");

            int result = DBAccessor.ExecuteNonQuery(string.Format(SQL_INSERT, insertValuesBuilder));

            return result;
        }

        /// <summary>
        /// 删除订单消费表数据记录（Pay_ShoppingBillOrder）
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public int DeleteShoppingBillOrder(int areaID, string orderNo)
        {
            // Removes every line of one order in one area and returns the number of rows deleted,
            // which is 0 when none match.
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_ShoppingBillOrder WHERE AreaId={0} AND OrderNo='{1}'", 
                                                            areaID, 
                                                            GetFieldValueSql(orderNo)));
        }

        /// <summary>
        /// 根据停车场ID和订单号查询Pay_ShoppingBillOrder表
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public List<ShoppingBillOrderModel> GetShoppingBillOrderList(int areaID, string orderNo)
        {
            // Returns every line of the order sorted by BarCode, each one mapped by
            // ProcessResultSet because this instance is passed as the processor.
            return DBAccessor.Query<ShoppingBillOrderModel>(
                    string.Format(@"{0} WHERE AreaId={1} AND OrderNo='{2}' ORDER BY BarCode", 
                                    SQL_GET, 
                                    areaID,
                                    GetFieldValueSql(orderNo)), this, 0);
        }
    }
}
