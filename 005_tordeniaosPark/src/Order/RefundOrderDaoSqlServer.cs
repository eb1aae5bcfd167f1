/*
 * Stores and reads refund records in the Pay_OrderRefund table on SQL Server. Lookup by order
 * number runs SQL_GET through DBAccessor.Query, which uses this class as the row processor, so
 * each row becomes a RefundOrderModel via ProcessResultSet. Insert and update bind the model's
 * fields as named parameters on the shared DBAccessor before the statement runs. The list query
 * and the lookup by refund number take a different path: they fill queryORMSql's {0} placeholder
 * with a where clause and run it through ExecuteDataSet. That query joins each refund to its order
 * and area, and DataTableToList maps the rows into RefundOrderConditionModel.
 */
using tordenia.os.Common;
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 退款订单
    /// </summary>
    public class RefundOrderDaoSqlServer : DaoBase, RefundOrderDao, DBResultSetProcessor
    {
        /// <summary>
        /// Selects every column. ProcessResultSet reads them by name, so renaming a column in
        /// Pay_OrderRefund breaks the mapping.
        /// </summary>
        const string SQL_GET = "SELECT * FROM Pay_OrderRefund WHERE OrderNo=@OrderNo";
        /// <summary>
        /// RDateTime is not among the inserted columns. Only SQL_UPDATE writes it.
        /// </summary>
        const string SQL_INSERT = @"INSERT INTO Pay_OrderRefund
                                                   (RefundNo,RefundId,OrderNo,RefundFee,Remark,Status
                                                   ,SuccessTtime,Code,Msg,SUserID,SDateTime,AreaID)
                                             VALUES
                                                   (@RefundNo,@RefundId,@OrderNo,@RefundFee,@Remark,@Status,
                                                   @SuccessTtime,@Code,@Msg,@SUserID,@SDateTime,@AreaID)";
        /// <summary>
        /// The row is matched on AreaID and OrderNo together, and RefundNo and RefundId are
        /// overwritten. A model whose AreaID differs from the stored row updates nothing, and
        /// UpdateRefundOrder returns false.
        /// </summary>
        const string SQL_UPDATE = @"UPDATE Pay_OrderRefund
                                               SET  
                                                  RefundId = @RefundId, 
                                                  RefundNo = @RefundNo,
                                                  RefundFee = @RefundFee,
                                                  Remark = @Remark, 
                                                  Status = @Status, 
                                                  SuccessTtime = @SuccessTtime,
                                                  Code = @Code, 
                                                  Msg = @Msg, 
                                                  SUserID = @SUserID,
                                                  SDateTime = @SDateTime,
                                                  RDateTime = @RDateTime
                                             WHERE AreaID = @AreaID and OrderNo = @OrderNo";
            

        /// <summary>
        /// Returns the first row for the order number, or null when the query yields no list or an
        /// empty one.
        /// </summary>
        public RefundOrderModel GetRefundOrderByOrderNo(string orderNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo);
            List<RefundOrderModel> list = DBAccessor.Query<RefundOrderModel>(SQL_GET, this, 0);

            RefundOrderModel  model = null;

            if (list != null && list.Count > 0)
            {
                model = list[0];
            }

            return model;
        }


        /// <summary>
        /// Binds each model field to the parameter of the same name in SQL_INSERT. It returns true
        /// when the insert reports at least one affected row.
        /// </summary>
        public bool AddRefundOrder(RefundOrderModel model)
        {
            int i = 0;       

            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(i++, "@RefundNo", model.RefundNo);
            DBAccessor.AddParameters(i++, "@RefundId", model.RefundId);
            DBAccessor.AddParameters(i++, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(i++, "@RefundFee", model.RefundFee);
            DBAccessor.AddParameters(i++, "@Remark", model.Remark);
            // ToString("D") writes the enum's underlying integer as text. The mappers read it back
            // through Convert.ToInt32 and a cast to OrderStatus.
            DBAccessor.AddParameters(i++, "@Status", model.Status.ToString("D"));
            DBAccessor.AddParameters(i++, "@SuccessTtime", model.SuccessTtime);
            DBAccessor.AddParameters(i++, "@Code", model.Code);
            DBAccessor.AddParameters(i++, "@Msg", model.Msg);
            DBAccessor.AddParameters(i++, "@SUserID", model.SUserID);
            DBAccessor.AddParameters(i++, "@SDateTime", model.SDateTime);
            DBAccessor.AddParameters(i++, "@AreaID", model.AreaID);          
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);

            return result > 0;
        }

     

        public bool UpdateRefundOrder(RefundOrderModel model)
        {
            int i = 0;

            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(i++, "@RefundNo", model.RefundNo);
            DBAccessor.AddParameters(i++, "@RefundId", model.RefundId);
            DBAccessor.AddParameters(i++, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(i++, "@RefundFee", model.RefundFee);
            DBAccessor.AddParameters(i++, "@Remark", model.Remark);
            DBAccessor.AddParameters(i++, "@Status", model.Status.ToString("D"));
            DBAccessor.AddParameters(i++, "@SuccessTtime", model.SuccessTtime);
            DBAccessor.AddParameters(i++, "@Code", model.Code);
            DBAccessor.AddParameters(i++, "@Msg", model.Msg);
            DBAccessor.AddParameters(i++, "@SUserID", model.SUserID);
            DBAccessor.AddParameters(i++, "@SDateTime", model.SDateTime);
            DBAccessor.AddParameters(i++, "@RDateTime", model.RDateTime);
            DBAccessor.AddParameters(i++, "@AreaID", model.AreaID);

            int result = DBAccessor.ExecuteNonQuery(SQL_UPDATE);

            return result > 0;
        }

        /// <summary>
        /// Builds the where clause, appends a newest-first sort on the refund's SDateTime, and maps
        /// every returned row. Both arguments go to GetWhere, so a null condition with userId 0
        /// lists all refunds.
        /// </summary>
        public List<RefundOrderConditionModel> GetRefundOrderList(int userId, RefundOrderConditionModel condition)
        {
            // 拼出查询条件字符串
            string where = GetWhere(userId, condition);

            // 拼出完整的查询语句
            string sql = queryORMSql + " order by t.SDateTime desc";
            // The where text replaces {0} in queryORMSql, which sits before the appended order by.
            // An empty where therefore leaves the query unfiltered but still sorted.
            sql = string.Format(sql, where);

            // Uses the same test as GetWhere's OrderNo clause. The @OrderNo parameter is therefore
            // bound exactly when the query text refers to it.
            bool hasOrderNo = condition != null && !string.IsNullOrEmpty(condition.OrderNo);
            if (hasOrderNo)
            {
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@OrderNo", condition.OrderNo);
            }

            // 执行查询操作
            List<RefundOrderConditionModel> ret = new List<RefundOrderConditionModel>();
            DataSet result = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            // Parameters are cleared only when they were created for this query.
            if (hasOrderNo)
            {
                DBAccessor.ClearParameters();
            }

            // When the data set has no table, the empty list created above is returned, not null.
            if (result.Tables.Count > 0)
            {
                DataTable dt = result.Tables[0];

                ret = DataTableToList(dt);
            }

            return ret;
        }

        /// <summary>
        /// Looks a refund up by RefundNo through the joined query. The result therefore also
        /// carries order and area fields, which ProcessResultSet does not fill.
        /// </summary>
        public RefundOrderConditionModel GetRefundOrderByRefundNo(string refundNo)
        {
            RefundOrderConditionModel model = null;

            // where条件
            // 拼出查询条件字符串
            string where = " where t.RefundNo = @RefundNo";

            // 拼出完整的查询语句
            string sql = string.Format(queryORMSql, where);

            // The parameter must exist before ExecuteDataSet runs. It is cleared immediately after
            // the query returns.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@RefundNo", refundNo);

            // 执行查询操作
            List<RefundOrderConditionModel> ret = new List<RefundOrderConditionModel>();
            DataSet result = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            DBAccessor.ClearParameters();

            if (result.Tables.Count > 0)
            {
                DataTable dt = result.Tables[0];

                ret = DataTableToList(dt);
            }

            // Only the first row is kept. Null is returned when nothing matches.
            if (ret.Count > 0)
            {
                model = ret[0];
            }

            return model;
        }

        /// <summary>
        /// Turns each row of the joined query into a RefundOrderConditionModel. The join columns
        /// (Amount, AreaID, InDate, OutDate, ChargeStartTime, PayType) are checked for DBNull
        /// because a left join leaves them NULL when no order row matches. Convert.ToDateTime,
        /// ToDecimal and ToInt32 throw on DBNull. RefundFee, SUserID and SDateTime are converted
        /// without a check, so a NULL there throws.
        /// </summary>
        private List<RefundOrderConditionModel> DataTableToList(DataTable dt)
        {
            List<RefundOrderConditionModel> ret = new List<RefundOrderConditionModel>();
            foreach (DataRow row in dt.Rows)
            {
                RefundOrderConditionModel model = new RefundOrderConditionModel();
                model.RefundNo = Convert.ToString(row["RefundNo"]);
                model.RefundId = Convert.ToString(row["RefundId"]);
                model.OrderNo = Convert.ToString(row["OrderNo"]);
                model.RefundFee = Convert.ToDouble(row["RefundFee"]);
                model.Remark = Convert.ToString(row["Remark"]);

                // A NULL status leaves the model's Status at its default value.
                if (!row["Status"].Equals(DBNull.Value))
                {
                    model.Status = (OrderStatus)Convert.ToInt32(row["Status"]);
                }

                model.SuccessTtime = Convert.ToString(row["SuccessTtime"]);
                model.Code = Convert.ToString(row["Code"]);
                model.Msg = Convert.ToString(row["Msg"]);
                model.SUserID = Convert.ToInt32(row["SUserID"]);
                model.SDateTime = Convert.ToDateTime(row["SDateTime"]);


                if (!row["RDateTime"].Equals(DBNull.Value))
                {
                    model.RDateTime = Convert.ToDateTime(row["RDateTime"]);
                }

                if (!row["Amount"].Equals(DBNull.Value))
                {
                    model.Amount = Convert.ToDecimal(row["Amount"]);
                }

                if (!row["AreaID"].Equals(DBNull.Value))
                {
                    model.AreaID = Convert.ToInt32(row["AreaID"]);
                }

                // Convert.ToString turns DBNull into an empty string, so AreaName and BarCode need
                // no check.
                model.AreaName = Convert.ToString(row["AreaName"]);
                model.BarCode = Convert.ToString(row["BarCode"]);

                if (!row["InDate"].Equals(DBNull.Value))
                {
                    model.InDate = Convert.ToDateTime(row["InDate"]);
                }

                if (!row["OutDate"].Equals(DBNull.Value))
                {
                    model.OutDate = Convert.ToDateTime(row["OutDate"]);
                }

                if (!row["ChargeStartTime"].Equals(DBNull.Value))
                {
                    model.ChargeStartTime = Convert.ToDateTime(row["ChargeStartTime"]);
                }

                if (!row["PayType"].Equals(DBNull.Value))
                {
                    model.PayType = (PayType)Convert.ToInt32(row["PayType"]);
                }

                ret.Add(model);
            }

            return ret;
        }

        /// <summary>
        /// Row callback for DBAccessor.Query on SQL_GET. It maps only Pay_OrderRefund columns into
        /// a RefundOrderModel, with the same NULL rules as DataTableToList for the shared fields.
        /// </summary>
        public Object ProcessResultSet(DataRow row)
        {
            RefundOrderModel model = new RefundOrderModel();
            model.RefundNo = Convert.ToString(row["RefundNo"]);
            model.RefundId = Convert.ToString(row["RefundId"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.RefundFee = Convert.ToDouble(row["RefundFee"]);
            model.Remark = Convert.ToString(row["Remark"]);

            if (!row["Status"].Equals(DBNull.Value))
            {
                model.Status = (OrderStatus)Convert.ToInt32(row["Status"]);
            }

            model.SuccessTtime = Convert.ToString(row["SuccessTtime"]);
            model.Code = Convert.ToString(row["Code"]);
            model.Msg = Convert.ToString(row["Msg"]);
            model.SUserID = Convert.ToInt32(row["SUserID"]);
            model.SDateTime = Convert.ToDateTime(row["SDateTime"]);
            // As in DataTableToList, RDateTime is converted only when it is not NULL.
            if (!row["RDateTime"].Equals(DBNull.Value))
            {
                model.RDateTime = Convert.ToDateTime(row["RDateTime"]);
            }

            return model;           
        }

        /// <summary>
        /// 根据条件拼出查询字符串(Where条件)
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        private string GetWhere(int userId, RefundOrderConditionModel condition)
        {
            // With no condition and no user, the query gets no where clause at all.
            if (condition == null && userId == 0)
                return string.Empty;            

            string where = string.Empty;
            // A positive userId filters on the area's UserID. Otherwise "where 1=1" is used so
            // that each later filter can start with AND.
            if (userId > 0)     // 用户Id有效的的时候
            {
                where = " where m.UserID=" + userId;
            }
            else
            {
                where = " where 1=1";
            }

       
            // 添加查询条件
            if (condition == null)
                return where;

            // 订单号
            if (!string.IsNullOrEmpty(condition.OrderNo))
            {
                where += " AND ( t.OrderNo = @OrderNo";//订单号变更

                where += " OR t.RefundId = @OrderNo";//退款单号

                where += " OR t.RefundNo = @OrderNo)";//退款主键
            }

            // 业者
            if ( condition.AreaID > 0)
            {
                where += string.Format(" AND m.AreaID={0}", condition.AreaID); 
            }

            // 退款申请时间 start
            if (!DateUtil.IsEmpty(condition.RefundTimeStart))
            {
                where += string.Format(" AND t.SDateTime>={0}", GetFieldValueSql(condition.RefundTimeStart));
            }

            // 退款申请时间 end
            if (!DateUtil.IsEmpty(condition.RefundTimeEnd))
            {
                where += string.Format(" AND t.SDateTime<={0}", GetFieldValueSql(condition.RefundTimeEnd));
            }

            // 用户Id
            if (condition.SUserID != 0)
            {
                where += string.Format(" AND t.SUserID = {0}", condition.SUserID);
            }
            // 退款状态
            if (condition.Status != OrderStatus.All)
            {
                where += string.Format(" AND t.Status = {0}", condition.Status.ToString("D"));
            }
            // 支付方式
            if (condition.PayType != PayType.all)
            {
                where += string.Format(" AND tt.PayType = {0}", condition.PayType.ToString("D"));
            }

            // Example: userId 0, AreaID 5 and status All give " where 1=1 AND m.AreaID=5",
            // assuming PayType is all and the other filters are empty. A non-empty OrderNo adds
            // one parameterised test that matches it against OrderNo, RefundId or RefundNo.
            return where;
        }

        /// <summary>
        /// The UNION ALL of Pay_Order and Pay_OrderHistory lets a refund find its order in either
        /// table. The left joins keep refunds with no matching order or area. The aliases t, tt and
        /// m are the ones GetWhere's filters refer to.
        /// </summary>
        string queryORMSql = @"
                          select t.*,
                        tt.Amount,tt.AreaID,tt.BarCode,tt.InDate,tt.OutDate,tt.ChargeStartTime,tt.PayType,m.AreaName
                        from Pay_OrderRefund t 
                        left join  (
                        SELECT a.OrderNo, a.BarCode, a.VoucherType, a.CardInId, a.PayType, a.Aeceivable, a.Amount, a.Status, a.SourceFlag, a.InDate
                              ,a.SettlementRate,a.SettlementFee
                              ,a.OutDate, a.WorkstationNo, a.OperID, a.ChargeSeqNo, a.CardID, a.CardMaterial, a.CardNo, a.ScoreMoney, a.ShoppingMoney, a.DiscountMoney
                              ,a.PaymentPlatformDiscountMoney,a.Trade_No, a.Trade_Time, a.Alipay, a.LicensePlate, a.ChargeStartTime,a.CDateTime,a.ChargeType,a.Remark
                              ,a.IsGroupCharge,a.GroupID,a.AreaID,a.PayRequestSource
                        FROM Pay_Order a 
                        UNION ALL
                        SELECT a.OrderNo, a.BarCode, a.VoucherType,a.CardInId, a.PayType, a.Aeceivable, a.Amount, a.Status, a.SourceFlag, a.InDate
                              ,a.SettlementRate,a.SettlementFee
                              ,a.OutDate, a.WorkstationNo, a.OperID, a.ChargeSeqNo, a.CardID, a.CardMaterial, a.CardNo, a.ScoreMoney, a.ShoppingMoney, a.DiscountMoney
                              ,a.PaymentPlatformDiscountMoney,a.Trade_No, a.Trade_Time, a.Alipay, a.LicensePlate, a.ChargeStartTime,a.CDateTime,a.ChargeType,a.Remark
                              ,a.IsGroupCharge,a.GroupID,a.AreaID,a.PayRequestSource
                          FROM Pay_OrderHistory a
                        ) tt on t.OrderNo=tt.OrderNo 
                        left join Cat_AreaParams  m on tt.AreaID=m.AreaID
                        {0} 
                    ";
    }
}
